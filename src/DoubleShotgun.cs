/*
 * A shotgun that spends two shells per shot and sprays seven Shell projectiles, each offset from
 * the aim by a random cone 0.3 wider than the inaccuracy passed in. Each update places the gun
 * relative to the actor's centre along the aim angle and stores the aim and projectile speed that
 * fire reads. Update must therefore run before fire for a shot to follow the current aim. A shot
 * also adds a muzzle flash, kicks the camera along the aim and pushes the owner back.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    /// <summary>
    /// DoubleShotgun is effectively a spread of two shotgun shells per shot with an incredible inaccuracy and low range.
    /// </summary>
    public class DoubleShotgun : Gun
    {
        public DoubleShotgun(Actor owner)
            : base(owner)
        {
            this.weaponTier = WeaponTier.Extraordinary;
            this.weaponType = WeaponType.shotgun;
            this.fireSpeed = 65;
            this.automatic = true;
            this.holdDistance = -1;
            recoil = 0.5f;
            this.viewDistance = 9.5f;
            texture = Main.doubleShotgun;
            description = "Massive Short Range";
            this.formalName = "Double Decker Blast Cannon";

            STAT_FIRESPEED = 3;
            STAT_ACCURACY = 3;
            STAT_DAMAGE = 5;
            STAT_RANGE = 2;
        }

        public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
        {

            position = Info.PolarToVector2(holdDistance, aimAngle, 1, 0.5f) + ActorCenter;

            this.projectileSpeed = projectileSpeed;
            this.rotation = aimAngle;

            base.update(ActorCenter, aimAngle, projectileSpeed);
        }

        public override void draw()
        {
            Main.spriteBatch.Draw(Main.doubleShotgun, this.position, null, owner.color * owner.alpha, rotation, new Vector2(7, 3), 1f, owner.facing == -1 ? SpriteEffects.FlipVertically : SpriteEffects.None, owner.layer - 0.01f);
        }

        public override void fire(float inaccuracy)
        {
            // fireTimer is reset to fireSpeed (65) after any attempt made while it has run out,
            // including a dry fire. An empty click therefore also starts the full cooldown.
            if (fireTimer <= 0)
            {
                // Both shells are needed: with only one shell left, the gun dry-fires and keeps
                // that shell.
                if (owner.AMMO_shells >= 2)
                {
                    Main.shotgunSfx.Play();
                    owner.AMMO_shells -= 2;

                    // The flash and the shells are placed using the pistol sprite's width, not
                    // this gun's texture.
                    Main.internalGame.currentLevel.animinis.Add(new GunFlash(this.actorsCenter + Info.PolarToVector2(Main.pistol.Width + holdDistance, rotation, 1, 1)));

                    // i runs from 0 to 6 inclusive, so each shot spawns seven shells, each with
                    // its own random offset from rotation and at 1.1 times the stored projectile
                    // speed.
                    for (int i = 0; i <= 6; i++)
                    {
                        Main.internalGame.currentLevel.projectiles.Add(new Shell(rotation + Info.randomCone(inaccuracy + 0.3f), position + Info.PolarToVector2(Main.pistol.Width, rotation, 1, 0.5f), projectileSpeed * 1.1f, owner, 1));
                    }

                    // This kicks the camera 100 units along the unit aim direction.
                    Camera2D.cameraPos += new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * 100;

                    // Recoil pushes the owner opposite the aim, with the vertical part doubled.
                    // With recoil 0.5 and an aim straight along an axis, that is 0.5 horizontally
                    // or 1.0 vertically.
                    owner.velocity -= new Vector2((float)Math.Cos(rotation) * recoil, (float)Math.Sin(rotation) * (recoil * 2));


                    base.fire(inaccuracy);
                }
                else
                {
                    Sound.playSound(Main.dryFireSfx, 15);
                    Main.internalGame.currentLevel.pointHolder.outOfAmmo = true;
                }
                fireTimer = fireSpeed;
            }
        }
    }
}
