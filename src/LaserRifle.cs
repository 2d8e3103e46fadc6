/*
 * Defines an automatic laser weapon that spends pistol ammo. update places and rotates the gun
 * from the owner's center and aim each tick. fire is gated by fireTimer and spawns a Laser, kicks
 * the camera and pushes the owner back. draw picks a texture by owner type.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    public class LaserRifle : Gun
    {
        public LaserRifle(Actor owner)
            : base(owner)
        {
            weaponTier = WeaponTier.Extraordinary;
            weaponType = WeaponType.machinegun;

            fireSpeed = 8;
            automatic = true;

            holdDistance = -1;

            recoil = 0.2f;

            viewDistance = 8;

            formalName = "Laser Rifle";
            texture = Main.laserRifle;
            description = "Dangerous";

            STAT_FIRESPEED = 4;
            STAT_ACCURACY = 5;
            STAT_DAMAGE = 3;
            STAT_RANGE = 5;
        }

        public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
        {
            position = Info.PolarToVector2(holdDistance, aimAngle, 1, 0.3f) + ActorCenter;
            // Lasers fly 2 faster than the speed the owner passes in.
            this.projectileSpeed = projectileSpeed + 2;

            rotation = aimAngle;

            base.update(ActorCenter, aimAngle, projectileSpeed);
        }

        public override void draw()
        {
            // Enemy owners show the beam cannon texture. Flipping vertically when facing -1 keeps
            // the rotated sprite upright.
            Main.spriteBatch.Draw((owner is Enemy) ? Main.beamCannon : Main.laserRifle, position, null, owner.color * owner.alpha,
                rotation, new Vector2(4, 3), 1f, (owner.facing == -1) ?
                SpriteEffects.FlipVertically : SpriteEffects.None,
                layer - 0.01f);
        }

        public override void fire(float inaccuracy)
        {
            if (fireTimer <= 0)
            {
                if (owner.AMMO_pistol != 0)
                {
                    Sound.playSound(Main.laserSfx, 20f, 10, 0.4f);
                    owner.AMMO_pistol--;
                    Main.internalGame.currentLevel.animinis.Add(new GunFlash(actorsCenter +
                        Info.PolarToVector2(Main.autocannon.Width + holdDistance, rotation, 1, 1)));
                    // The cone argument is inaccuracy / 8, so 0.2 becomes 0.025. The muzzle offset
                    // uses the autocannon texture width.
                    Main.internalGame.currentLevel.projectiles.Add(new Laser(rotation + Info.randomCone(inaccuracy / 8), position +
                        Info.PolarToVector2(Main.autocannon.Width, rotation, 1, 1),
                        projectileSpeed, owner, 1f));
                    Camera2D.cameraPos += new Vector2((float)Math.Cos(rotation),
                        (float)Math.Sin(rotation)) * 5;
                    // Recoil pushes the owner, opposite the aim.
                    owner.velocity -= new Vector2((float)Math.Cos(rotation) * recoil, (float)Math.Sin(rotation) * recoil);
                    base.fire(inaccuracy);
                }
                else
                {
                    Sound.playSound(Main.dryFireSfx, 15);
                    Main.internalGame.currentLevel.pointHolder.outOfAmmo = true;
                }

                // The cooldown is set on dry fire too, so empty clicks repeat no faster than every
                // 8 ticks.
                fireTimer = fireSpeed;
            }
        }
    }
}
