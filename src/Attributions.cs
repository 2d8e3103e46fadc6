/*
 * Shows a scrolling credits screen of sound attributions and returns to the menu when Enter is
 * pressed. Each update moves the text up, places the camera at the centre of the table texture
 * with a fixed zoom, and sets secondaryDrawOnly. secondaryDraw then draws a lantern decoration and
 * the credits in one additive sprite batch under the camera transform. creditsY is the state that
 * update changes and secondaryDraw reads.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo
{
    public class Attributions : GameState
    {
        public bool initialized = false;
        /// <summary>
        /// A single string. Its embedded newlines split it into lines, and its top edge is drawn at
        /// creditsY.
        /// </summary>
        public string credits = "Attribution List Downloaded on October 10th, 2013 \nS: Ghost Guitar by Contributor01 -- http://www.freesound.org/people/Contributor01/sounds/176041/ -- License: AttributionDownloaded on March 27th, 2014\nS: Lrg push butten switch_1.L.wav by Contributor02 -- http://www.freesound.org/people/Contributor02/sounds/42942/ -- License: Attribution\nS: dagger_drawn2.wav by Contributor03 -- http://www.freesound.org/people/Contributor03/sounds/175953/ -- License: Creative Commons 0 Downloaded on January 15th, 2014 \nS: Cash Register by Contributor04 -- http://www.freesound.org/people/Contributor04/sounds/201159/ -- License: Attribution Downloaded on December 29th, 2013\nS: beep.wav by Contributor05 -- http://www.freesound.org/people/Contributor05/sounds/14575/ -- License: AttributionDownloaded on December 21st, 2013\nS: Laser Shots by Contributor06 -- http://www.freesound.org/people/Contributor06/sounds/210043/ -- License: AttributionDownloaded on December 20th, 2013\nS: slowdown.wav by Contributor07 -- http://www.freesound.org/people/Contributor07/sounds/101118/ -- License: Creative Commons 0Downloaded on December 10th, 2013\nS: Spacewoosh_05.wav by Contributor08 -- http://www.freesound.org/people/Contributor08/sounds/205194/ -- License: Creative Commons 0Downloaded on December 7th, 2013\nS: Fireplace.wav by Contributor09 -- http://www.freesound.org/people/Contributor09/sounds/132534/ -- License: Creative Commons 0Downloaded on December 3rd, 2013\nS: tick.wav by Contributor10 -- http://www.freesound.org/people/Contributor10/sounds/110314/ -- License: Attribution\nS: Whirr_industrial_2.WAV by Contributor11 -- http://www.freesound.org/people/Contributor11/sounds/148957/ -- License: Creative Commons 0\nS: Blood Hitting Window.wav by Contributor12 -- http://www.freesound.org/people/Contributor12/sounds/81042/ -- License: Sampling+\nS: Sierra.wav by Contributor13 -- http://www.freesound.org/people/Contributor13/sounds/62832/ -- License: Sampling+Downloaded on December 2nd, 2013\nS: laser by Contributor14 -- http://www.freesound.org/people/Contributor14/sounds/128229/ -- License: Creative Commons 0Downloaded on December 1st, 2013\nS: Bonfire Being Lit by Contributor15 -- http://www.freesound.org/people/Contributor15/sounds/186374/ -- License: Creative Commons 0\n\nAdditional sounds provided by: http://www.freesfx.co.uk";
        /// <summary>
        /// Vertical world position of the top of the credits. It starts at 400 and drops by 0.35
        /// every update, so after 1000 updates it is at 50, and it keeps falling without a stop.
        /// </summary>
        public float creditsY = 400;
        public string highlighted = "";
        /// <summary>
        /// Replaced with the pointer cursor on every update, so the hand cursor lasts only until
        /// the first update.
        /// </summary>
        public Texture2D currentCursor = Main.cursorHand;

        public Attributions()
        {
            // Starting camera position. The first update replaces it with the centre of the table
            // texture.
            Camera2D.cameraPos = new Vector2(-200, 200);
            
        }
        
        public override void draw()
        {
            
            base.draw();
        }

        public override void update()
        {
            creditsY -= 0.35f;
            if (Main.ks.IsKeyDown(Keys.LeftAlt) && Main.ks.IsKeyDown(Keys.D))
            {
                Main.oks.IsKeyUp(Keys.D);
            }
            initialize();
            Main.secondaryDrawOnly = true;
            // Zoom is 2 in windowed mode and 3.5 in fullscreen. It is set on every update, so
            // switching to fullscreen takes effect on the next frame.
            Camera2D.cameraZoom = 2;
            if (Main.fullscreen)
                Camera2D.cameraZoom = 3.5f;
            
            Camera2D.cameraPos = new Vector2(Main.table.Width / 2, Main.table.Height / 2);
            currentCursor = Main.cursorPointer;

            // Edge-triggered: Enter counts only on the frame it changes from up to down, so
            // holding the key does not swap states again.
            if (Main.ks.IsKeyDown(Keys.Enter) && Main.oks.IsKeyUp(Keys.Enter))
            {
                Main.gameState = new MenuState();
                // The music instance that is playing is stopped when the screen is left.
                Main.currentMusicSfxI.Stop();
            }

            base.update();
        }

        public override void secondaryDraw()
        {
            System.Console.WriteLine(Main.worldMousePos);
            // Additive blending brightens overlapping pixels and PointClamp keeps sprites sharp
            // under the zoom. The camera transform means the x of -25 and creditsY below are world
            // units, not screen pixels.
            Main.spriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.Additive, SamplerState.PointClamp, null, null, null, Camera2D.GetTransformation(Camera2D.cameraPos, Camera2D.cameraZoom, Camera2D.cameraRotation));
            Main.spriteBatch.Draw(Main.lanternDecorBlue, new Vector2(230, 100), Color.White);
            Main.spriteBatch.DrawString(Main.smallFont, credits, new Vector2(-25, creditsY), Color.White);
            Main.spriteBatch.End();
            base.secondaryDraw();
        }

        public void initialize()
        {
            if (!initialized)
            {
                initialized = true;
            }
        }

    }

}
