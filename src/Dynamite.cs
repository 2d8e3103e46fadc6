/*
 * Holds and throws dynamite: the constructor fixes its stats, update places the stick holdDistance
 * along the aim and lowers fireTimer by one per call, draw shows the held stick, and fire spends
 * one explosive round to launch a DynamiteProjectile and restarts fireTimer at fireSpeed.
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
    public class Dynamite : Gun
    {
        public Dynamite(Actor owner)
            : base(owner)
        {
            weaponTier = WeaponTier.Standard;
            weaponType = WeaponType.explosive;
            fireSpeed = 100;
            automatic = true;
            holdDistance = 5;
            recoil = 0.1f;
            viewDistance = 9.5f;
            texture = Main.dynamite;
            formalName = "Dynamite";
            description = "Dangerous";

            STAT_FIRESPEED = 2;
            STAT_ACCURACY = 5;
            STAT_DAMAGE = 5;
            STAT_RANGE = 2;
        }

        public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
        {
            position = Info.PolarToVector2(holdDistance, aimAngle, 1, 0.5f) + ActorCenter;
            this.projectileSpeed = projectileSpeed;
            rotation = aimAngle;
            fireTimer--;
            base.update(ActorCenter, aimAngle, projectileSpeed);
        }

        public override void draw()
        {
            // The held stick is hidden when no explosive ammo is left and while fireTimer is still
            // zero or more, so after a throw it reappears only once the countdown has gone
            // negative.
            if (owner.AMMO_explosive != 0 && fireTimer < 0)
            {
                // When the owner's facing is -1 the sprite is flipped vertically and drawn 5
                // pixels higher.
                Main.spriteBatch.Draw(Main.dynamite, position + (owner.facing == -1 ? new Vector2(0,-5) : Vector2.Zero), null, owner.color * owner.alpha, rotation, new Vector2(2, 8), 1, owner.facing == -1 ? SpriteEffects.FlipVertically : SpriteEffects.None, layer - 0.01f);
            }
        }

        public override void fire(float inaccuracy)
        {
            if (fireTimer <= 0)
            {
                // Without explosive ammo nothing is thrown and fireTimer keeps its value; only the
                // level's outOfAmmo flag is set.
                if (owner.AMMO_explosive != 0)
                {
                    owner.AMMO_explosive--;
                    // The spread uses a third of the given inaccuracy, and the throw starts one
                    // pistol-texture width ahead along the aim.
                    Main.internalGame.currentLevel.projectiles.Add(new DynamiteProjectile(rotation + Info.randomCone(inaccuracy / 3), position + Info.PolarToVector2(Main.pistol.Width, rotation, 1, 0.5f), projectileSpeed, owner, 3f, false));
                    fireTimer = fireSpeed;
                    Camera2D.cameraPos += new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * 5;

                    owner.velocity -= new Vector2((float)Math.Cos(rotation) * recoil, (float)Math.Sin(rotation) * recoil);
                    base.fire(inaccuracy);
                }

                else { Main.internalGame.currentLevel.pointHolder.outOfAmmo = true; }
            }
        }
    }
}
