/*
 * An explosive weapon held and fired by its owner. update places it on the aim line from the
 * owner's centre and adds laser-sight projectiles, draw shows it rotated to the aim, and fire
 * spends explosive ammo to launch a Rocket with a flash, a camera kick and recoil. fire does
 * anything only when fireTimer is zero or below, and it resets the timer to fireSpeed after each
 * shot or dry fire.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo
{
    public class RocketLauncher : Gun
    {
        public RocketLauncher(Actor owner)
            : base(owner)
        {
            this.weaponType = WeaponType.explosive;
            this.weaponTier = WeaponTier.Extraordinary;
            fireSpeed = 70;
            automatic = true;
            holdDistance = -1;
            recoil = 0.6f;
            viewDistance = 8f;
            // The width of the autocannon texture sets the muzzle and flash distance used in fire.
            texture = Main.autocannon;
            STAT_FIRESPEED = 3;
            STAT_ACCURACY = 3;
            STAT_DAMAGE = 2;
            STAT_RANGE = 4;
            formalName = "Rocket Launcher";
            description = "Dangerous";
        }

        public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
        {
            position = Info.PolarToVector2(holdDistance, aimAngle, 1, 0.3f) + ActorCenter;
            this.projectileSpeed = projectileSpeed;
            rotation = aimAngle;
            
            // Every third timer tick a LaserSightHead is added along the owner's aim angle.
            if (Main.timer % 3 == 0)
            {
                Main.internalGame.currentLevel.projectiles.Add(new LaserSightHead(owner.aimAngle, position, 1f, owner, 0f, 0.5f));
            }
            
            base.update(ActorCenter, aimAngle, projectileSpeed);
        }
        public override void draw()
        {
            // The sprite is flipped vertically when the owner faces left so it is not upside down
            // after rotation. Origin (7, 3) is the pivot at the grip.
            Main.spriteBatch.Draw(Main.rocketLauncher, position, null, owner.color * owner.alpha, rotation, new Vector2(7, 3), 1, (owner.facing == -1) ? SpriteEffects.FlipVertically : SpriteEffects.None, layer - 0.01f);
        }

        public override void fire(float inaccuracy)
        {
            // While the cooldown is running, a fire attempt does nothing, not even the dry-fire
            // sound.
            if (fireTimer <= 0)
            {
               
                // The check is != 0 rather than > 0, so shots spend ammo down to zero.
                if (owner.AMMO_explosive != 0)
                {
                    Sound.playSound(Main.pistolSfx, -1f);
                    owner.AMMO_explosive--;
                    Main.internalGame.currentLevel.animinis.Add(new GunFlash(actorsCenter + Info.PolarToVector2(Main.autocannon.Width + holdDistance, rotation, 1, 1)));
                    // Spread is a third of the given inaccuracy.
                    Main.internalGame.currentLevel.projectiles.Add(new Rocket(rotation + Info.randomCone(inaccuracy / 3), position + Info.PolarToVector2(Main.autocannon.Width, rotation, 1, 1), 0.8f, owner, 1f));
                    // The camera is pushed 5 units along the shot direction.
                    Camera2D.cameraPos += new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * 5f;
                    // Recoil pushes the owner, opposite the shot.
                    owner.velocity -= new Vector2((float)Math.Cos(rotation) * recoil, (float)Math.Sin(rotation) * recoil);
                    base.fire(inaccuracy);
                }
                else
                {
                    Sound.playSound(Main.dryFireSfx, 15);
                    // A dry fire also sets outOfAmmo on the level's point holder. The cooldown
                    // below still applies, so dry clicks repeat at most once every 70 ticks.
                    Main.internalGame.currentLevel.pointHolder.outOfAmmo = true;
                }
                fireTimer = fireSpeed;
            }
        }
    }
}
