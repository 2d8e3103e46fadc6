/*
 * Runs a timed splash screen in which each update advances a frame counter that drives two fades.
 * The logo eases in for the first 100 frames and fades out over the last 100, while the text eases
 * in after frame 50 and drops out in the last 50. After end frames, or on an Enter press, it
 * switches to the menu state. Only secondaryDraw renders, with an additive sprite batch through
 * the camera transform.
 */
using System;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;


namespace Quararo
{
    class Splash : GameState
    {
        public bool initialized = false;

        public int timer = 0;

        public float alpha = 0;
        public float textAlpha = 0;


        public float creditsY = 500;

        public int end = 360;

        public string highlighted = "";
        public Texture2D currentCursor = Main.cursorHand;

        public Splash()
        {
            Camera2D.cameraPos = new Vector2(0, 800);
        }

        public override void draw()
        {


            base.draw();
        }
        public override void update()
        {

            timer++;

            if (timer < 100)
            {
                // Eases in by 5 percent of the remaining gap each frame: 0, then 0.05, then
                // 0.0975.
                alpha += (1 - alpha) * 0.05f;
            }

            if (timer > end - 100)
            {
                // From frame 261 onward, alpha falls linearly by 0.01 per frame.
                alpha -= 0.01f;
            }

            if (timer > 50)
            {
                textAlpha += (1 - textAlpha) * 0.025f;
            }

            if (timer > end - 50)
            {
                // The text fades much faster, by 0.09 per frame from frame 311.
                textAlpha -= 0.09f;
            }

            // The initialized flag guards this call, so the music starts on the first update only.
            initialize();


            Main.secondaryDrawOnly = true;

            Camera2D.cameraZoom = 2.5f;

            if (Main.fullscreen)
            {
                Camera2D.cameraZoom = 4;
            }
            Camera2D.returnCamera(new Vector2(Main.lanternDecorBlue.Width / 2, Main.lanternDecorBlue.Height / 2));

            currentCursor = Main.cursorPointer;






            // Enter counts only on its press edge (down now, up last frame); the switch starts the
            // tutorial if it isn't complete yet and stops the current music instance.
            if (Main.ks.IsKeyDown(Keys.Enter) && Main.oks.IsKeyUp(Keys.Enter) || timer > end)
            {
                Main.gameState = new MenuState();
                if (!Info.tutorialComplete)
                {
                    MenuState.startTutorial();
                }
                Main.currentMusicSfxI.Stop();
            }


            base.update();
        }
        public override void secondaryDraw()
        {
            Console.WriteLine(Main.worldMousePos);

            Main.spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.Additive, SamplerState.PointClamp, null, null, null, Camera2D.GetTransformation(Camera2D.cameraPos, Camera2D.cameraZoom, Camera2D.cameraRotation));

            Main.spriteBatch.Draw(Main.lanternDecorBlue, new Vector2(0, 0), Color.White * alpha);

            Main.spriteBatch.DrawString(Main.bigFont, "Sample Studio", new Vector2(-15, 170), Color.White * textAlpha);



            Main.spriteBatch.End();


            base.secondaryDraw();
        }

        public void initialize()
        {
            if (!initialized)
            {
                Sound.playSound(Main.ghostguitarSfx, 0);
                initialized = true;
            }
        }
    }
}
