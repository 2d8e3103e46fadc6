/*
 * Defines a slow-firing shotgun that spends one shell per ready call and fires five Shell
 * projectiles in a spread. update places the gun and stores the aim and projectile speed for fire.
 * An empty trigger plays a click and flags outOfAmmo, and fireTimer is reset to fireSpeed either
 * way.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    public class Shotgun : Gun
    {
        public Shotgun(Actor owner)
            : base(owner)
        {
            this.weaponType = WeaponType.shotgun;
            // 100 is the cooldown written to fireTimer after each trigger pull.
            this.fireSpeed = 100;
            this.automatic = true;
            this.holdDistance = -1.0f;
            this.recoil = 0.5f;
            this.viewDistance = 9.5f;
            this.formalName = "Shotgun";
            this.texture = Main.shotgun;
            this.description = "Short Ranged";
            this.STAT_FIRESPEED = 2;
            this.STAT_ACCURACY = 2;
            this.STAT_DAMAGE = 5;
            this.STAT_RANGE = 2;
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
            // Flipped vertically when the owner faces left, so the sprite is not drawn upside down
            // when aimed that way.
            Main.spriteBatch.Draw(Main.shotgun, position, null, owner.color * owner.alpha, rotation, new Vector2(7, 3), 1.0f, owner.facing == -1 ? SpriteEffects.FlipVertically : SpriteEffects.None, layer - 0.01f);
            
            
        }
        public override void fire(float inaccuracy)
        {
            if (fireTimer <= 0)
            {
                // Only exactly zero shells gives a dry fire.
                if (owner.AMMO_shells != 0)
                {
                    Sound.playSound(Main.pistolSfx, -0.5f, 10);
                    owner.AMMO_shells -= 1;
                    Main.internalGame.currentLevel.animinis.Add(new GunFlash(actorsCenter + Info.PolarToVector2(Main.pistol.Width + holdDistance, rotation, 1, 1.0f)));
                    // i runs from 0 to 4, giving five pellets. Each adds 0.2 to the spread and 0.1
                    // to the speed, and leaves from one pistol sprite width past the held
                    // position.
                    for (int i = 0; i <= 4; i++)
                    {
                        Main.internalGame.currentLevel.projectiles.Add(new Shell(rotation + Info.randomCone(inaccuracy + 0.2f), position + Info.PolarToVector2(Main.pistol.Width, rotation, 1, 0.5f), projectileSpeed + 0.1f, owner, 1.0f));
                    }
                    // A camera kick of 6 units along the aim, with the owner pushed back by
                    // recoil.
                    Camera2D.cameraPos += new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * 6;
                    owner.velocity -= new Vector2((float)Math.Cos(rotation) * recoil, (float)Math.Sin(rotation) * recoil);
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
