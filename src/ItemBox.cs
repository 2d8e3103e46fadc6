/*
 * Lootable chest. The main constructor rolls its contents as weapon, gold or empty, and can
 * upgrade it to a special chest with a chance that grows with the world index. The second
 * constructor always makes a wine chest. Each update checks whether the player's bottom center is
 * within 20 pixels of the chest, opens it on the E key, and draws a prompt while it is closed.
 * Opening runs once and adds the rolled reward to the current level's lists.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo
{
    public class ItemBox : GameObject
    {
        public string type = "empty";
        public bool special;

        public bool open;
        public Vector2 center;
        public Texture2D textureClosed, textureOpen;

        /// <summary>
        /// This field is static, so one value is shared by every chest. Opening any chest sets it
        /// to 5, and each chest's update lowers it by one.
        /// </summary>
        public static int pickupWait;

        public ItemBox(Vector2 pos)
            : base(pos)
        {
            if (Info.between(Main.r.Next(100), 0, 80))
                type = "weapon";
            else if (Info.percentChance(70))
                type = "gold";
            else
                type = "empty";

            textureClosed = Main.chestClosed;
            textureOpen = Main.chestOpen;

            // The special chance is worldIndex * 5 percent, for example 15 percent in world 3. A
            // special chest never stays empty, because empty is turned into gold.
            if (Info.percentChance(Main.internalGame.worldIndex * 5))
            {
                textureClosed = Main.chestSpecialClosed;
                textureOpen = Main.chestSpecialOpen;
                special = true;
                if (type.Equals("empty"))
                    type = "gold";
            }
            // center comes from the closed chest texture's size. It is the point used for the
            // player distance check and for spawning corks.
            center = position + new Vector2(Main.chestClosed.Width / 2, Main.chestClosed.Height / 2);
        }

        public ItemBox(Vector2 pos, bool wine)
            : base(pos)
        {
            type = "wine";
            textureClosed = Main.wineChestClosed;
            textureOpen = Main.wineChestOpen;
            center = position + new Vector2(Main.chestClosed.Width / 2, Main.chestClosed.Height / 2);
        }

        public override void activate()
        {
            // The open flag makes activation one-shot; holding E on later frames only reaches
            // base.activate.
            if (!open)
            {
                pickupWait = 5;
                Main.internalGame.currentLevel.pointHolder.curious++;
                // WEAPON
                if (type.Equals("weapon"))
                {
                    
                    // Special chests pass worldIndex + 1 to getRandomWeapon; ordinary chests pass
                    // 0.
                    IdleWeapon weapon = new IdleWeapon(IdleWeapon.getRandomWeapon(special ? Main.internalGame.worldIndex + 1 : 0), position + new Vector2(0, 10));
                    weapon.life = 150;
                    Main.internalGame.currentLevel.gameObjects.Add(weapon);
                    Main.internalGame.currentLevel.animinis.Add(new Riser(position, "Weapon", 0.6f, Color.White));
                }

                // GOLD
                if (type.Equals("gold"))
                {
                    int i = 0;

                    // Cork count is 10 + worldIndex * 3, with the second term doubled for special
                    // chests. World 2 gives 16 ordinary or 22 special.
                    while (i < 10 + Main.internalGame.worldIndex * 3 * (special ? 2 : 1))
                    {
                        Main.internalGame.currentLevel.gameObjects.Add(new Cork(center));
                        i++;
                    }
                    Main.internalGame.currentLevel.animinis.Add(new Riser(position, "Corks", 0.6f, Color.White));
                }

                //EMPTY
                if (type.Equals("empty"))
                {
                    Main.internalGame.currentLevel.pointHolder.dissapointment = true;
                    Main.internalGame.currentLevel.animinis.Add(new Riser(position, Main.skullIcon, 0.9f));
                    Main.internalGame.currentLevel.animinis.Add(new Riser(position, "Empty", 0.6f, Color.White));
                }

                //WINE
                if (type.Equals("wine"))
                {
                    Main.internalGame.currentLevel.animinis.Add(new Riser(position, "Vintage Wine", 0.6f, Color.YellowGreen));
                    Main.internalGame.currentLevel.gameObjects.Add(new WineBottle(position + new Vector2(6, 15)));
                }

                Sound.playSound(Main.reloadSfx, 0.7f);
                Sound.playSound(Main.wallImpactSfx, 0);
                open = true;
            }

            base.activate();
        }

        public override void draw()
        {
            Main.spriteBatch.Draw(open ? textureOpen : textureClosed, position, null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, layer);
            // A black copy at 20 percent opacity, shifted one pixel right at the same layer, is
            // drawn on top of the chest.
            Main.spriteBatch.Draw(open ? textureOpen : textureClosed, position + new Vector2(1, 0), null, Color.Black * 0.2f, 0, Vector2.Zero, 1, SpriteEffects.None, layer);
            base.draw();
        }

        public override void update()
        {
            pickupWait--;
            layer = 1f - ((position.Y + Main.chestClosed.Height) / (Main.internalGame.currentLevel.tiles.GetLength(1) * Info.tileSize)) - 0.01f;

            if (Vector2.Distance(Main.internalGame.player.ActorCenterBottom, center) < 20)
            {
                if (Main.ks.IsKeyDown(Keys.E))
                    activate();

                // The prompt is drawn from update, so update must be called while the sprite batch
                // is open, as Level.drawLevel does through updateGameObjects.
                if (!open)
                    Main.spriteBatch.DrawString(Main.smallFont, "E to loot", position - new Vector2(22, 10), Color.GreenYellow * 0.9f);
            }

            base.update();
        }

    }
}
