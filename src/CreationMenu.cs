/*
 * A screen for building a custom character, with a name field, two buttons that load idle and move
 * sprite strips from files, and a back button. Drawing and input are split across the frame.
 * secondaryDraw runs runCharacterCustomization, which draws the widgets, hit-tests the mouse and
 * sets highlighted and the cursor. The next update passes that highlighted value to
 * handleCharacter, which opens the file and checks the strip's size. While this screen is active
 * Main.secondaryDrawOnly is true, and both exits (Escape and BACK) set it back to false.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace Quararo
{
    public class CreationMenu : GameState
    {
        /// <summary>
        /// Set once by initialize; nothing else here reads it.
        /// </summary>
        public bool init = false;
        public String customType = "Character";

        /// <summary>
        /// Decays by 5% each update, from 1 to about 0.36 after 20 updates.
        /// </summary>
        public float coverAlpha = 1;

        /// <summary>
        /// Holds the name being typed; its text is copied into CustomCharacter.name on every draw.
        /// </summary>
        public TextWriter characterTextWriter;

        public int index = 0;

        public string highlighted = "";

        public List<StoreItem> storeItemsCharacters = new List<StoreItem>();

        /// <summary>
        /// Passed by ref to drawAnimatedSprite so the preview animations keep their frame from one
        /// draw to the next.
        /// </summary>
        public int idleFrame;
        public int moveFrame;

        /// <summary>
        /// Set back to the pointer each update and switched to the hand while a button is under the
        /// mouse.
        /// </summary>
        public Texture2D currentCursor = Main.cursorHand;

        public CreationMenu()
        {
            // Only an initial value; update re-centres the camera on the table every frame.
            Camera2D.cameraPos = new Vector2(-200, 200);

            coverAlpha = 1;

            characterTextWriter = new TextWriter();
            characterTextWriter.s = CustomCharacter.name;

            Main.internalGame.activeDialogueBox = null;
        }

        public void initialize()
        {
            if (!init)
            {
                init = true;
            }
        }

        public override void draw()
        {
            

            base.draw();
        }

        public override void update()
        {
            initialize();

            handleCharacter();

            coverAlpha *= 0.95f;

            Main.secondaryDrawOnly = true;

            // Keeps the camera centred on the table so the fixed widget coordinates line up with
            // Main.worldMousePos.
            Camera2D.cameraPos = new Vector2(Main.table.Width / 2, Main.table.Height / 2);

            currentCursor = Main.cursorPointer;

            // Reset every frame; runCharacterCustomization sets it again during secondaryDraw, so
            // handleCharacter in the next update sees what the mouse was over in the last drawn
            // frame.
            highlighted = "";

            // Escape builds a new MenuState, while BACK returns to the existing Main.menuState and
            // moves the camera to its locations position.
            if (Main.ks.IsKeyDown(Keys.Escape))
            {
                Main.gameState = new MenuState();
                Main.secondaryDrawOnly = false;
            }


            base.update();
        }

        public override void secondaryDraw()
        {
            // Deferred mode draws in call order, and every widget is drawn from
            // runCharacterCustomization inside this Begin/End pair.
            Main.spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive, SamplerState.PointClamp, null, null, null,
                Camera2D.GetTransformation(Camera2D.cameraPos, Camera2D.cameraZoom, Camera2D.cameraRotation));


            Main.spriteBatch.DrawString(Main.smallFont, "Name: ", new Vector2(100, 110), Color.GreenYellow);
            Main.spriteBatch.DrawString(Main.smallFont, characterTextWriter.s, new Vector2(150, 110), Color.GreenYellow);




            runCharacterCustomization();
            runWeaponCustomization();


            // The cursor is drawn last, so it appears above every widget.
            Main.spriteBatch.Draw(currentCursor, Main.worldMousePos, Color.White);
            Main.spriteBatch.End();
            base.secondaryDraw();
        }

        public void handleCharacter()
        {
            if (highlighted.Equals("idle") && click())
            {
                // Fills the idle path through ref. The flag below is set first and cleared again
                // only if the size check fails.
                Main.AssignStringAsPath(ref Characters.customCharIdleFileLocation);

                Main.internalGame.activeDialogueBox = null;

                CustomCharacter.customIdleComplete = true;

                try
                {
                    // 60x25 fits the 3 idle frames of 20x25 each that runCharacterCustomization
                    // draws. If loading throws here the flag stays true, but the catch around the
                    // preview then clears it on the next draw.
                    if (Main.getTextureFromFileAt(Characters.customCharIdleFileLocation).Width != 60 || Main.getTextureFromFileAt(Characters.customCharIdleFileLocation).Height != 25)
                    {
                        CustomCharacter.customIdleComplete = false;

                        Characters.customCharIdleFileLocation = "";

                        Main.internalGame.activeDialogueBox = new DialogueBox("Idle animation strip should be 60x25", null, "Error", 2);
                    }
                }
                catch (Exception e)
                {

                }
            }
            if (highlighted.Equals("move") && click())
            {
                Main.AssignStringAsPath(ref Characters.customCharMoveFileLocation);

                Main.internalGame.activeDialogueBox = null;

                CustomCharacter.customMoveComplete = true;

                try
                {
                    // 80x25 fits the 4 move frames of 20x25 each.
                    if (Main.getTextureFromFileAt(Characters.customCharMoveFileLocation).Width != 80 || Main.getTextureFromFileAt(Characters.customCharMoveFileLocation).Height != 25)
                    {
                        CustomCharacter.customMoveComplete = false;

                        Characters.customCharMoveFileLocation = "";

                        Main.internalGame.activeDialogueBox = new DialogueBox("Move animation strip should be 80x25", null, "Error", 2);
                    }
                }
                catch (Exception e)
                {

                }
            }
        }

        /// <summary>
        /// A click is the left button pressed now but released in the previous mouse state, so a
        /// held button counts once.
        /// </summary>
        public bool click()
        {
            return Main.ms.LeftButton.Equals(ButtonState.Pressed) && Main.oms.LeftButton.Equals(ButtonState.Released);
        }

        public void runCharacterCustomization()
        {
            // Reads typed keys on each draw.
            characterTextWriter.grabKeys();
            CustomCharacter.name = characterTextWriter.s;

            try
            {
                if (CustomCharacter.customIdleComplete)
                {
                    // 3 frames at speed 8, matching the 60x25 idle size check.
                    Animation.drawAnimatedSprite(Main.getTextureFromFileAt(Characters.customCharIdleFileLocation), 3, 8, new Vector2(100, 150), 1, Color.White, 1, ref idleFrame);
                }
                else
                {
                    Main.spriteBatch.DrawString(Main.smallFont, " ?", new Vector2(100, 150), Color.White);
                }
            }
            catch (Exception e)
            {
                // Any failure drawing the preview clears the flag, so later frames show "?" and no
                // "Loaded" label.
                CustomCharacter.customIdleComplete = false;
            }

            try
            {
                if (CustomCharacter.customMoveComplete)
                {
                    Animation.drawAnimatedSprite(Main.getTextureFromFileAt(Characters.customCharMoveFileLocation), 4, 6, new Vector2(100, 200), 1, Color.White, 1, ref moveFrame);
                }
                else
                {
                    Main.spriteBatch.DrawString(Main.smallFont, " ?", new Vector2(100, 200), Color.White);
                }
            }
            catch (Exception e)
            {
                CustomCharacter.customMoveComplete = false;
            }

            // The hover box is the measured size of the label text at the label's position, so
            // only the text itself is clickable.
            if (Info.withinBox(new Rectangle(150, 155, (int)Main.smallFont.MeasureString("Load Idle").X, (int)Main.smallFont.MeasureString("Load Idle").Y), Main.worldMousePos))
            {
                highlighted = "idle";
                currentCursor = Main.cursorHand;
            }
            Main.spriteBatch.DrawString(Main.smallFont, "Load Idle", new Vector2(150, 155), highlighted == "idle" ? Color.Yellow : Color.White * 0.9f);
            if (CustomCharacter.customIdleComplete)
            {
                Main.spriteBatch.DrawString(Main.smallFont, "Loaded", new Vector2(150, 165), Color.SkyBlue * 0.9f);
            }

            if (Info.withinBox(new Rectangle(150, 205, (int)Main.smallFont.MeasureString("Load Move").X, (int)Main.smallFont.MeasureString("Load Move").Y), Main.worldMousePos))
            {
                highlighted = "move";
                currentCursor = Main.cursorHand;
            }
            Main.spriteBatch.DrawString(Main.smallFont, "Load Move", new Vector2(150, 205), highlighted == "move" ? Color.Yellow : Color.White * 0.9f);

            if (CustomCharacter.customMoveComplete)
            {
                Main.spriteBatch.DrawString(Main.smallFont, "Loaded", new Vector2(150, 215), Color.SkyBlue * 0.9f);
            }

            // BACK handles its click here during drawing, unlike the load buttons, which wait for
            // handleCharacter in update.
            if (Info.withinBox(new Rectangle(300, 255, (int)Main.smallFont.MeasureString("BACK").X, (int)Main.smallFont.MeasureString("BACK").Y), Main.worldMousePos))
            {
                highlighted = "Back";
                currentCursor = Main.cursorHand;

                if (click())
                {
                    Main.gameState = Main.menuState;
                    Main.secondaryDrawOnly = false;
                    Camera2D.cameraPos = MenuState.locationsMenuPos;
                }
            }
            Main.spriteBatch.DrawString(Main.smallFont, "BACK", new Vector2(300, 255), highlighted == "Back" ? Color.Yellow : Color.White * 0.9f);


        }

        public void runWeaponCustomization()
        {
            

        }
    }
}
