/*
 * Defines an automatic flamethrower gun that adds a flame projectile on each trigger pull its
 * one-tick cooldown allows. It uses up a pistol round only when percentChance(15) passes. update
 * positions it around the owner's center along the aim angle and stores the projectile speed that
 * fire then uses. With no pistol rounds, fire plays a sound and sets the level's out-of-ammo flag
 * instead.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    public class Flamethrower : Gun
    {
        bool init = false;
        /// <summary>
        /// This damage value is passed to every flame projectile.
        /// </summary>
        int damageOverride = 1;
        public Flamethrower(Actor owner) : base(owner)
        {
            weaponType = WeaponType.machinegun;
            weaponTier = WeaponTier.Remarkable;
            fireSpeed = 1;
            automatic = true;
            // A negative hold distance places the gun slightly behind the owner's center along the
            // aim direction.
            holdDistance = -1;
            recoil = 0;
            viewDistance = 8f;
            texture = Main.autocannon;
            STAT_FIRESPEED = 3;
            STAT_ACCURACY = 3;
            STAT_DAMAGE = 2;
            STAT_RANGE = 4;
            formalName = "Flamethrower";
            description = "Low Damage Ratio";
        }

        public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
        {
            if (!init)
            {
                init = true;

            }

            position = Info.PolarToVector2(holdDistance, aimAngle, 1f, 0.3f) + ActorCenter;
            this.projectileSpeed = projectileSpeed;
            rotation = aimAngle;



            base.update(ActorCenter, aimAngle, projectileSpeed);
        }




        public override void draw()
        {
            Main.spriteBatch.Draw(Main.flamethrower, position + new Vector2(0f, 1.5f), null, owner.color * owner.alpha, rotation, new Vector2(7, 3), 1f, owner.facing == -1 ? SpriteEffects.FlipVertically : SpriteEffects.None, layer - 0.01f);
        }

        public override void fire(float inaccuracy)
        {
            if (fireTimer <= 0)
            {
                if (owner.AMMO_pistol != 0)
                {
                    Sound.playSound(Main.fireLitSfx, 50);
                    // An empty pool still blocks firing, because the check above requires a
                    // nonzero count even though each shot only sometimes uses a round.
                    if (Info.percentChance(15))
                    {
                        owner.AMMO_pistol--;
                    }



                    // The flame spawns one autocannon-texture width ahead of the gun, inside a
                    // randomCone(inaccuracy) spread, at 1.095 times the stored speed.
                    Main.internalGame.currentLevel.projectiles.Add(new FlamethrowerFlameProjectile(rotation + Info.randomCone(inaccuracy), position + Info.PolarToVector2(Main.autocannon.Width, rotation, 1f, 1f), projectileSpeed * 1.095f, owner,damageOverride));
                    // With recoil set to 0 in the constructor, this subtracts a zero vector.
                    owner.velocity -= new Vector2((float)Math.Cos(rotation) * recoil, (float)Math.Sin(rotation) * recoil);
                    base.fire(inaccuracy);
                }
                else
                {
                    Sound.playSound(Main.fartSfx, 15);
                    Main.internalGame.currentLevel.pointHolder.outOfAmmo = true;
                }


                // The timer resets after both outcomes, so dry-fire sounds are paced by the same
                // one-tick cooldown.
                fireTimer = fireSpeed;
            }




        }
    }
}
