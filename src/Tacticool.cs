/*
 * A semi-automatic pistol that fires one explosive bullet per shot from the holder's pistol ammo.
 * update places the gun relative to the holder's center along the aim angle and stores the aim and
 * projectile speed. draw and fire both use that stored state. fireTimer gates firing and is reset
 * to fireSpeed after every attempt, including dry fires.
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
    public class Tacticool : Gun
    {
        public Tacticool(Actor owner)
            : base(owner)
        {
            weaponTier = WeaponTier.Standard;
            weaponType = WeaponType.pistol;
            fireSpeed = 10;
            automatic = false;
            holdDistance = -2;
            recoil = 0.2f;
            viewDistance = 9.5f;
            formalName = "Tactical M1P90XG11";
            texture = Main.pistol;
            description = "Explosive Bullets";
            STAT_FIRESPEED = 5;
            STAT_ACCURACY = 3;
            STAT_DAMAGE = 2;
            STAT_RANGE = 3;
        }

        /// <summary>
        /// Position, projectile speed and rotation are stored before base.update, so the base sees
        /// this frame's values.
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
            // When the owner faces -1, the sprite is flipped vertically and shifted 5 units up, so
            // the flipped gun lines up with the hand. It pivots at (11, 11) in its texture.
            Main.spriteBatch.Draw(Main.tacticool, position + (owner.facing == -1 ? new Vector2(0f,-5f) : Vector2.Zero), null, owner.color * owner.alpha, rotation, new Vector2(11, 11), 1, owner.facing == -1 ? SpriteEffects.FlipVertically : SpriteEffects.None, layer - 0.01f);
        }

        public override void fire(float inaccuracy)
        {
            if (fireTimer <= 0)
            {
                if (owner.AMMO_pistol != 0)
                {
                    Sound.playSound(Main.pistolSfx, 15);
                    owner.AMMO_pistol--;
                    // The flash is offset from actorsCenter by the pistol texture's width plus
                    // holdDistance.
                    Main.internalGame.currentLevel.animinis.Add(new GunFlash(actorsCenter + Info.PolarToVector2(Main.pistol.Width + holdDistance, rotation, 1, 1)));
                    // The random cone is divided by 1.3, so this gun spreads less than the raw
                    // inaccuracy. An inaccuracy cone of 0.13 becomes 0.1.
                    Main.internalGame.currentLevel.projectiles.Add(new ExplosiveBullet(rotation + Info.randomCone(inaccuracy)/1.3f, position +
                        Info.PolarToVector2(Main.pistol.Width, rotation, 1, 0.5f), projectileSpeed, owner, 1));
                    // The camera is kicked 5 units along the aim. The owner is pushed back by
                    // recoil (0.2).
                    Camera2D.cameraPos += new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * 5;
                    owner.velocity -= new Vector2((float)Math.Cos(rotation) * recoil, (float)Math.Sin(rotation) * recoil);
                    base.fire(inaccuracy);
                }
                else
                {
                    Sound.playSound(Main.dryFireSfx, 15);
                    Main.internalGame.currentLevel.pointHolder.outOfAmmo = true;
                }
                // The timer also resets after a dry fire, so empty clicks are rate-limited like
                // real shots.
                fireTimer = fireSpeed;
            }
        }
    }
}
