/*
 * A gun that fires one bullet per trigger pull from the owner's pistol ammo. Each frame, update
 * anchors it to the actor's center and stores the aim angle as rotation, along with the caller's
 * projectile speed. draw and fire then read those stored values, so update should run before fire
 * in the same frame. fire is gated by fireTimer: with ammo it spends one round, adds a muzzle
 * flash and a Bullet, kicks the camera and pushes the owner back; without ammo it plays a dry
 * click and flags the level as out of ammo.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Quararo
{
    /// <summary>
    /// Automatic pistol-ammo gun: a bullet every 9 ticks, a little faster than the given projectile
    /// speed.
    /// </summary>
    public class AutoCannon : Gun
    {
        public AutoCannon(Actor owner) : base(owner)
        {
            weaponType = WeaponType.machinegun;
            weaponTier = WeaponTier.Standard;
            fireSpeed = 9;
            automatic = true;
            holdDistance = -1;
            recoil = 0.3f;
            viewDistance = 8;
            texture = Main.autocannon;
            STAT_FIRESPEED = 3;
            STAT_ACCURACY = 3;
            STAT_DAMAGE = 2;
            STAT_RANGE = 4;
            formalName = "Auto Cannon";
            description = "High Fire Rate";
        }

        public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
        {
            position = (Info.PolarToVector2(holdDistance, aimAngle, 1, 0.3f) + ActorCenter);
            this.projectileSpeed = projectileSpeed;
            rotation = aimAngle;
            // The base update is called last, after position, speed and rotation are already set.
            base.update(ActorCenter, aimAngle, projectileSpeed);
        }

        public override void draw()
        {
            // The sprite pivots at (7, 3) and is flipped vertically when the owner faces left, so
            // it does not draw upside down when aimed that way.
            Main.spriteBatch.Draw(Main.autocannon, position, null, owner.color * owner.alpha, rotation, new Vector2(7, 3), 1, owner.facing == -1 ? SpriteEffects.FlipVertically : SpriteEffects.None, layer - 0.01f);
        }

        public override void fire(float inaccuracy)
        {
            if (fireTimer <= 0)
            {
                // Only exactly zero counts as empty.
                if (owner.AMMO_pistol != 0)
                {
                    Sound.playSound(Main.pistolSfx, 15);
                    owner.AMMO_pistol--;
                    Main.internalGame.currentLevel.animinis.Add(new GunFlash(actorsCenter + Info.PolarToVector2(Main.autocannon.Width + holdDistance, rotation, 1, 1)));
                    // The speed is scaled by 1.095, so a passed speed of 10 becomes 10.95.
                    Main.internalGame.currentLevel.projectiles.Add(new Bullet(rotation + Info.randomCone(inaccuracy), position +
                    Info.PolarToVector2(Main.autocannon.Width, rotation, 1, 1), projectileSpeed*1.095f, owner, 1));
                    Camera2D.cameraPos += new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * 5;
                    // The owner is pushed 0.3 opposite the aim direction, while the camera moves 5
                    // along it.
                    owner.velocity -= new Vector2((float)Math.Cos(rotation) * recoil, (float)Math.Sin(rotation) * recoil);
                    base.fire(inaccuracy);
                }
                else
                {
                    Sound.playSound(Main.dryFireSfx, 15);
                    Main.internalGame.currentLevel.pointHolder.outOfAmmo = true;
                }
                // The timer resets on a dry fire too, so an empty gun clicks at most once per
                // fireSpeed ticks.
                fireTimer = fireSpeed;
            }
        }
    }
}
