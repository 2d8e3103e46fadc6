/*
 * A gun that fires two SawBlade projectiles for each rifle round it uses. update keeps it one unit
 * behind ActorCenter along the aim (holdDistance -1) and records the aim and projectile speed.
 * draw renders the launcher rotated to the aim. fire acts only once fireTimer is zero or below,
 * and then resets it to fireSpeed whether or not any ammo was left.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace Quararo
{
    public class SawbladeLauncher : Gun
    {
        public SawbladeLauncher(Actor owner) : base(owner)
        {
            weaponTier = WeaponTier.Extraordinary;
            weaponType = WeaponType.rifle;
            fireSpeed = 100;
            automatic = true;
            holdDistance = -1;
            recoil = 0.5f;
            viewDistance = 4.5f;
            formalName = "Sawblade Launcher";
            texture = Main.sawbladeLauncher;
            description = "Massive Damage";

            STAT_FIRESPEED = 2;
            STAT_ACCURACY = 5;
            STAT_DAMAGE = 5;
            STAT_RANGE = 5;
        }

        public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
        {
            position = Info.PolarToVector2(holdDistance, aimAngle, 1, 0.5f) + ActorCenter;
            this.projectileSpeed = projectileSpeed;
            rotation = aimAngle;

            base.update(ActorCenter, aimAngle, projectileSpeed);
        }

        public override void draw()
        {
            // Rotates about (7, 3) in the texture and flips vertically when the owner's facing is
            // -1.
            Main.spriteBatch.Draw(Main.sawbladeLauncher, position, null, owner.color * owner.alpha, rotation, new Vector2(7, 3), 1, owner.facing == -1 ? SpriteEffects.FlipVertically : SpriteEffects.None, layer - 0.01f);
        }

        public override void fire(float inaccuracy)
        {
            if (fireTimer <= 0)
            {
                if (owner.AMMO_rifle > 0)
                {
                    Sound.playSound(Main.sawSfx, 0, 20, 0.4f);
                    owner.AMMO_rifle--;
                    // The muzzle flash sits one pistol-texture width plus holdDistance along the
                    // aim from actorsCenter.
                    Main.internalGame.currentLevel.animinis.Add(new GunFlash(actorsCenter + Info.PolarToVector2(Main.pistol.Width + holdDistance, rotation, 1f, 1f)));
                    // The first blade flies exactly along the aim. The second deviates by up to
                    // Info.randomCone(0.15707964f). Both start one pistol-texture width ahead and
                    // carry damage 1.
                    Main.internalGame.currentLevel.projectiles.Add(new SawBlade(rotation + Info.randomCone(0), position + Info.PolarToVector2(Main.pistol.Width, rotation, 1, 0.5f), projectileSpeed, owner, 1f));
                    Main.internalGame.currentLevel.projectiles.Add(new SawBlade(rotation + Info.randomCone(0.15707964f), position + Info.PolarToVector2(Main.pistol.Width, rotation, 1, 0.5f), projectileSpeed, owner, 1f));
                    // Kicks the camera 6 units along the shot and pushes the owner back by recoil
                    // 0.5.
                    Camera2D.cameraPos += new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * 6;

                    owner.velocity -= new Vector2((float)Math.Cos(rotation) * recoil, (float)Math.Sin(rotation) * recoil);
                    base.fire(inaccuracy);
                }

                else
                {
                    // With no rifle ammo it plays the dry-fire sound and sets the level's
                    // outOfAmmo flag. The cooldown below still applies, so the dry-fire click
                    // sounds at most once per fireSpeed countdown.
                    Sound.playSound(Main.dryFireSfx, 15);
                    Main.internalGame.currentLevel.pointHolder.outOfAmmo = true;
                }
                fireTimer = fireSpeed;
            }
        }
    }
}
