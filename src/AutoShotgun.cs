/*
 * An automatic shotgun that follows its holder's aim and fires a spread of shells. Each frame,
 * update places the gun relative to the holder's center along the aim angle and stores the aim and
 * projectile speed. draw renders the gun from those stored values. fire reads the same state: each
 * shot spends one shell and spawns four pellets. fireTimer gates firing and is reset to fireSpeed
 * after every attempt.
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
    public class AutoShotgun : Gun
    {
        public AutoShotgun(Actor owner)
            : base(owner)
        {
            weaponType = WeaponType.shotgun;
            weaponTier = WeaponTier.Unusual;
            fireSpeed = 20;
            automatic = true;
            holdDistance = -1;
            recoil = 0.5f;
            viewDistance = 9.5f;
            texture = Main.autoshotgun;
            formalName = "Auto Shotgun";
            description = "Quicker reload";
            STAT_FIRESPEED = 4;
            STAT_ACCURACY = 3;
            STAT_DAMAGE = 4;
            STAT_RANGE = 2;
        }

        /// <summary>
        /// Position, projectile speed and rotation are set before base.update runs, so the base
        /// class sees this frame's values.
        /// </summary>
        public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
        {
            position = (Info.PolarToVector2(holdDistance, aimAngle, 1, 0.5f) + ActorCenter);
            this.projectileSpeed = projectileSpeed;
            rotation = aimAngle;

            base.update(ActorCenter, aimAngle, projectileSpeed);
        }
        public override void draw()
        {
            // The sprite pivots at (7, 3) in the texture. It is flipped vertically while the owner
            // faces -1, so it is not drawn upside down when aiming left. Its depth is offset by
            // 0.01 from layer.
            Main.spriteBatch.Draw(Main.autoshotgun, position, null, owner.color * owner.alpha, rotation, new Vector2(7, 3), 1, owner.facing == -1 ? SpriteEffects.FlipVertically : SpriteEffects.None, layer - 0.01f);
        }

        public override void fire(float inaccuracy)
        {
            if (fireTimer <= 0)
            {
                if (owner.AMMO_shells != 0)
                {
                    Sound.playSound(Main.shotgunSfx, 0.4f);
                    owner.AMMO_shells--;
                    // The muzzle flash sits along the aim at the pistol texture's width plus
                    // holdDistance from actorsCenter.
                    Main.internalGame.currentLevel.animinis.Add(new GunFlash(actorsCenter + Info.PolarToVector2(Main.pistol.Width + holdDistance, rotation, 1, 1)));
                    // x runs 0 through 3 inclusive, so each shot spawns four pellets. Each
                    // pellet's spread cone is widened by 0.3 over the passed inaccuracy, and its
                    // speed is 0.2 above the stored projectileSpeed.
                    for (int x = 0; x <= 3; x++)
                    {
                        Main.internalGame.currentLevel.projectiles.Add(new Shell(rotation + Info.randomCone(inaccuracy + 0.3f), position +
                            Info.PolarToVector2(Main.pistol.Width, rotation, 1, 0.5f), projectileSpeed + 0.2f, owner, 1));
                    }
                    // The camera is kicked 8 units along the aim direction. The owner is pushed
                    // the opposite way by recoil (0.5).
                    Camera2D.cameraPos += new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * 8;
                    owner.velocity -= new Vector2((float)Math.Cos(rotation) * recoil, (float)Math.Sin(rotation) * recoil);
                    base.fire(inaccuracy);
                }
                else
                {
                    Sound.playSound(Main.dryFireSfx, 15);
                    Main.internalGame.currentLevel.pointHolder.outOfAmmo = true;
                }
                // The timer resets even on a dry fire, so empty trigger pulls are throttled to the
                // same rate as shots.
                fireTimer = fireSpeed;
            }
        }
    }
}
