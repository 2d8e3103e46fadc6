/*
 * A loading screen shown before a survival stage. The constructor creates a new SurvivalLevel,
 * picks a tip and sets the player's light count. update advances a randomly paced progress
 * percentage, then hands control to the game state with camera zoom and music chosen.
 * secondaryDraw paints a fading black cover, a heading, the tip and a progress bar.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Linq;

namespace Quararo
{
    public class SurvivalLoadScreen : GameState
    {
        public int percent, endTimer;
        float fade;
        public string tip;
        public int loadLife;
        public static bool generated = false;
        public bool tutorial = false;

        public SurvivalLoadScreen()
        {
            Main.secondaryDrawOnly = false;
            Main.internalGame.currentLevel = new SurvivalLevel();
            tip = Info.tips[Main.r.Next(Info.tips.Count)];
            // Lights equal 3 minus worldIndex, plus 2 with the skill "MSL". In world 1 that is 2,
            // or 4 with the skill. A Ninja instead gets 0, or 3 minus worldIndex with the skill.
            Main.internalGame.player.lightsLeft = Main.internalGame.player.skills.Contains("MSL") ? 3 - Main.internalGame.worldIndex + 2 : 3 - Main.internalGame.worldIndex;
            if (Main.internalGame.player is Ninja)
            {
                if (Main.internalGame.player.skills.Contains("MSL"))
                {
                    Main.internalGame.player.lightsLeft = 3 - Main.internalGame.worldIndex;
                }
                else
                    Main.internalGame.player.lightsLeft = 0;
            }
        }
        public override void draw()
        {

        }

        public override void update()
        {
            // This is cleared every update and set true only on the update that hands off to the
            // game.
            generated = false;
            fade += 0.02f;
            loadLife++;
            // The level's initialize is called on every update while this screen runs.
            Main.internalGame.currentLevel.initialize();
            // After 50 updates, each update has a 15 in 20 chance to add one percent. Reaching 100
            // therefore takes about 133 more updates on average.
            if (loadLife > 50 && Main.r.Next(20) < 15 && percent < 100)
            {
                percent++;
            }
            if (percent == 100)
            {
                endTimer++;
            }



            // The hand-off comes 101 updates after the bar reaches 100 percent.
            if (endTimer > 100)
            {
                Main.currentMusicSfxI.Stop(true);
                generated = true;
                Camera2D.cameraZoom = 3f;
                if (Main.fullscreen)
                {
                    Camera2D.cameraZoom = 6f;
                }
                Main.gameState = Main.internalGame;

                Sound.playSound(Main.reloadSfx, 20);
                Sound.playSound(Main.wallImpactSfx, 50);
                if (Info.gameVolume)
                {
                    SoundEffectInstance trackToPlayThisLevel = Main.currentMusicSfxI;
                    // World 1 picks cellar2, and worlds 2 and 3 pick cellar1. Any other world
                    // keeps the current instance, which was just stopped.
                    switch (Main.internalGame.worldIndex)
                    {
                        case 1:
                            trackToPlayThisLevel = Main.cellar2SfxI;
                            break;
                        case 2:
                            trackToPlayThisLevel = Main.cellar1SfxI;
                            break;
                        case 3:
                            trackToPlayThisLevel = Main.cellar1SfxI;
                            break;
                        default:
                            break;
                    }

                    // Boss stages are level 4 in worlds up to 2 and level 5 after that. Both
                    // random outcomes pick the HL00 track.
                    if (Main.internalGame.worldIndex <= 2)
                    {
                        if (Main.internalGame.levelIndex == 4)
                        {
                            int randMusic = Main.r.Next(2);
                            if (randMusic == 0)
                                trackToPlayThisLevel = Main.HL00SfxI;
                            if (randMusic == 1)
                                trackToPlayThisLevel = Main.HL00SfxI;
                        }
                    }
                    else
                    {
                        if (Main.internalGame.levelIndex == 5)
                        {
                            int randMusic = Main.r.Next(2);
                            if (randMusic == 0)
                                trackToPlayThisLevel = Main.HL00SfxI;
                            if (randMusic == 1)
                                trackToPlayThisLevel = Main.HL00SfxI;
                        }
                    }
                    // The tutorial overrides the other choices: the chosen track is stopped and
                    // cellar1 is used instead.
                    if (this.tutorial)
                    {
                        trackToPlayThisLevel.Stop();
                        trackToPlayThisLevel = Main.cellar1SfxI;
                    }
                    // Only the instance is stored here; this method makes no Play call.
                    Main.currentMusicSfxI = trackToPlayThisLevel;
                }
            }
            base.update();
        }

        public override void secondaryDraw()
        {
            string head = "Generating Stage";
            string description = Main.internalGame.worldIndex + "-" + Main.internalGame.levelIndex;
            if (tutorial)
                head = "Beginning Tutorial";
            // The boss heading is assigned after the tutorial heading, so on a boss-numbered stage
            // it wins.
            if (Main.internalGame.worldIndex <= 2)
            {
                if (Main.internalGame.levelIndex == 4)
                {
                    head = "Entering Boss Room";
                }
            }
            else
            {
                if (Main.internalGame.levelIndex == 5)
                {
                    head = "Entering Boss Room";
                }
            }
            Main.spriteBatch.Begin();
            // An 80 by 80 grid of dirt tiles tinted black covers the screen. Its opacity grows
            // with fade, which rises 0.02 per update.
            for (int i = 0; i < 80; i++)
            {
                for (int j = 0; j < 80; j++)
                {
                    Main.spriteBatch.Draw(Main.dirt, new Vector2(j * Info.tileSize, i * Info.tileSize), null, Color.Black * fade, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);
                }
            }
            Main.spriteBatch.DrawString(Main.bigFont, head, new Vector2(Main.graphics.PreferredBackBufferWidth / 2 - Main.bigFont.MeasureString(head).X / 2, Main.graphics.PreferredBackBufferHeight / 2 - Main.bigFont.MeasureString(head).Y / 2), Color.GreenYellow);
            // The tip is drawn at scale 2, so subtracting its unscaled width centers it. It sits
            // three line heights above the bottom edge.
            if (!tutorial)
                Main.spriteBatch.DrawString(Main.smallFont, tip, new Vector2(Main.graphics.PreferredBackBufferWidth / 2 - Main.smallFont.MeasureString(tip).X , Main.graphics.PreferredBackBufferHeight - Main.smallFont.MeasureString(tip).Y * 3f), Color.White, 0f, Vector2.Zero, 2, SpriteEffects.None, 0);
            string desc = "";
            if (percent == 100)
            {
                Main.spriteBatch.DrawString(Main.bigFont, desc, new Vector2(Main.graphics.PreferredBackBufferWidth / 2 - Main.bigFont.MeasureString(desc).X / 2, Main.graphics.PreferredBackBufferHeight / 2 - Main.bigFont.MeasureString(desc).Y / 2 + 38), Color.White);
            }
            int spacing = 100;
            // The bar starts 100 pixels left of center and grows 2 pixels per percent. At 100
            // percent it spans 200 pixels centered on the screen.
            Main.spriteBatch.Draw(Main.scopeParticle, new Rectangle(Main.graphics.PreferredBackBufferWidth / 2 - spacing, Main.graphics.PreferredBackBufferHeight / 2 + 20, percent * 2, 3), Color.YellowGreen);
            Main.spriteBatch.End();
            base.draw();
            base.secondaryDraw();
        }
    }
}
