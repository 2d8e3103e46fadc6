/*
 * Defines a rifle that fires one RifleBullet per shot from rifle ammo, with a 100-tick cooldown.
 * update positions and rotates it from the owner's center and aim. draw renders it in the owner's
 * color and alpha. fire handles ammo, muzzle flash, camera kick and recoil.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    public class QuickActionRifle : Gun
    {
        public QuickActionRifle(Actor owner)
            : base(owner)
        {
            weaponTier = WeaponTier.Unusual;
            weaponType = WeaponType.rifle;

            fireSpeed = 100;
            automatic = true;

            holdDistance = -1;

            recoil = 0.5f;

            viewDistance = 7;

            formalName = "Quick Action Rifle";
            texture = Main.quickActionRifle;
            description = "Medium Reload Rifle";

            STAT_FIRESPEED = 2;
            STAT_ACCURACY = 5;
            STAT_DAMAGE = 5;
            STAT_RANGE = 5;
        }

        public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
        {
            position = Info.PolarToVector2(holdDistance, aimAngle, 1, 0.5f) + ActorCenter;
            // Unlike the laser rifle, the passed speed is used unchanged.
            this.projectileSpeed = projectileSpeed;

            rotation = aimAngle;

            base.update(ActorCenter, aimAngle, projectileSpeed);
        }

        public override void draw()
        {
            Main.spriteBatch.Draw(Main.quickActionRifle, position, null, owner.color * owner.alpha,
                rotation, new Vector2(7, 3), 1f, (owner.facing == -1) ?
                SpriteEffects.FlipVertically : SpriteEffects.None,
                layer - 0.01f);
        }

        public override void fire(float inaccuracy)
        {
            if (fireTimer <= 0)
            {
                if (owner.AMMO_rifle != 0)
                {
                    Sound.playSound(Main.pistolSfx, 20);
                    owner.AMMO_rifle--;
                    Main.internalGame.currentLevel.animinis.Add(new GunFlash(actorsCenter +
                        Info.PolarToVector2(Main.pistol.Width + holdDistance, rotation, 1, 1)));
                    // Info.randomCone gets 0 rather than inaccuracy, so the inaccuracy passed in
                    // does not widen this cone. The muzzle offset borrows the pistol texture
                    // width.
                    Main.internalGame.currentLevel.projectiles.Add(new RifleBullet(rotation + Info.randomCone(0), position +
                        Info.PolarToVector2(Main.pistol.Width, rotation, 1, 0.5f), projectileSpeed, owner, 1.0f));
                    // The camera shifts 6 units along the aim.
                    Camera2D.cameraPos += new Vector2((float)Math.Cos(rotation),
                        (float)Math.Sin(rotation)) * 6;
                    // Recoil pushes the owner opposite the aim. For example, at angle 0 velocity.X
                    // drops by 0.5.
                    owner.velocity -= new Vector2((float)Math.Cos(rotation) * recoil, (float)Math.Sin(rotation) * recoil);
                    base.fire(inaccuracy);
                }
                else
                {
                    Sound.playSound(Main.dryFireSfx, 15);
                    Main.internalGame.currentLevel.pointHolder.outOfAmmo = true;
                }

                // Dry fire also restarts the 100-tick cooldown, so empty clicks are spaced the
                // same as shots.
                fireTimer = fireSpeed;
            }
        }
    }
}
