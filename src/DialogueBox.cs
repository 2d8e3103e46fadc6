/*
 * A typewriter-style dialogue panel. update reveals the message one character at a time every
 * writeSpeed timer ticks, plays a tick sound for each character that is not a space, and closes
 * the box when Enter is pressed after the whole text is visible. draw shows the speaker name, the
 * revealed part of the message and, once the message is complete, a prompt, and it counts down
 * life while the prompt is visible. The game keeps the box in Main.internalGame.activeDialogueBox,
 * and both methods close it by setting that field to null.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Linq;


namespace Quararo
{
    public class DialogueBox
    {
        public string message;
        public string name;
        public int messageLength;
        public int currentIndex;
        public int writeSpeed = 4;
        /// <summary>
        /// Number of draws the finished message stays up before it closes by itself. The default of
        /// -1 means no timeout, because decrementing gives -2, -3 and so on and never reaches 0.
        /// </summary>
        public int life = -1;
        public float tickVolume = 0.2f;

        public Texture2D profile;

        public DialogueBox(string message, Texture2D profile, string name, int speed)
        {
            this.message = message;
            this.profile = profile;
            this.name = name;
            this.writeSpeed = speed;
            messageLength = message.Length;
        }

        public DialogueBox(string message, Texture2D profile, string name, int speed, int timer)
        {
            this.message = message;
            this.profile = profile;
            this.name = name;
            this.writeSpeed = speed;
            messageLength = message.Length;
            life = timer;
        }
        public void update()
        {
            // With writeSpeed 4, a character is revealed when Main.timer is a multiple of 4, so a
            // 20-character message needs 20 such ticks.
            if (Main.timer % writeSpeed == 0)
            {
                if (currentIndex != messageLength)
                {
                    currentIndex++;
                    // currentIndex - 1 is the character just revealed. Spaces are revealed
                    // silently.
                    if (message.ElementAt(currentIndex-1) != ' ')
                    {
                        Sound.playSound(Main.tickSfx, -0.8f, 15, tickVolume);
                    }
                }
            }

            // Enter works only after the full text is visible; pressing it earlier does not skip
            // the typing.
            if (currentIndex == messageLength && Main.ks.IsKeyDown(Keys.Enter) && Main.oks.IsKeyUp(Keys.Enter))
            {
                Main.internalGame.activeDialogueBox = null;
                
            }
        }

        public void draw()
        {
            Main.spriteBatch.Begin();
            // The name is centred horizontally and placed 150 pixels above the bottom, less the
            // message height, so a taller message pushes the name higher.
            Main.spriteBatch.DrawString(Main.dialogueFont, "'" + name + "'", new Vector2(Main.graphics.PreferredBackBufferWidth/2 - Main.dialogueFont.MeasureString(name).X/2, Main.graphics.PreferredBackBufferHeight - Main.dialogueFont.MeasureString(message).Y - 150), Color.White);
            // The text is centred on the width of the full message, not the revealed part, so it
            // grows rightward from a fixed left edge.
            Main.spriteBatch.DrawString(Main.dialogueFont, message.Substring(0, currentIndex), new Vector2(Main.graphics.PreferredBackBufferWidth / 2 - Main.dialogueFont.MeasureString(message).X /2, Main.graphics.PreferredBackBufferHeight - Main.dialogueFont.MeasureString(message).Y - 100), Color.White);
            if (currentIndex == messageLength)
            {
                string toPress = "Press Enter to Continue";
                Main.spriteBatch.DrawString(Main.dialogueFont, toPress, new Vector2(Main.graphics.PreferredBackBufferWidth / 2 - Main.dialogueFont.MeasureString(toPress).X / 2, Main.graphics.PreferredBackBufferHeight - Main.dialogueFont.MeasureString(message).Y - 45), Color.White * 0.2f);
                // life counts draws made after the message is complete. A timer of 60 closes the
                // box on the 60th such draw.
                this.life--;
                if (life == 0)
                {
                    Main.internalGame.activeDialogueBox = null;
                }
            }

            Main.spriteBatch.End();
        }
    }
}
