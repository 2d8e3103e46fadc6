/*
 * An automatic gun that spends pistol ammo. update keeps it at the owner's center, offset by
 * holdDistance along the aim, and passes on to Gun.update, which runs the fire timer down. fire
 * shoots once that timer reaches zero, then kicks the camera and the owner.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Quararo
{
    public class Thompson:Gun
    {
        public Thompson(Actor owner)
            : base(owner)
        {
            weaponType = WeaponType.machinegun;
            weaponTier = WeaponTier.Unusual;
            // This is the number of ticks between shots; Gun.update cuts it once to 7 for a Ranger
            // owner (9 × 0.85 = 7.65, truncated).
            fireSpeed = 9;
            automatic = true;
            holdDistance = -3;
            recoil = 0.3f;
            viewDistance = 8;
            texture = Main.thompson;

            STAT_FIRESPEED = 4;
            STAT_ACCURACY = 4;
            STAT_DAMAGE = 3;
            STAT_RANGE = 4;

            description = "Improved accuracy";
            formalName = "Thompson";
        }
        public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
        {
            position = Info.PolarToVector2(holdDistance, aimAngle, 1, 0.3f) + ActorCenter;
            this.projectileSpeed = projectileSpeed;
            rotation = aimAngle;
            base.update(ActorCenter, aimAngle,projectileSpeed);
        }
        public override void draw()
        {
            // Drawn at layer − 0.01, the gun sorts in front of its owner, whose layer Gun.update
            // copies.
            Main.spriteBatch.Draw(Main.thompson, position, null, owner.color * owner.alpha, rotation, new Vector2(4,3), 1, owner.facing == -1 ? SpriteEffects.FlipHorizontally : SpriteEffects.None, layer - 0.01f);
           
        }
        public override void fire(float inaccuracy)
        {
            if (fireTimer <= 0)
            {
                if (owner.AMMO_pistol != 0)
                {
                    Sound.playSound(Main.pistolSfx, 0.4f, 15);
                    owner.AMMO_pistol--;
                    Main.internalGame.currentLevel.animinis.Add(new GunFlash(actorsCenter + Info.PolarToVector2(Main.thompson.Width + holdDistance, rotation, 1, 1)));

                    // Dividing inaccuracy by 1.5 narrows the cone to two thirds, and the speed is
                    // raised by 30%.
                    Main.internalGame.currentLevel.projectiles.Add(new Bullet(rotation + Info.randomCone(inaccuracy / 1.5f), position + Info.PolarToVector2(Main.thompson.Width, rotation, 1, 1), projectileSpeed * 1.3f, owner ,1));
                    Camera2D.cameraPos += new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * 5;
                    owner.velocity -= new Vector2((float)Math.Cos(rotation) * recoil, (float)Math.Sin(rotation) * recoil);
                    // Gun.fire runs only for a shot that used ammo, so the ENA refund chance never
                    // applies to a dry fire.
                    base.fire(inaccuracy);
                }
                else
                {
                    Sound.playSound(Main.dryFireSfx, 15);
                    Main.internalGame.currentLevel.pointHolder.outOfAmmo = true;
                }
                // The timer resets on both branches, so an empty gun clicks at the same rate it
                // would fire.
                fireTimer = fireSpeed;

             
            }
        }
    }
}
