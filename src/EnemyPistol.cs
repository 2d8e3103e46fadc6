/*
 * An enemy's pistol: each update places it at the actor's center, offset along the aim angle, and
 * passes on to Gun.update, which runs the fire timer down only while the enemy owner is alerted.
 * fire then spawns a flash and an EnemyProjectile, resets the timer and pushes the owner back,
 * with no ammo check.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Quararo
{
    class EnemyPistol:Gun
    {
        public EnemyPistol(Actor owner) : base(owner)
        {
            
            weaponType = WeaponType.pistol;
            // Random.Next excludes its upper bound, so each instance waits 400 to 499 ticks
            // between shots.
            fireSpeed = Main.r.Next(400,500);
            automatic = true;
            holdDistance = 5;
            recoil = 0.3f;
            viewDistance = 8;

            // Starting the timer at a random point below fireSpeed staggers the first shots of
            // enemies created together.
            fireTimer = Main.r.Next(fireSpeed);
            formalName = "Enemy_Pistol";
        }
        public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
        {
            position = Info.PolarToVector2(holdDistance, aimAngle, 1, 0.3f) + ActorCenter;
            this.projectileSpeed = projectileSpeed;
            rotation = aimAngle;
            base.update(ActorCenter, aimAngle,projectileSpeed);
        }
        public override void draw()
        {
            // The sprite is mirrored only while the owner is alerted and the player stands to its
            // left.
            Main.spriteBatch.Draw(Main.enemyPistol, position, null, owner.color, rotation, new Vector2(2, 3), 1, Main.internalGame.player.position.X < actorsCenter.X && owner.alerted ? SpriteEffects.FlipHorizontally : SpriteEffects.None, layer - 0.01f);
        }
        public override void fire(float inaccuracy)
        {
            if (fireTimer <= 0)
            {
                Sound.playSound(Main.pistolSfx, 1, 20, Info.volumeFromDistance(position, Main.internalGame.player.position, 450, 1));

                Main.internalGame.currentLevel.animinis.Add(new GunFlash(actorsCenter + Info.PolarToVector2(Main.enemyPistol.Width + holdDistance, rotation, 1, 1)));

                Main.internalGame.currentLevel.projectiles.Add(new EnemyProjectile(rotation + Info.randomCone(inaccuracy), position + Info.PolarToVector2(Main.enemyPistol.Width, rotation, 1, 1), projectileSpeed, owner ,1, Color.White));
                fireTimer = fireSpeed;
                owner.velocity -= new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * recoil;
            }

        }
    }
}
