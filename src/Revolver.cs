/*
 * Defines a semi-automatic pistol that refunds every sixth shot. update places the gun along the
 * aim at holdDistance from the actor center, and stores the aim and projectile speed that fire
 * then uses for one bullet per ready call. A dry trigger plays a click and flags outOfAmmo.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using System;

namespace Quararo
{
    public class Revolver : Gun
    {
        /// <summary>
        /// Shots since the last refund; it is 0 to 5 between calls.
        /// </summary>
        public int shots;
        
        public Revolver(Actor owner):base(owner)

        {
            weaponTier = WeaponTier.Standard;
            this.weaponType = WeaponType.pistol;
            this.fireSpeed = 10;
            this.automatic = false;
            this.holdDistance = 5;
            this.recoil = 0.2f;
            this.viewDistance = 9.5f;
            this.formalName = "Revolver";
            this.description = "6th Shot Free";
            this.texture = Main.pistol;
            this.STAT_FIRESPEED = 5;
            this.STAT_ACCURACY = 3;
            this.STAT_DAMAGE = 2;
            this.STAT_RANGE = 3;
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
            Main.spriteBatch.Draw(Main.revolver, position, null, owner.color * owner.alpha, rotation, new Vector2(2, 3), 1.0f, owner.facing == -1 ? SpriteEffects.FlipVertically : SpriteEffects.None, layer - 0.01f);
        }
        public override void fire(float inaccuracy)
        {
            if (fireTimer <= 0)
            {
              
                
                    // Any nonzero count fires, so only exactly 0 ammo gives a dry fire.
                    if (owner.AMMO_pistol != 0)
                    {
                        shots++;
                        Sound.playSound(Main.pistol2, -0.5f);
                        owner.AMMO_pistol--;

                        // On the sixth shot the ammo just spent is given back and the count
                        // restarts, so six shots cost five ammo: with 6 ammo, shots 1 to 5 leave
                        // 1, and the sixth also leaves 1.
                        if (shots == 6)
                        {
                            shots = 0;
                            owner.AMMO_pistol++;
                            Main.internalGame.currentLevel.animinis.Add(new Riser(position, "Free Shot", 0.3f, Color.White));
                        }
                        Main.internalGame.currentLevel.animinis.Add(new GunFlash(actorsCenter + Info.PolarToVector2(Main.pistol.Width + holdDistance, rotation, 1, 1.0f)));
                        // The bullet leaves from the muzzle, one pistol sprite width past the held
                        // position, within a cone of inaccuracy.
                        Main.internalGame.currentLevel.projectiles.Add(new Bullet(rotation + Info.randomCone(inaccuracy), position + Info.PolarToVector2(Main.pistol.Width, rotation, 1, 0.5f), projectileSpeed, owner, 1.0f));
                        Camera2D.cameraPos += new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * 5;
                        owner.velocity -= new Vector2((float)Math.Cos(rotation) * recoil, (float)Math.Sin(rotation) * recoil);
                        base.fire(inaccuracy);
                    }
                    else
                    {
                        Sound.playSound(Main.dryFireSfx, -0.6f);
                        Main.internalGame.currentLevel.pointHolder.outOfAmmo = true;
                    }
                    // Set whether or not a shot went out, so a dry fire also waits fireSpeed
                    // before the next try.
                    fireTimer = fireSpeed;
                  
                
            }
        }
    }
}
