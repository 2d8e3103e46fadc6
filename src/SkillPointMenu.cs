/*
 * Runs the skill point screen. update clears the player's skillPoints, frames the camera on the
 * table, and hit-tests the mouse against six text rows to set highlighted and the cursor.
 * secondaryDraw draws the rows and one bar per point bought in each of five categories. For the
 * hovered category it adds a pulsing preview bar and handles the click that buys it. Purchases are
 * gated by the static pointSpent and capped at two per category, with levels 1 and 2 granting
 * different effects. Continue appears once a point is spent and switches to an InternalLoadScreen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo
{
    public class SkillPointMenu : GameState
    {
        public bool initialized = false, dealt = true;
        /// <summary>
        /// This is the index into Info.deck that applyInstants reads.
        /// </summary>
        public int selectId = 0;
        /// <summary>
        /// Because it is static, every SkillPointMenu shares it. This class only ever sets it to
        /// true, so it stays true after Continue replaces the menu.
        /// </summary>
        public static bool pointSpent;
        /// <summary>
        /// Holds the label of the row under the mouse, or nothing. update sets it, and
        /// secondaryDraw and selectedToDescription act on the value left by the latest update.
        /// </summary>
        public string highlighted = "";

        /// <summary>
        /// Each count runs from 0 to 2 and decides both how many bars are drawn and which effect
        /// the next click grants.
        /// </summary>
        public int vitalityPoints = 0, ammunitionPoints = 0, visionPoints = 0, mobilityPoints = 0, damagePoints = 0;

        public Texture2D currentCursor = Main.cursorHand;

        public SkillPointMenu()
        {
            // update overwrites this position every time with the table's centre.
            Camera2D.cameraPos = new Vector2(-200, 200);
        }

        public override void draw()
        {
            base.draw();
        }

        /// <summary>
        /// Maps a power code to its display name; any code not listed returns Not Found.
        /// </summary>
        public string convertAbbreviation(string s)
        {
            string fullName = "Not Found";
            switch (s)
            {
                default:
                    break;
                case "MMA":
                    fullName = "Recieve More Ammo";
                    break;
                case "US":
                    fullName = "Upgrade Special";
                    break;
                case "QM":
                    fullName = "Quicker Movement";
                    break;
                case "MHP":
                    fullName = "More Base HP";
                    break;
                case "NV":
                    fullName = "Night Vision";
                    break;
                case "ENA":
                    fullName = "Some Shots Expend No Ammo";
                    break;
                case "MD":
                    fullName = "More Damage";
                    break;
                case "DSN":
                    fullName = "Damage Is Sometimes Negated";
                    break;
                case "TEH":
                    fullName = "Damage Enemies Touching You";
                    break;
                case "TP":
                    fullName = "Toxic Projectiles";
                    break;
                case "EAG":
                    fullName = "Enemies Always Gib";
                    break;
                case "MSL":
                    fullName = "More Light Sources";
                    break;
            }
            return fullName;
        }

        public override void update()
        {
            // This is zeroed on every update, so skillPoints reads 0 for as long as this menu is
            // updating.
            Main.internalGame.player.skillPoints = 0;
            initialize();
            // Play is called on every update while both volume flags are true.
            if(Info.gameVolume && Info.musicVolume)
            {
                Main.currentMusicSfxI.Play();
            }
            Main.secondaryDrawOnly = true;
            // Zoom is 2.5, or 4 in fullscreen. Zoom and camera position are reapplied every
            // update.
            Camera2D.cameraZoom = 2.5f;
            if (Main.fullscreen)
                Camera2D.cameraZoom = 4;

            Camera2D.cameraPos = new Vector2(Main.table.Width / 2, Main.table.Height / 2);

            // Cursor and highlight reset each update, so they reflect only the row hovered now.
            currentCursor = Main.cursorPointer;
            highlighted = "";

            // Vitality
            if (Info.withinBox(new Rectangle(25, 160, (int)Main.smallFont.MeasureString("Vitality").X, (int)Main.smallFont.MeasureString("Vitality").Y), Main.worldMousePos))
            {
                // Each hit box starts at the label's draw position in secondaryDraw and takes its
                // size from smallFont.MeasureString. Moving a label therefore needs both places
                // changed, and where boxes overlap the later check wins.
                currentCursor = Main.cursorHand;
                highlighted = "Vitality";
            }

            // Ammunition
            if (Info.withinBox(new Rectangle(25, 180, (int)Main.smallFont.MeasureString("Ammunition").X, (int)Main.smallFont.MeasureString("Ammunition").Y), Main.worldMousePos))
            {
                currentCursor = Main.cursorHand;
                highlighted = "Ammunition";
            }

            // Vision
            if (Info.withinBox(new Rectangle(25, 200, (int)Main.smallFont.MeasureString("Vision").X, (int)Main.smallFont.MeasureString("Vision").Y), Main.worldMousePos))
            {
                currentCursor = Main.cursorHand;
                highlighted = "Vision";
            }

            // Mobility
            if (Info.withinBox(new Rectangle(25, 220, (int)Main.smallFont.MeasureString("Mobility").X, (int)Main.smallFont.MeasureString("Mobility").Y), Main.worldMousePos))
            {
                currentCursor = Main.cursorHand;
                highlighted = "Mobility";
            }

            // Damage
            if (Info.withinBox(new Rectangle(25, 240, (int)Main.smallFont.MeasureString("Damage").X, (int)Main.smallFont.MeasureString("Damage").Y), Main.worldMousePos))
            {
                currentCursor = Main.cursorHand;
                highlighted = "Damage";
            }

            // Continue
            if (Info.withinBox(new Rectangle(300, 240, (int)Main.smallFont.MeasureString("Continue").X, (int)Main.smallFont.MeasureString("Continue").Y), Main.worldMousePos))
            {
                // Continue can be hovered before it is drawn, but secondaryDraw acts on its click
                // only once pointSpent is true.
                currentCursor = Main.cursorHand;
                highlighted = "Continue";
            }

            base.update();
        }

        /// <summary>
        /// Applies the instant effect of the power on Info.deck[selectId], so the deck must hold
        /// that index. Powers not listed make no change here.
        /// </summary>
        public void applyInstants()
        {
            switch (Info.deck[selectId].power)
            {
                default:
                    break;
                case "NV": // Night Vision
                    // NV sets the same 350 light size that the second Vision point grants.
                    Main.internalGame.player.playerLightSize = 350;
                    break;
                case "MHP":
                    Main.internalGame.player.maxHealth++;
                    Main.internalGame.player.health++;
                    break;
                case "QM":
                    // QM raises the current speed as well as the default, so the gain applies
                    // right away.
                    Main.internalGame.player.defaultMovementSpeed += 0.2f;
                    Main.internalGame.player.movementSpeed += 0.2f;
                    break;
                case "EAG":
                    // EAG's 15 is added to the gib count in both BeamHead and LaserTrail.
                    Main.internalGame.player.additionalGibs = 15;
                    break;
            }
        }

        public override void secondaryDraw()
        {
            Console.WriteLine(Main.worldMousePos);
            // Everything in this batch goes through the camera transform, matching the space of
            // the hit boxes tested in update. The batch is ended near the bottom of this method.
            Main.spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.Additive, SamplerState.PointClamp, null, null, null, Camera2D.GetTransformation(Camera2D.cameraPos, Camera2D.cameraZoom, Camera2D.cameraRotation));
            Main.spriteBatch.Draw(Main.lanternDecor, new Vector2(230,100), Color.White);
            Main.spriteBatch.DrawString(Main.smallFont, "Select Skill", new Vector2(155, 100), Color.GreenYellow);

            // Vitality
            Main.spriteBatch.DrawString(Main.smallFont, "Vitality", new Vector2(25, 160), highlighted.Equals("Vitality") ? Color.Yellow : Color.White);
            // Bars sit 50 apart starting at x 120, so one point draws at 120 and two draw at 120
            // and 170. The preview bar takes the next slot, 70 + (points + 1) * 50.
            for (int i = 1; i <= vitalityPoints; i++)
            {
                Main.spriteBatch.Draw(Main.skillbar, new Vector2(70 + i * 50, 160), Color.White * 0.75f);
            }

            // Ammo
            Main.spriteBatch.DrawString(Main.smallFont, "Ammunition", new Vector2(25, 180), highlighted.Equals("Ammunition") ? Color.Yellow : Color.White);
            for (int i = 1; i <= ammunitionPoints; i++)
            {
                Main.spriteBatch.Draw(Main.skillbar, new Vector2(70 + i * 50, 180), Color.White * 0.75f);
            }

            // Vision
            Main.spriteBatch.DrawString(Main.smallFont, "Vision", new Vector2(25, 200), highlighted.Equals("Vision") ? Color.Yellow : Color.White);
            for (int i = 1; i <= visionPoints; i++)
            {
                Main.spriteBatch.Draw(Main.skillbar, new Vector2(70 + i * 50, 200), Color.White * 0.75f);
            }

            // Mobility
            Main.spriteBatch.DrawString(Main.smallFont, "Mobility", new Vector2(25, 220), highlighted.Equals("Mobility") ? Color.Yellow : Color.White);
            for (int i = 1; i <= mobilityPoints; i++)
            {
                Main.spriteBatch.Draw(Main.skillbar, new Vector2(70 + i * 50, 220), Color.White * 0.75f);
            }

            // Damage
            Main.spriteBatch.DrawString(Main.smallFont, "Damage", new Vector2(25, 240), highlighted.Equals("Damage") ? Color.Yellow : Color.White);
            for (int i = 1; i <= damagePoints; i++)
            {
                Main.spriteBatch.Draw(Main.skillbar, new Vector2(70 + i * 50, 240), Color.White * 0.75f);
            }
            // Continue is drawn only once pointSpent is true.
            if (pointSpent)
                Main.spriteBatch.DrawString(Main.smallFont, "Continue", new Vector2(300, 240), highlighted.Equals("Continue") ? Color.Yellow : Color.White);

            // Points
            Color colorSelect = Color.White;
            // Buying happens in this draw pass. For a hovered row under two points with no point
            // spent, a click raises the count, sets pointSpent and grants the effect of the new
            // level. A row already at two shows no preview and ignores clicks.
            switch (highlighted)
            {
                default:
                    break;
                case "Damage":
                    if (damagePoints < 2)
                    {
                        // Preview alpha is 0.35 plus sin / 16, so it swings between 0.2875 and
                        // 0.4125.
                        if (!pointSpent)
                            Main.spriteBatch.Draw(Main.skillbar, new Vector2(70 + (damagePoints + 1) * 50, 240), Color.White * (0.35f + ((float)Math.Sin(Main.timer / 10) / 16)));
                        if (click() && !pointSpent)
                        {
                            damagePoints++;
                            pointSpent = true;
                            Sound.playSound(Main.ghostguitarSfx, 0, 0, 1);
                            // Level 1 adds the TP skill, which BeamHead and LaserTrail check to
                            // set poisonStack. Level 2 sets additionalDamage to 1.
                            switch (damagePoints)
                            {
                                default:
                                    break;
                                case 1:
                                    Main.internalGame.player.skills.Add("TP");
                                    break;
                                case 2:
                                    Main.internalGame.player.additionalDamage = 1;
                                    break;
                            }
                        }
                    }
                    break;
                case "Mobility":
                    if (mobilityPoints < 2)
                    {
                        if (!pointSpent)
                            Main.spriteBatch.Draw(Main.skillbar, new Vector2(70 + (mobilityPoints + 1) * 50, 220), colorSelect * (0.35f + ((float)Math.Sin(Main.timer / 10) / 16)));
                        if (click() && !pointSpent)
                        {
                            mobilityPoints++;
                            pointSpent = true;
                            Sound.playSound(Main.bodyHitSfx, 20);
                            switch (mobilityPoints)
                            {
                                default:
                                    break;
                                case 1:
                                    // Level 1 sets dashSpeed outright. Level 2 raises only
                                    // defaultMovementSpeed, whereas QM in applyInstants raises
                                    // both speeds.
                                    Main.internalGame.player.dashSpeed = 0.95f;
                                    break;
                                case 2:
                                    Main.internalGame.player.defaultMovementSpeed += 0.3f;
                                    break;
                            }
                        }
                    }
                    break;
                case "Vision":
                    if (visionPoints < 2)
                    {
                        if (!pointSpent)
                            Main.spriteBatch.Draw(Main.skillbar, new Vector2(70 + (visionPoints + 1) * 50, 200), Color.White * (0.35f + ((float)Math.Sin(Main.timer / 10) / 16)));
                        if (click() && !pointSpent)
                        {
                            visionPoints++;
                            pointSpent = true;
                            Sound.playSound(Main.bodyHitSfx, 20);
                            switch (visionPoints)
                            {
                                default:
                                    break;
                                case 1:
                                    Main.internalGame.player.skills.Add("MSL");
                                    break;
                                case 2:
                                    Main.internalGame.player.playerLightSize = 350;
                                    break;
                            }
                        }
                    }
                    break;
                case "Ammunition":
                    if (ammunitionPoints < 2)
                    {
                        if (!pointSpent && !pointSpent)
                            Main.spriteBatch.Draw(Main.skillbar, new Vector2(70 + (ammunitionPoints + 1) * 50, 180), Color.White * (0.35f + ((float)Math.Sin(Main.timer / 10) / 16)));
                        if (click() && !pointSpent)
                        {
                            ammunitionPoints++;
                            pointSpent = true;
                            Sound.playSound(Main.bodyHitSfx, 20);
                            switch (ammunitionPoints)
                            {
                                default:
                                    break;
                                case 1:
                                    Main.internalGame.player.skills.Add("MMA");
                                    break;
                                case 2:
                                    Main.internalGame.player.skills.Add("ENA");
                                    break;
                            }
                        }
                    }
                    break;
                case "Vitality":
                    if (vitalityPoints < 2)
                    {
                        if (!pointSpent)
                            Main.spriteBatch.Draw(Main.skillbar, new Vector2(70 + (vitalityPoints + 1) * 50, 160), Color.White * (0.35f + ((float)Math.Sin(Main.timer / 10) / 16)));
                        if (click() && !pointSpent)
                        {
                            vitalityPoints++;
                            pointSpent = true;
                            Sound.playSound(Main.bodyHitSfx, 20);
                            switch (vitalityPoints)
                            {
                                default:
                                    break;
                                case 1:
                                    Main.internalGame.player.skills.Add("DSN");
                                    break;
                                case 2:
                                    // This matches the MHP card: both max and current health rise
                                    // by one.
                                    Main.internalGame.player.maxHealth++;
                                    Main.internalGame.player.health++;
                                    break;
                            }
                        }
                    }
                    break;
                case "Continue":
                    // A click counts here only once pointSpent is true, and assigning
                    // Main.gameState replaces this menu.
                    if (click() && pointSpent == true)
                        Main.gameState = new InternalLoadScreen();
                    break;
            }

            // The description is centred on x 200 by subtracting half its measured width; for
            // example, text 60 pixels wide starts at x 170.
            Main.spriteBatch.DrawString(Main.smallFont, selectedToDescription(), new Vector2(200 - Main.smallFont.MeasureString(selectedToDescription()).X / 2, 280), Color.GreenYellow);
            Main.spriteBatch.Draw(currentCursor, Main.worldMousePos, Color.White);
            Main.spriteBatch.End();
            base.secondaryDraw();
        }

        public void initialize()
        {
            // This only records the first call; it runs on every update and sets nothing else.
            if (initialized == false)
            {
                initialized = true;
            }

        }
        public bool click()
        {
            // Returns true only when Main.ms shows the left button pressed and Main.oms shows it
            // released. Each buying branch also requires pointSpent to be false.
            if (Main.ms.LeftButton.Equals(ButtonState.Pressed) && Main.oms.LeftButton.Equals(ButtonState.Released))
            {
                return true;

            }
            return false;
        }

        public string selectedToDescription()
        {
            // Each row returns the text for the level its next click would grant: 0 points
            // describes level 1 and 1 point describes level 2. At 2 points, or when no skill row
            // is hovered, it falls through to an empty string. Keep these texts in step with the
            // effects granted in secondaryDraw.
            if (highlighted.Equals("Vitality"))
            {
                switch (vitalityPoints)
                {
                    case 0:
                        return "20% Chance to Negate Damage";
                    case 1:
                        return "+1 Additional Health";
                }
            }

            if (highlighted.Equals("Ammunition"))
            {
                switch (ammunitionPoints)
                {
                    case 0:
                        return "Pickup More Ammo";
                    case 1:
                        return "10% Free Shots";
                }
            }

            if (highlighted.Equals("Vision"))
            {
                switch (visionPoints)
                {
                    case 0:
                        return "+2 Light Sources On Spawn";
                    case 1:
                        return "Improved Vision";
                }
            }

            if (highlighted.Equals("Mobility"))
            {
                switch (mobilityPoints)
                {
                    case 0:
                        return "Improved Dash";
                    case 1:
                        return "Faster Movement";
                }
            }

            if (highlighted.Equals("Damage"))
            {
                switch (damagePoints)
                {
                    case 0:
                        return "30% Toxic Projectiles";
                    case 1:
                        return "+1 Damage Increase";
                }
            }
            return "";
        }

    }
}
