/*
 * Defines an automatic gun that, once its cooldown allows, spends one of the owner's pistol rounds
 * to spawn a bullet and a muzzle flash, kick the camera and push the owner back. With no pistol
 * rounds it plays a dry-fire sound and sets the level's out-of-ammo flag instead. Each update
 * places the gun around the owner's center along the aim angle and stores the projectile speed, so
 * fire uses the rotation, position and speed from the latest update.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    public class AutoCannonMKII : Gun
    {
        public AutoCannonMKII(Actor owner) : base(owner)
        {
            weaponType = WeaponType.machinegun;
            weaponTier = WeaponTier.Standard;
            // fireSpeed is copied into fireTimer after every trigger pull that passes the timer
            // check, so it sets the gap in ticks between attempts.
            fireSpeed = 9;
            automatic = true;
            holdDistance = 0;
            recoil = 0.28f;
            viewDistance = 7.8f;
            texture = Main.autocannon;
            STAT_FIRESPEED = 3;
            STAT_ACCURACY = 3;
            STAT_DAMAGE = 2;
            STAT_RANGE = 4;
            description = "Upgraded Auto Cannon";
            formalName = "Auto Cannon MK II";
        }

        public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
        {

            position = Info.PolarToVector2(holdDistance, aimAngle, 1f, 0.3f) + ActorCenter;
            this.projectileSpeed = projectileSpeed;
            rotation = aimAngle;



            base.update(ActorCenter, aimAngle, projectileSpeed);
        }




        public override void draw()
        {
            // The sprite is flipped vertically when the owner faces -1 so the rotated barrel is
            // not drawn upside down, with (7, 3) as the pivot and a depth 0.01 below the gun's
            // layer.
            Main.spriteBatch.Draw(Main.autocannonmkII, position, null, owner.color * owner.alpha, rotation, new Vector2(7, 3), 1f, owner.facing == -1 ? SpriteEffects.FlipVertically : SpriteEffects.None, layer - 0.01f);
        }

        public override void fire(float inaccuracy)
        {
            if (fireTimer <= 0)
            {
                if (owner.AMMO_pistol != 0)
                {
                    Sound.playSound(Main.pistolSfx, 15);
                    owner.AMMO_pistol--;
                    Main.internalGame.currentLevel.animinis.Add(new GunFlash(actorsCenter + Info.PolarToVector2(Main.autocannon.Width + holdDistance, rotation, 1f, 1f)));
                    // The bullet starts one autocannon-texture width ahead of the gun along the
                    // aim, its angle is offset by randomCone(inaccuracy), and it flies at 1.095
                    // times the speed stored by update.
                    Main.internalGame.currentLevel.projectiles.Add(new Bullet(rotation + Info.randomCone(inaccuracy), position + Info.PolarToVector2(Main.autocannon.Width, rotation, 1f, 1f), projectileSpeed * 1.095f, owner, 1));
                    // The camera is nudged 5 units along the aim direction as screen kick.
                    Camera2D.cameraPos += new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * 5;
                    // Recoil pushes the owner backwards, opposite the aim.
                    owner.velocity -= new Vector2((float)Math.Cos(rotation) * recoil, (float)Math.Sin(rotation) * recoil);
                    base.fire(inaccuracy);
                }
                else
                {
                    Sound.playSound(Main.dryFireSfx, 15);
                    Main.internalGame.currentLevel.pointHolder.outOfAmmo = true;
                }


                // The cooldown resets on both the fired and the empty path, so an empty gun also
                // clicks at most once per fireSpeed cycle.
                fireTimer = fireSpeed;
            }




        }
    }
}
