/*
 * A semi-automatic explosive gun: when its fire timer allows, it spends one explosive round from
 * its owner to launch a DynamiteProjectile along the aim angle, adds a muzzle flash, nudges the
 * camera and pushes the owner back. update places and rotates the weapon around the owner's center
 * each frame before running the base update. draw renders the sprite vertically flipped when the
 * owner faces left.
 */
using System;

namespace Quararo
{
    public class DynamiteRevolver : Gun
    {
        public DynamiteRevolver(Actor owner)
            : base(owner)
        {
            weaponTier = WeaponTier.Remarkable;
            weaponType = WeaponType.explosive;
            fireSpeed = 10;
            automatic = false;
            holdDistance = -1;
            recoil = 0.3f;
            viewDistance = 8;
            formalName = "Dynamite Revolver";
            description = "Dangerous";
            texture = Main.dynamiteRevolver;
            STAT_FIRESPEED = 4;
            STAT_ACCURACY = 5;
            STAT_DAMAGE = 5;
            STAT_RANGE = 2;

        }
        public override void update(Microsoft.Xna.Framework.Vector2 ActorCenter, float aimAngle, float projectileSpeed)
        {
            position = Info.PolarToVector2(holdDistance, aimAngle, 1, 0.3f) + ActorCenter;
            // Keeps the speed passed in, so fire launches its projectiles at projectileSpeed +
            // 0.5.
            this.projectileSpeed = projectileSpeed;
            rotation = aimAngle;
            base.update(ActorCenter, aimAngle, projectileSpeed);

        }
        public override void draw()
        {
            // The sprite rotates about origin (4,3) and is drawn 2 pixels left of the held
            // position, tinted and faded with its owner.
            Main.spriteBatch.Draw(Main.dynamiteRevolver, position - new Microsoft.Xna.Framework.Vector2(2, 0), null, owner.color * owner.alpha, rotation, new Microsoft.Xna.Framework.Vector2(4, 3), 1, owner.facing == -1 ? Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipVertically : Microsoft.Xna.Framework.Graphics.SpriteEffects.None, layer -0.01f);
        }
        public override void fire(float inaccuracy)
        {
            if (fireTimer <= 0)

            {
                // Any nonzero count fires; the owner's update keeps the pool within 0..500.
                if (owner.AMMO_explosive != 0)
                {
                    Sound.playSound(Main.pistolSfx, 15);
                    owner.AMMO_explosive--;
                    Main.internalGame.currentLevel.animinis.Add(new GunFlash(actorsCenter + Info.PolarToVector2(Main.autocannon.Width + holdDistance, rotation, 1, 1)));
                    // The random cone is halved, so shots spread half as widely as the raw
                    // inaccuracy. The muzzle offset is taken from the autocannon texture's width.
                    Main.internalGame.currentLevel.projectiles.Add(new DynamiteProjectile(rotation + Info.randomCone(inaccuracy) / 2, position + Info.PolarToVector2(Main.autocannon.Width, rotation, 1, 1), projectileSpeed + 0.5f, owner, 1, false));
                    // The camera kicks forward along the aim while the owner is pushed backward
                    // by recoil.
                    Camera2D.cameraPos += new Microsoft.Xna.Framework.Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * 5;
                    owner.velocity -= new Microsoft.Xna.Framework.Vector2((float)Math.Cos(rotation) * recoil, (float)Math.Sin(rotation) * recoil);
                    base.fire(inaccuracy);
                }
                else
                {
                    Sound.playSound(Main.dryFireSfx, 15);
                    Main.internalGame.currentLevel.pointHolder.outOfAmmo = true;
                }
                // The cooldown is reset on dry fire too, so empty clicks come no faster than live
                // shots, once per fireSpeed = 10 timer units.
                fireTimer = fireSpeed;
            }

        }
    }
}
