/*
 * Runs the credits screen as a game state. Each update scrolls the text upward, fixes the camera
 * on the table's centre, counts frames and checks keys. Alt+D switches to the attributions screen,
 * Enter after 200 frames returns to the menu and stops the music, and frame 350 shows an unlock
 * dialogue. All drawing happens in secondaryDraw, using additive blending through the camera
 * transform.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo
{
    public class Credits : GameState
    {
        public bool initialized;
        public int timer;
        /// <summary>
        /// The embedded newlines lay out the lines, because DrawString renders the whole string as
        /// one block starting at x 30.
        /// </summary>
        public string credits = "VINTAGE YEAR\n" +
            "Sample Studio Works\n\n" +
            "Programming . . . . Sam Doe\n" +
            "Visual Design . . . . Sam Doe\n" +
            "Music . . . . . . . . . Lee Roe\n" +
            "Secondary Assitance. . . . . . . Kim Poe\n" +
            "Secondary Design . . . . Pat Moe / Ray Loe\n" +
            "A heartfelt thanks to . . . . You\n\n" +
            "\nPress [Enter] to Continue\n" +
            "Press [Alt+D] for attributions";
        /// <summary>
        /// The starting Y; update eases it toward 100.
        /// </summary>
        public float creditsY = 500;
        public string highlighted = "";
        public Texture2D currentCursor = Main.cursorHand;

        public Credits()
        {
            // Replaced on the first update by the table's centre.
            Camera2D.cameraPos = new Vector2(-200, 200);
        }

        public override void draw()
        {
           
            base.draw();
        }

        public override void update()
        {
            // Each frame closes 1% of the remaining gap, for example 500 → 496 → 492.04. The text
            // approaches 100 but never quite reaches it.
            if (creditsY > 100)
                creditsY -= (creditsY - 100) / 100;
            // Fires only on the frame D goes down while LeftAlt is held, because D must have been
            // up in the previous keyboard state. The rest of this update still runs after the
            // state is swapped.
            if (Main.ks.IsKeyDown(Keys.LeftAlt) && Main.ks.IsKeyDown(Keys.D) && Main.oks.IsKeyUp(Keys.D))
            {
                Main.gameState = new Attributions();
            }

            initialize();
            Main.secondaryDrawOnly = true;
            Camera2D.cameraZoom = 2.5f;
            // The zoom is 4.0 in fullscreen and 2.5 in a window, reapplied every frame.
            if (Main.fullscreen)
                Camera2D.cameraZoom = 4.0f;
            Camera2D.cameraPos = new Vector2(Main.table.Width / 2, Main.table.Height / 2);
            currentCursor = Main.cursorPointer;
            timer++;

            // Enter has no effect until the timer passes 200 frames.
            if (Main.ks.IsKeyDown(Keys.Enter) && Main.oks.IsKeyUp(Keys.Enter) && timer > 200)
            {
                Main.gameState = new MenuState();
                Main.currentMusicSfxI.Stop();
            }
            // The equality test fires exactly once, because the timer keeps rising past 350.
            if (timer == 350)
            {
                Main.internalGame.activeDialogueBox = new DialogueBox("Tri Boss mode has been unlocked in Locations", null, "", 3);
            }

            base.update();
        }

        public override void secondaryDraw()
        {
            System.Console.WriteLine(Main.worldMousePos);

            // Additive blending brightens wherever sprites overlap. The transform applies the
            // camera position and zoom set in update.
            Main.spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.Additive, SamplerState.PointClamp, null, null, null, Camera2D.GetTransformation(Camera2D.cameraPos, Camera2D.cameraZoom, Camera2D.cameraRotation));

            Main.spriteBatch.Draw(Main.lanternDecorBlue, new Vector2(230, 100), Color.White);
            Main.spriteBatch.DrawString(Main.smallFont, credits, new Vector2(30, creditsY), Color.White);

            Main.spriteBatch.End();

            base.secondaryDraw();
        }

        /// <summary>
        /// Only sets the flag; it is called on every update.
        /// </summary>
        public void initialize()
        {
            if(!initialized)
            {
                initialized = true;
            }
        }
    }
}
