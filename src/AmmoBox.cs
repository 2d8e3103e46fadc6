/*
 * Ammo pickup lying in a level. Each update sets its draw depth from its height. When the player's
 * center is within 20 pixels of the box's center, update tries to activate it. Activation consumes
 * the box only on frames where the global timer is a multiple of 5 and the selected weapon is not
 * melee. It then removes the box from the current level's object list and calls the parameterless
 * giveAmmo. Both static giveAmmo overloads use one formula that scales ammo with the world index,
 * doubling the per-world step for players with the MMA skill, then credit the matching ammo pool
 * and add floating text.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    public class AmmoBox : GameObject
    {
        public AmmoBox(Vector2 pos) : base(pos)
        {
        }

        public override void activate()
        {
            // Contact calls activate every frame, but the box is consumed only when Main.timer is
            // divisible by 5, so pickup happens within five frames of touching. A melee weapon in
            // the selected slot blocks pickup entirely.
            if (!(Main.internalGame.player.weapons[Main.internalGame.player.weaponIndex] is Melee)
                && Main.timer % 5 == 0)
            {
                Sound.playSound(Main.wallImpactSfx, 50);
                Main.internalGame.currentLevel.animinis.Add(new Cloud(position));
                // Removal happens before giveAmmo, and this call still runs giveAmmo and
                // base.activate after the box has left the list.
                Main.internalGame.currentLevel.gameObjects.Remove(this);
                giveAmmo();
            }
            base.activate();
        }

        public override void draw()
        {
            Main.spriteBatch.Draw(Main.ammoBox, position, null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, layer);
            base.draw();
        }

        public override void update()
        {
            // Depth falls as the box's bottom edge moves down the level. With a level 1600 pixels
            // tall and a bottom edge at 800, layer is 1 - 0.5 - 0.01 = 0.49. The extra 0.01
            // separates the box from anything else at the same height.
            layer = 1f - ((position.Y + Main.ammoBox.Height) / (Main.internalGame.currentLevel.tiles.GetLength(1) * Info.tileSize)) - 0.01f;

            if (Vector2.Distance(new Vector2(position.X + Main.ammoBox.Width / 2, position.Y + Main.ammoBox.Height / 2), Main.internalGame.player.ActorCenter) < 20)
                activate();

            base.update();
        }

        /// <summary>
        /// Credits ammo for an explicitly given weapon type instead of reading the player's
        /// weapons; otherwise it matches the parameterless overload.
        /// </summary>
        public static void giveAmmo(Weapon.WeaponType type)
        {
            // buff multiplies the per-world step. In world 2 with MMA, explosives are 4 + 1*2 = 6,
            // bullets 20 + 4 = 24, rifle rounds 5 + 4 = 9 and shells 8 + 4 = 12.
            int buff = Main.internalGame.player.skills.Contains("MMA") ? 2 : 1;
            int explosiveCount = 4 + (Main.internalGame.worldIndex - 1) * buff,
                bulletCount = 20 + Main.internalGame.worldIndex * buff,
                rifleCount = 5 + Main.internalGame.worldIndex * buff,
                shotgunCount = 8 + Main.internalGame.worldIndex * buff;

            // The reload sound plays even when the type falls through to default and no ammo is
            // given.
            Sound.playSound(Main.reloadSfx, 20);

            switch (type)
            {
                default:
                    break;

                case Weapon.WeaponType.explosive:
                    Main.internalGame.currentLevel.animinis.Add(new Riser(Main.internalGame.player.position, "+" + explosiveCount + " explosives!", 1, Color.White));
                    Main.internalGame.player.AMMO_explosive += explosiveCount;
                    break;

                // Machine guns and pistols share the AMMO_pistol pool, so both cases add
                // bulletCount to it.
                case Weapon.WeaponType.machinegun:
                    Main.internalGame.currentLevel.animinis.Add(new Riser(Main.internalGame.player.position, "+" + bulletCount + " bullets!", 1, Color.White));
                    Main.internalGame.player.AMMO_pistol += bulletCount;
                    break;

                case Weapon.WeaponType.pistol:
                    Main.internalGame.currentLevel.animinis.Add(new Riser(Main.internalGame.player.position, "+" + bulletCount + " bullets!", 1, Color.White));
                    Main.internalGame.player.AMMO_pistol += bulletCount;
                    break;

                case Weapon.WeaponType.rifle:
                    Main.internalGame.currentLevel.animinis.Add(new Riser(Main.internalGame.player.position, "+" + rifleCount + " rifle ammo!", 1, Color.White));
                    Main.internalGame.player.AMMO_rifle += rifleCount;
                    break;

                case Weapon.WeaponType.shotgun:
                    Main.internalGame.currentLevel.animinis.Add(new Riser(Main.internalGame.player.position, "+" + shotgunCount + " shells!", 1, Color.White));
                    Main.internalGame.player.AMMO_shells += shotgunCount;
                    break;
            }
        }

        public static void giveAmmo()
        {
            int buff = Main.internalGame.player.skills.Contains("MMA") ? 2 : 1;
            int explosiveCount = 4 + (Main.internalGame.worldIndex - 1) * buff,
                bulletCount = 20 + Main.internalGame.worldIndex * buff,
                rifleCount = 5 + Main.internalGame.worldIndex * buff,
                shotgunCount = 8 + Main.internalGame.worldIndex * buff;

            Sound.playSound(Main.reloadSfx, 20);

            // If the current weapon is melee and slot 1 holds a non-melee weapon, slot 1's type is
            // used, so the pickup refills that gun. Otherwise melee reaches default and only the
            // sound plays.
            Weapon.WeaponType type = Main.internalGame.player.currentWeapon.weaponType;
            if (type == Weapon.WeaponType.melee && Main.internalGame.player.weapons[1] != null && Main.internalGame.player.weapons[1].weaponType != Weapon.WeaponType.melee)
                type = Main.internalGame.player.weapons[1].weaponType;

            switch (type)
            {
                default:
                    break;

                case Weapon.WeaponType.explosive:                    
                    Main.internalGame.currentLevel.animinis.Add(new Riser(Main.internalGame.player.position, "+" + explosiveCount + " explosives!", 1, Color.White));
                    Main.internalGame.player.AMMO_explosive += explosiveCount;
                    break;

                case Weapon.WeaponType.machinegun:
                    Main.internalGame.currentLevel.animinis.Add(new Riser(Main.internalGame.player.position, "+" + bulletCount + " bullets!", 1, Color.White));
                    Main.internalGame.player.AMMO_pistol += bulletCount;
                    break;

                case Weapon.WeaponType.pistol:
                    Main.internalGame.currentLevel.animinis.Add(new Riser(Main.internalGame.player.position, "+" + bulletCount + " bullets!", 1, Color.White));
                    Main.internalGame.player.AMMO_pistol += bulletCount;
                    break;

                case Weapon.WeaponType.rifle:
                    Main.internalGame.currentLevel.animinis.Add(new Riser(Main.internalGame.player.position, "+" + rifleCount + " rifle ammo!", 1, Color.White));
                    Main.internalGame.player.AMMO_rifle += rifleCount;
                    break;

                case Weapon.WeaponType.shotgun:
                    Main.internalGame.currentLevel.animinis.Add(new Riser(Main.internalGame.player.position, "+" + shotgunCount + " shells!", 1, Color.White));
                    Main.internalGame.player.AMMO_shells += shotgunCount;
                    break;
            }            
        }
    }
}
