/*
 * A single-shot pistol. The constructor sets its fixed stats, and update places it holdDistance
 * out along the aim angle from the actor's center. fire spends one pistol round to launch a Bullet
 * at twice the projectile speed with tightened spread, then nudges the camera and pushes the owner
 * back. With no ammo it dry-fires and sets the level's outOfAmmo flag. Either way it resets the
 * fire timer to fireSpeed.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    public class HandCannon : Gun
    {
        public HandCannon(Actor owner) : base(owner)
        {
            weaponTier = WeaponTier.Remarkable;
            weaponType = WeaponType.pistol;
            fireSpeed = 5;
            automatic = false;
            holdDistance = 5;
            recoil = .2f;
            viewDistance = 9.5f;
            formalName = "Marakov";
            description = "High Speed";

            texture = Main.handcannon;

            STAT_FIRESPEED = 4;
            STAT_ACCURACY = 5;
            STAT_DAMAGE = 2;
            STAT_RANGE = 4;
        }

        public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
        {
            // The gun's position is recomputed from the actor's center and aim every frame, before
            // the base update runs.
            position = Info.PolarToVector2(holdDistance, aimAngle, 1, .5f) + ActorCenter;

            this.projectileSpeed = projectileSpeed;

            rotation = aimAngle;

            base.update(ActorCenter, aimAngle, projectileSpeed);
        }

        public override void draw()
        {
            // When the owner faces left the sprite is flipped vertically, since rotating by the
            // aim angle alone would leave it upside down. The pivot is (2, 3), and the tint
            // follows the owner's color and alpha.
            Main.spriteBatch.Draw(Main.handcannon, position, null, owner.color * owner.alpha, rotation, new Vector2(2, 3),
                1f, owner.facing == -1 ? SpriteEffects.FlipVertically : SpriteEffects.None, layer - .01f);
        }

        public override void fire(float inaccuracy)
        {
            if (fireTimer <= 0)
            {
                // Any nonzero count allows a shot.
                if (owner.AMMO_pistol != 0)
                {
                    Sound.playSound(Main.pistol2, -.4f, 15);
                    owner.AMMO_pistol--;
                    // The flash is placed from actorsCenter along the aim, at the pistol texture's
                    // width plus holdDistance.
                    Main.internalGame.currentLevel.animinis.Add(new GunFlash(actorsCenter + Info.PolarToVector2((Main.pistol.Width + holdDistance), rotation, 1, 1)));



                    // Spread is the given inaccuracy divided by 1.5, so 0.3 becomes 0.2. The
                    // bullet has damage 1 and starts a pistol-width ahead of the gun.
                    Main.internalGame.currentLevel.projectiles.Add(new Bullet(rotation + Info.randomCone(inaccuracy / 1.5f),
                        position + Info.PolarToVector2(Main.pistol.Width, rotation, 1, .5f),
                        
                        projectileSpeed * 2, owner, 1));

                    // The camera is kicked 5 units along the aim, and the owner loses recoil (0.2)
                    // of velocity per unit direction.
                    Camera2D.cameraPos += new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * 5;
                    owner.velocity -= new Vector2((float)Math.Cos(rotation) * recoil, (float)Math.Sin(rotation) * recoil);

                    base.fire(inaccuracy);
                }
                else
                {
                    Sound.playSound(Main.dryFireSfx, 15);
                    Main.internalGame.currentLevel.pointHolder.outOfAmmo = true;
                }
                // The reset also follows a dry fire, so clicking on empty is rate-limited the same
                // way.
                fireTimer = fireSpeed;

            }
        }






    }


}
