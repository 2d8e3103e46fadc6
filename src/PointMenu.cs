/*
 * A score summary screen that lists the level's bonuses, tallies them on request and then hands
 * control to the next game state. In update, once Enter starts collapsing, one bonus value is
 * added every fifth tick. The player's score is then credited once, and after a short hold the
 * screen moves to the death overview, the skill point menu or a load screen. secondaryDraw fades
 * the window in, lets long lists scroll, and draws an 8-row view from range along with the running
 * total.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Linq;

namespace Quararo
{
    public class PointMenu : GameState
    {
        public float alpha;
        PointHolder pointHolder;
        /// <summary>
        /// Index of the first visible bonus row. The arrow keys scroll it, and the tally advances
        /// it.
        /// </summary>
        public int range;
        /// <summary>
        /// Index of the next bonus value to add to runningTotal.
        /// </summary>
        public int part;

        public bool collapsing;
        public int runningTotal;
        /// <summary>
        /// Counts tally steps once the rows are used up. A value of 1 credits the score, and
        /// anything above 20 leaves the screen.
        /// </summary>
        public int holdTimer;
        public bool summed;

        public PointMenu(PointHolder pointHolder)
        {
            this.pointHolder = pointHolder;
        }

        public override void update()
        {
            Main.secondaryDrawOnly = false;
            Camera2D.cameraPos = new Vector2(105, 70);

            if (Info.gameVolume && Info.musicVolume)
            {
                Main.currentMusicSfxI.Play();
            }
            
            if (collapsing)
            {
                // Tally steps happen only when Main.timer is a multiple of 5, so the 20-step hold
                // lasts about 100 ticks.
                if (Main.timer % 5 == 0)
                {
                    range++;
                    if (part <= pointHolder.getBonusNames().Count - 1)
                    {
                        Sound.playSound(Main.wallImpactSfx, 0f);
                        runningTotal += pointHolder.getBonusValues()[part];
                        part++;
                    }
                    

                    // With an empty bonus list this is already true on the first step, so the
                    // score is credited at once. With three bonuses the hold begins on the second
                    // step.
                    if (part + 1 >= pointHolder.getBonusNames().Count)
                    {
                        holdTimer++;
                        // This block runs once, so getTotal is added to the player's score only
                        // once. runningTotal gains the score as it stood before that credit.
                        if (holdTimer == 1)
                        {
                            runningTotal += Main.internalGame.player.score;
                            summed = true;
                            Main.internalGame.player.score += pointHolder.getTotal();
                            Sound.playSound(Main.coinSfx, 0f);
                        }
                        if (holdTimer > 20)
                        {
                            if (Main.internalGame.currentLevel is WineRoom)
                            {
                                Main.gameState = new DeathOverviewScene(Main.internalGame.player, true);
                            } else
                            {
                                Sound.playSound(Main.wallImpactSfx, 0f);
                                if (Main.internalGame.player.skillPoints > 0)
                                {
                                    SkillPointMenu.pointSpent = false;
                                    Main.gameState = Main.internalGame.skillPointMenu;
                                }
                                else
                                {
                                    Main.gameState = new InternalLoadScreen();
                                }
                            }
                        }
                    }
                }
            }

            // Enter must be newly pressed this tick, and Alt+Enter is ignored. Only the first
            // press starts the tally, rewinding range to 0.
            if (Main.ks.IsKeyDown(Keys.Enter) && Main.oks.IsKeyUp(Keys.Enter) && Main.ks.IsKeyUp(Keys.LeftAlt))
            {
                if (!collapsing)
                {
                    collapsing = true;
                    range = 0;
                }                
            }
            

            base.update();
        }

        public override void secondaryDraw()
        {
            if (pointHolder.getBonusNames().Count > 8)
            {
                if (range > 0)
                {
                    if ((Main.ks.IsKeyDown(Keys.Up) && Main.oks.IsKeyUp(Keys.Up)) || (Main.ks.IsKeyDown(Keys.W) && Main.oks.IsKeyUp(Keys.W)))
                    {
                        range--;
                    }
                }
                // The view stops with the last 8 rows shown.
                if (range < pointHolder.getBonusNames().Count && range < pointHolder.getBonusNames().Count - 8)
                {
                    if ((Main.ks.IsKeyDown(Keys.Down) && Main.oks.IsKeyUp(Keys.Down)) || (Main.ks.IsKeyDown(Keys.S) && Main.oks.IsKeyUp(Keys.S)))
                    {
                        range++;
                    }
                }
            }
            

            // Fades in by 0.1 per draw, so full opacity takes about 10 draws.
            if (alpha < 1f)
            {
                alpha += 0.1f;
            }

            Main.spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend, SamplerState.PointClamp, null, null, null, Camera2D.GetTransformation(Camera2D.cameraPos, Camera2D.cameraZoom, Camera2D.cameraRotation));
            if (pointHolder.getBonusNames().Count > 8 && !collapsing)
            {
                Main.spriteBatch.Draw(Main.pointWindowDown, new Vector2(-10, -10), Color.White * alpha);
            } else
            {
                Main.spriteBatch.Draw(Main.pointWindow, new Vector2(-10, -10), Color.White * alpha);
            }

            Main.spriteBatch.DrawString(Main.smallFont, "Score Overview", new Vector2(60, 5), Color.GreenYellow * alpha);

            for (int a = range; a < pointHolder.getBonusNames().Count; a++)
            {
                // Row a is drawn at y = 20 + 10 × (a − range), so with range 2, row 5 lands at y
                // 50.
                if (range < pointHolder.getBonusNames().Count && a < 8 + range && a >= range)
                {
                    Main.spriteBatch.DrawString(Main.smallFont, pointHolder.getBonusNames()[a], new Vector2(15, 20 + (a * 10) - (range * 10)), Color.White * alpha);
                    // Positive values start at x 180, while zero and negative values start at 173.
                    Main.spriteBatch.DrawString(Main.smallFont, "" + pointHolder.getBonusValues()[a], new Vector2(pointHolder.getBonusValues()[a] > 0 ? 180 : 173, 20 + (a * 10) - (range * 10)), Color.White * alpha);               
                }
            }

            // Right-aligned so the total ends at x 190. It turns green-yellow once the score has
            // been credited.
            Main.spriteBatch.DrawString(Main.smallFont, "" + runningTotal, new Vector2(190 - Main.smallFont.MeasureString("" + runningTotal).X, 115), summed ? Color.GreenYellow * alpha : Color.SkyBlue * alpha);

            Main.spriteBatch.End();

            base.secondaryDraw();
        }

        public override void draw()
        {
            base.draw();
        }
    }
}
