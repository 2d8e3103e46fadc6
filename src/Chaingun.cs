/*
 * Models a spin-up machine gun: holding fire raises a spinup counter, and only once it reaches
 * fireStart does a ready shot spend pistol ammo and launch two bullets. update runs each frame: it
 * places the gun, sets the whirr pitch from spinup / fireStart, and lets spinup bleed off while
 * the left button is released. fire is called with the trigger held and, while fireTimer allows,
 * advances the counter by one. Because both methods share spinup, the wind-up sound and the firing
 * gate move together.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace Quararo
{
    public class Chaingun : Gun
    {
        /// <summary>
        /// Wind-up progress. fire raises it by one per ready call and clamps it to 0..fireStart;
        /// update lowers it.
        /// </summary>
        public int spinup;
        public float pitch;
        public int fireStart = 30;

        public Chaingun(Actor owner)
            : base(owner)
        {
            weaponTier = WeaponTier.Extraordinary;
            this.weaponType = WeaponType.machinegun;
            this.fireSpeed = 8;
            this.automatic = true;
            this.holdDistance = -1.0f;
            this.recoil = 0.5f;
            this.viewDistance = 8.0f;
            this.texture = Main.chaingun;
            this.STAT_FIRESPEED = 5;
            this.STAT_ACCURACY = 4;
            this.STAT_DAMAGE = 4;
            this.STAT_RANGE = 4;
            this.description = "Spin up";
            this.formalName = "Chaingun";
        }

        public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed) 
        {
            position = Info.PolarToVector2(holdDistance, aimAngle, 1, 0.3f) + ActorCenter;
            this.projectileSpeed = projectileSpeed;
            rotation = aimAngle;
            // With fireStart at 30, a spinup of 15 gives a pitch of 0.5, and the same ratio is
            // passed to the whirr sound.
            pitch = (float)spinup / fireStart;
            if (Main.timer % 3 == 0)
            {
                Sound.playSound(Main.whirrSfx, pitch, 2, (float)spinup/fireStart);
            }
            // Spin-down removes 3 on ticks divisible by fireSpeed (8), so a full 30 falls to 0
            // after ten such ticks.
            if (Main.ms.LeftButton.Equals(ButtonState.Released) && Main.timer % fireSpeed == 0 && spinup > 0)
            {
                spinup -= 3;
                Info.clamp(ref spinup, 0, 100);
            }
            
            pitch = (float)spinup / fireStart;
            
            
            base.update(ActorCenter, aimAngle, projectileSpeed);
        }
        public override void draw()
        {
            Main.spriteBatch.Draw(Main.chaingun, position + new Vector2(0,2), null, owner.color * owner.alpha, rotation, new Vector2(4, 3), 1.0f, owner.facing == -1 ? SpriteEffects.FlipVertically : SpriteEffects.None,layer-0.01f);
        }
        public override void fire(float inaccuracy)
        {
            if (fireTimer <= 0)
            {
                spinup ++;
                if (spinup < 0)
                {
                    spinup = 0;
                }
                if (spinup > fireStart)
                {
                    spinup = fireStart;
                }
                if (Main.timer % 3 == 0)
                {
                    Sound.playSound(Main.whirrSfx, pitch);
                }
                // fireTimer is reset only inside this block, so every call during spin-up counts:
                // 30 ready calls bring spinup from 0 to fireStart.
                if (spinup == fireStart)
                {
                    if (owner.AMMO_pistol > 0)
                    {
                        Sound.playSound(Main.pistolSfx, 1.0f, 20);
                        // Ammo is taken two at a time on 90% of shots, so a shot that lands in the
                        // other 10% costs nothing.
                        if (Info.percentChance(90))
                        {
                            owner.AMMO_pistol -= 2;
                        }
                        Main.internalGame.currentLevel.animinis.Add(new GunFlash(actorsCenter + new Vector2(0, 2) + Info.PolarToVector2(Main.chaingun.Width + holdDistance, rotation, 1, 1.0f)));
                        // The first bullet uses a cone of inaccuracy / 1.5, tighter than the
                        // second bullet's.
                        Main.internalGame.currentLevel.projectiles.Add(new Bullet(rotation + Info.randomCone(inaccuracy / 1.5f), position + Info.PolarToVector2(Main.chaingun.Width, rotation, 1, 1.0f), projectileSpeed + 0.9f, owner, 1.0f));
                        Main.internalGame.currentLevel.projectiles.Add(new Bullet(rotation + Info.randomCone(inaccuracy), position + Info.PolarToVector2(Main.chaingun.Width, rotation, 1, 1.0f), projectileSpeed + 0.9f, owner, 1.0f));
                        // The camera kicks 5 units along the aim, and the owner is pushed back by
                        // recoil.
                        Camera2D.cameraPos += new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * 5;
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
}
