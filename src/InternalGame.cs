/*
 * The in-game state, which ties the player to the current level. update steers the camera toward a
 * point between the player and the mouse and advances the level as a cellar. draw renders the
 * level in world space through the camera transform. secondaryDraw then adds screen-space tints
 * and a HUD whose detail LeftControl cycles, and finishes with a second camera pass for level
 * texts. update reads player.currentWeapon for its view distance, so a weapon must be held.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Quararo
{
    public class InternalGame : GameState
    {

        /// <summary>
        /// IdleWeapon.getRandomWeapon opens rarer weapon tiers as this value rises.
        /// </summary>
        public int worldIndex = 1;
        public int levelIndex = 1;

        public bool paused = false;

        public Level currentLevel;
        public Player player;

        public DialogueBox activeDialogueBox;

        /// <summary>
        /// 0 shows no overlay, 1 only the crosshair, and 2 the crosshair with the full HUD; the
        /// game starts at full.
        /// </summary>
        public int guiMode = 2;

        public SkillPointMenu skillPointMenu;

        public InternalGame(Player player)
        {
            this.player = player;
            skillPointMenu = new SkillPointMenu();
        }

        public override void update()
        {

            // The camera leads toward the mouse by the mouse's offset from screen center divided
            // by the weapon's viewDistance: a mouse 160 pixels right of center with viewDistance 8
            // puts the target 20 pixels right of the player.
            Camera2D.returnCamera(player.ActorCenter + (new Vector2(Main.screenMousePos.X - Main.graphics.PreferredBackBufferWidth / 2, Main.screenMousePos.Y - Main.graphics.PreferredBackBufferHeight / 2) / player.currentWeapon.viewDistance));
            currentLevel.update(ref player, Level.LEVELTYPE.cellar);
            if (Info.gameVolume && Info.musicVolume)
            {
                Main.currentMusicSfxI.Play();
            }
        }
        public override void draw()
        {
            // BackToFront with the camera transform puts lower layer values on top.
            Main.spriteBatch.Begin(SpriteSortMode.BackToFront, null, SamplerState.PointClamp, null, null, null, Camera2D.GetTransformation(Camera2D.cameraPos, Camera2D.cameraZoom, Camera2D.cameraRotation));

            currentLevel.draw();

            

            

            Main.spriteBatch.End();

        }
        public void drawRetry()
        {
            
           
        }
        public override void secondaryDraw()
        {

            Main.spriteBatch.Begin(SpriteSortMode.Texture, null, SamplerState.PointClamp, null, null, null);
            // The cyan alpha is 0.65 × (1 − timeScale): none at normal speed, and 0.325 at half
            // speed.
            Main.spriteBatch.Draw(Main.timeRadial, new Rectangle(0, 0, Main.graphics.PreferredBackBufferWidth, Main.graphics.PreferredBackBufferHeight), Color.Cyan * 0.65f * -(Info.timeScale - 1));
            // The red pulse is 0.35 plus a sine swing of up to 0.1, scaled by bloodScreenFloat.
            Main.spriteBatch.Draw(Main.timeRadial, new Rectangle(0, 0, Main.graphics.PreferredBackBufferWidth, Main.graphics.PreferredBackBufferHeight), Color.Red * (0.35f + (float)Math.Sin(Main.timer / 10) / 10) * Main.internalGame.player.bloodScreenFloat);
            if (player.poisonStack > 0)
                Main.spriteBatch.Draw(Main.timeRadial, new Rectangle(0, 0, Main.graphics.PreferredBackBufferWidth, Main.graphics.PreferredBackBufferHeight), Color.Green * 0.65f);
            // Edge detection advances the mode once per press, wrapping from 2 back to 0.
            if (Main.ks.IsKeyDown(Keys.LeftControl) && Main.oks.IsKeyUp(Keys.LeftControl))
            {
                guiMode++;
                if (guiMode > 2)
                {
                    guiMode = 0;
                }
            }
            if (guiMode >= 1)
            {
                Main.spriteBatch.Draw(Main.crosshair1, Main.screenMousePos - new Vector2(Main.crosshair1.Width / 2, Main.crosshair1.Height / 2), Color.White);
                if (guiMode == 2)
                {
                    Main.spriteBatch.Draw(Main.hpAmmoIcons, Vector2.Zero, Color.White * 0.8f);
                    string hp = "" + player.health + "/" + player.maxHealth;
                    Main.spriteBatch.DrawString(Main.bigFont, hp, new Vector2(9 + Main.guiBox.Width / 2 - Main.bigFont.MeasureString(hp).X / 2, 19), Color.YellowGreen * 0.8f);

                    Main.spriteBatch.Draw(Main.guiBox, new Vector2(5, 5), Color.White * Info.guiHealthWhiteFade);
                    string ammoUI = "" + player.currentAmmoCount;
                   
                    Main.spriteBatch.DrawString(Main.bigFont, ammoUI, new Vector2(9 + Main.guiBox.Width / 2 - Main.bigFont.MeasureString(ammoUI).X / 2, 15 + Main.guiBox.Height + 6), Color.White);

                    for (int i = 0; i < player.lightsLeft; i++)
                    {
                        // Icons sit 10 pixels apart, starting at 59 − 5n, so three torches land at
                        // x 44, 54 and 64.
                        Main.spriteBatch.Draw(Main.torchIcon, new Vector2((59 - (player.lightsLeft * 5)) + i * 10, 110), Color.White);

                    }
                    string moneyUI = "" + (Info.totalMoney + player.lifeGold) + " Corks";
                    for (int i = 0; i < player.items.Count; i++)
                    {
                        Texture2D tex = ShopKeeper.stringToTexture(player.items[i]);
                        // Item icons are scaled 3x with 51-pixel spacing; the selected item draws
                        // at 0.8 opacity and the rest at 0.2.
                        Main.spriteBatch.Draw(tex, new Rectangle(130 + i * (17 * 3), 8, tex.Width * 3, tex.Height * 3), Color.White * (i == player.itemIndex ? 0.8f : 0.2f));

                    }
                    Main.spriteBatch.DrawString(Main.smallFont, moneyUI, new Vector2(50 - Main.smallFont.MeasureString(moneyUI).X / 2, 140 + 14), Color.White);
                }
            }
            Main.spriteBatch.End();

            // A second batch with the camera transform draws the level texts in world space, over
            // the screen-space overlays drawn before them.
            Main.spriteBatch.Begin(SpriteSortMode.BackToFront, null, SamplerState.PointClamp, null, null, null, Camera2D.GetTransformation(Camera2D.cameraPos, Camera2D.cameraZoom, Camera2D.cameraRotation));

            currentLevel.drawTexts();
            drawRetry();
            Main.spriteBatch.End();

            base.secondaryDraw();
        }
    }
}
