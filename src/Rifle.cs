/*
 * update places the rifle at its owner's aim every tick. fire, once fireTimer has run out, spends
 * a rifle round, spawns a muzzle flash and a RifleBullet, then kicks the camera and pushes the
 * owner back.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Quararo
{
    /// <summary>
    /// Automatic rifle with a long cooldown that uses its owner's rifle ammo.
    /// </summary>
    public class Rifle : Gun
    {
        public Rifle(Actor owner) : base(owner)
        {
            weaponTier = WeaponTier.Standard;
            weaponType = WeaponType.rifle;
            // 190 ticks between shots. fire resets fireTimer to this even on an empty click, so a
            // dry fire also waits the full cooldown.
            fireSpeed = 190;
            automatic = true;
            // A negative hold distance puts the pivot slightly behind the actor's center along the
            // aim.
            holdDistance = -1f;
            recoil = 0.5f;
            viewDistance = 7f;
            formalName = "Rifle";
            texture = Main.rifle;
            description = "Slow Reload";
            STAT_FIRESPEED = 1;
            STAT_ACCURACY = 5;
            STAT_DAMAGE = 4;
            STAT_RANGE = 4;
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

            Main.spriteBatch.Draw(Main.rifle, position, null, owner.color * owner.alpha, rotation, new Vector2(7, 3), 1f, owner.facing == -1 ? SpriteEffects.FlipVertically : SpriteEffects.None, layer - 0.01f);
        }

        public override void fire(float inaccuracy)
        {
            if (fireTimer <= 0)
            {
                if (owner.AMMO_rifle != 0)
                {
                    Sound.playSound(Main.pistolSfx, 20);
                    owner.AMMO_rifle--;
                    Main.internalGame.currentLevel.animinis.Add(new GunFlash(actorsCenter + Info.PolarToVector2(Main.pistol.Width + holdDistance, rotation, 1, 1f)));

                    // Spread comes from the owner's inaccuracy divided by 1.5, not from the
                    // argument, so an owner inaccuracy of 0.3 gives a cone of 0.2. The argument
                    // only goes to base.fire.
                    Main.internalGame.currentLevel.projectiles.Add(new RifleBullet(rotation + Info.randomCone(owner.inaccuracy / 1.5f), position + Info.PolarToVector2(Main.pistol.Width, rotation, 1, 0.5f), projectileSpeed, owner, 1f));
                                        
                    // The camera moves 6 units along the aim, and the owner loses 0.5 of velocity
                    // along it.
                    Camera2D.cameraPos += new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * 6;
                    owner.velocity -= new Vector2((float)Math.Cos(rotation) * recoil, (float)Math.Sin(rotation) * recoil);
                    base.fire(inaccuracy);
                } else
                {
                    Sound.playSound(Main.dryFireSfx, 15);
                    Main.internalGame.currentLevel.pointHolder.outOfAmmo = true;
                }

                fireTimer = fireSpeed;
            }
        }
    }
}
