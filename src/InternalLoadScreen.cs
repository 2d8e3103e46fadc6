/*
 * Transition screen shown between stages. The constructors build the next level and reset
 * per-stage player resources. update drives a simulated progress bar and then hands control to the
 * running game with a new camera zoom and music track. secondaryDraw paints the fading overlay,
 * the stage title, a tip and the bar. The static generated flag is cleared on each update and set
 * to true on the frame the game takes over.
 */
using System;
using System.Linq;

namespace Quararo
{
    public class InternalLoadScreen : GameState
    {

        public int percent = 0;
        public int endTimer = 0;
        float fade;
        public string tip;
        public int loadLife;
        public bool survival;
        /// <summary>
        /// Static, so other classes can reach it; Exit clears it when a stage ends.
        /// </summary>
        public static bool generated = false;
        public bool tutorial;

        public InternalLoadScreen()
        {
            Main.secondaryDrawOnly = false;
            Main.internalGame.currentLevel = new Level(Main.internalGame.worldIndex, Main.internalGame.levelIndex);

            // Each later check overrides the earlier ones: world 4 is always a wine room, even on
            // its fifth level, and world -2 is always a boss level.
            if (Main.internalGame.worldIndex <= 2)
            {
                if (Main.internalGame.levelIndex == 4)
                {
                    Main.internalGame.currentLevel = new BossLevel();
                }
            }
            else
            {
                if (Main.internalGame.levelIndex == 5)
                {
                    Main.internalGame.currentLevel = new BossLevel();
                }
            }

            if (Main.internalGame.worldIndex == 4)
            {
                Main.internalGame.currentLevel = new WineRoom();
            }

            if (Main.internalGame.worldIndex == -2)
            {
                Main.internalGame.currentLevel = new BossLevel();
            }

            tip = Info.tips[Main.r.Next(Info.tips.Count)];
            // Lights per stage fall as the world number rises: world 1 gives 3 - 1 = 2, or 4 with
            // the MSL skill; world 3 without MSL gives 0.
            Main.internalGame.player.lightsLeft = Main.internalGame.player.skills.Contains("MSL") ? 3 - Main.internalGame.worldIndex + 2 : 3 - Main.internalGame.worldIndex;
            // Ninjas get no lights by default, and with MSL only the base 3 - world count, without
            // the +2 bonus.
            if (Main.internalGame.player is Ninja)
            {
                if (Main.internalGame.player.skills.Contains("MSL"))
                {
                    Main.internalGame.player.lightsLeft = 3 - Main.internalGame.worldIndex;
                }
                else
                {
                    Main.internalGame.player.lightsLeft = 0;
                }
            }
            if (Main.internalGame.player is Inventor)
            {
                // The starting item is given only when the inventory is empty, so it is not added
                // again on later stages.
                if (Main.internalGame.player.items.Count == 0)
                {
                    Main.internalGame.player.items.Add("Teleport");
                    Main.internalGame.player.teleportsLeft = 3;
                }
            }
            if (Main.internalGame.player is ShadowPerson)
            {
                if (Main.internalGame.player.items.Count == 0)
                {
                    Main.internalGame.player.items.Add("Cloak");
                }
            }
        }
        /// <summary>
        /// Loads the tutorial level directly, skipping the world-based level choice and the player
        /// setup.
        /// </summary>
        public InternalLoadScreen(bool tutorial)
        {
            Main.secondaryDrawOnly = false;
            this.tutorial = tutorial;
            Main.internalGame.currentLevel = new TutorialLevel();
            tip = Info.tips[Main.r.Next(Info.tips.Count)];
        }
        /// <summary>
        /// The parameter only selects this overload; its value is not read.
        /// </summary>
        public InternalLoadScreen(int wineRoom)
        {
            Main.secondaryDrawOnly = false;
            Main.internalGame.currentLevel = new WineRoom();
            tip = Info.tips[Main.r.Next(Info.tips.Count)];
        }
        public override void draw()
        {

        }
        public override void update()
        {
            generated = false;
            fade += 0.02f;
            loadLife++;

            // initialize is called on every update of the load screen, not just once.
            Main.internalGame.currentLevel.initialize();
            // The bar holds at 0 for the first 50 updates, then gains 1 percent with a 15-in-20
            // chance per update, so reaching 100 takes about 133 more updates on average.
            if (loadLife > 50)
            {
                if (Main.r.Next(20) < 15)
                {
                    if (percent < 100)
                    {
                        percent++;
                    }
                }
            }

            if (percent == 100)
            {
                endTimer++;
            }
            // After 100 more updates at full bar the game takes over, so the screen lasts roughly
            // 50 + 133 + 100 updates in all.
            if (endTimer > 100)
            {
                // The previous track is stopped immediately before a new one is chosen.
                Main.currentMusicSfxI.Stop(true);
                generated = true;
                Camera2D.cameraZoom = 3f;
                // Fullscreen doubles the zoom from 3 to 6.
                if (Main.fullscreen)
                {
                    Camera2D.cameraZoom = 6f;
                }
                Main.gameState = Main.internalGame;
                Sound.playSound(Main.reloadSfx, 20);
                Sound.playSound(Main.wallImpactSfx, 50);
                // Tracks are reassigned only when game volume is on; otherwise currentMusicSfxI
                // keeps referring to the track just stopped.
                if (Info.gameVolume)
                {

                    switch (Main.internalGame.worldIndex)
                    {
                        case 1:
                            Main.currentMusicSfxI = Main.cellar2SfxI;
                            break;
                        case 2:
                            Main.currentMusicSfxI = Main.cellar1SfxI;
                            break;
                        case 3:
                            Main.currentMusicSfxI = Main.cellar1SfxI;
                            break;
                        case 4:
                            Main.currentMusicSfxI = Main.cellar2SfxI;
                            break;
                    }
                    if (Main.internalGame.worldIndex == -2)
                    {
                        Main.currentMusicSfxI = Main.HL00SfxI;
                    }
                    // Boss stages, chosen by the same world and level rule as the constructor,
                    // replace the world track with HL00SfxI.
                    if (Main.internalGame.worldIndex <= 2)
                    {
                        if (Main.internalGame.levelIndex == 4)
                        {
                            int i = Main.r.Next(2);
                            if (i == 0)
                            {
                                Main.currentMusicSfxI = Main.HL00SfxI;
                            }
                            if (i == 1)
                            {
                                Main.currentMusicSfxI = Main.HL00SfxI;
                            }
                        }
                    }
                    else
                    {
                        if (Main.internalGame.levelIndex == 5)
                        {
                            int i = Main.r.Next(2);
                            if (i == 0)
                            {
                                Main.currentMusicSfxI = Main.HL00SfxI;
                            }
                            if (i == 1)
                            {
                                Main.currentMusicSfxI = Main.HL00SfxI;
                            }
                        }
                    }

                    // The tutorial stops whatever track was picked above and uses cellar1SfxI
                    // instead.
                    if (tutorial == true)
                    {
                        Main.currentMusicSfxI.Stop();
                        Main.currentMusicSfxI = Main.cellar1SfxI;
                    }
                }
            }
            base.update();
        }
        public override void secondaryDraw()
        {
            string s = "Generating Stage";
            string levelString = "" + Main.internalGame.worldIndex + "-" + Main.internalGame.levelIndex;

            if (tutorial)
            {
                s = "Beginning Tutorial";
            }

            // The title follows the same override order as the constructor's level choice, so
            // later checks win.
            if (Main.internalGame.worldIndex <= 2)
            {
                if (Main.internalGame.levelIndex == 4)
                {
                    s = "Entering Boss Room";
                }
            }
            else
            {
                if (Main.internalGame.levelIndex == 5)
                {
                    s = "Entering Boss Room";
                }

            }

            if (Main.internalGame.worldIndex == 4)
            {
                s = "Entering Wine Room";
            }

            if (Main.internalGame.worldIndex == -2)
            {
                s = "Entering Tri Boss Challenge";
            }
            Main.spriteBatch.Begin();

            // An 80 by 80 grid of dirt tiles tinted black covers the screen. Its alpha rises by
            // 0.02 per update and reaches 1 after 50 updates, the same point at which the bar
            // starts moving.
            for (int x = 0; x < 80; x++)
            {
                for (int y = 0; y < 80; y++)
                {
                    Main.spriteBatch.Draw(Main.dirt, new Microsoft.Xna.Framework.Vector2(y * Info.tileSize, x * Info.tileSize), null, Microsoft.Xna.Framework.Color.Black * fade, 0, Microsoft.Xna.Framework.Vector2.Zero, 1, Microsoft.Xna.Framework.Graphics.SpriteEffects.None, 0);
                }
            }
            Main.spriteBatch.DrawString(Main.bigFont, s, new Microsoft.Xna.Framework.Vector2(Main.graphics.PreferredBackBufferWidth / 2 - Main.bigFont.MeasureString(s).X / 2f, Main.graphics.PreferredBackBufferHeight / 2 - Main.bigFont.MeasureString(s).Y / 2f), Microsoft.Xna.Framework.Color.GreenYellow);

            if (!tutorial)
            {
                // The tip is measured at scale 1 but drawn at scale 2, so subtracting one measured
                // width centers it. It sits three unscaled line heights above the bottom edge.
                Main.spriteBatch.DrawString(Main.smallFont, tip, new Microsoft.Xna.Framework.Vector2(Main.graphics.PreferredBackBufferWidth / 2 - Main.smallFont.MeasureString(tip).X, Main.graphics.PreferredBackBufferHeight - Main.smallFont.MeasureString(tip).Y * 3), Microsoft.Xna.Framework.Color.White, 0, Microsoft.Xna.Framework.Vector2.Zero, 2, Microsoft.Xna.Framework.Graphics.SpriteEffects.None, 0);
            }

            string hello = "";

            if (percent == 100)
            {
                Main.spriteBatch.DrawString(Main.bigFont, hello, new Microsoft.Xna.Framework.Vector2(Main.graphics.PreferredBackBufferWidth / 2 - Main.bigFont.MeasureString(hello).X / 2f, Main.graphics.PreferredBackBufferHeight / 2 - Main.bigFont.MeasureString(hello).Y / 2f + 38), Microsoft.Xna.Framework.Color.White);
            }

            int loadBarLength = 100;

            // The bar starts 100 pixels left of center and grows 2 pixels per percent, so at 100
            // percent it spans 200 pixels centered on the screen.
            Main.spriteBatch.Draw(Main.scopeParticle, new Microsoft.Xna.Framework.Rectangle(Main.graphics.PreferredBackBufferWidth / 2 - loadBarLength, Main.graphics.PreferredBackBufferHeight / 2 + 20, percent * 2, 3), Microsoft.Xna.Framework.Color.YellowGreen);

            Main.spriteBatch.End();
            base.draw();
            base.secondaryDraw();
        }
    }
}
