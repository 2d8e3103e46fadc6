/*
 * Defines a slowing projectile that fades out, bounces off walls, and damages enemies when a
 * player fired it. Each update lowers speed by 0.1 and fallOff by 0.01, checks for hits, reflects
 * velocity off walls found one step ahead on each axis, then moves by velocity * fallOff. Once it
 * has bounced it can also hit the player. A hit on the player or on a bulletStop enemy removes it
 * and clears usable, which ends the enemy loop.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    class Laser : Projectile
    {
        /// <summary>
        /// Set on the first wall bounce; until then the laser passes through the player.
        /// </summary>
        bool bounced;
        public Laser(float angle, Vector2 position, float speed, Actor owner, float damage)
            : base(angle, position, speed, owner, damage)
        {
            this.fallOff = 1.0f;
            this.lightColor = Color.LightGreen;
            this.lightfade = 0.6f;
        }


        public override void update(Level level)
        {
            base.update(level);
            // fallOff scales each step in move: after 50 updates it is 0.5, so the laser covers
            // half the distance per frame.
            fallOff -= 0.01f;
            speed -= 0.1f;
            // Below speed 1, alpha shrinks by 0.55 every frame; about ten frames of that before
            // removal at speed 0 leaves under 1% alpha.
            if (speed <= 1)
            {
                alpha *= 0.55f;
            }
            if (speed <= 0)
            {
                Main.internalGame.currentLevel.projectiles.Remove(this);
            }
            checkActors();
            // Probes one X step ahead. On a wall, the X velocity flips, the angle follows the new
            // velocity, and a faint impact effect is spawned.
            if (Main.internalGame.currentLevel.getTileAt(position.X + velocity.X, position.Y) is Wall)
            {
                velocity.X = -velocity.X;
                angle = Info.angleBetween(position, position + velocity);
                Main.internalGame.currentLevel.animinis.Add(new BulletDestroy(this.position, Color.White * 0.5f));
                bounced = true;
            }
            // A wall behind means the laser already moves away from it: only the angle is
            // refreshed, with no bounce and no impact effect.
            if (Main.internalGame.currentLevel.getTileAt(position.X - velocity.X, position.Y) is Wall)
            {
                angle = Info.angleBetween(position, position + velocity);
            }


            // The same probe on Y. Each axis is tested separately, so a corner flips both
            // components.
            if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y + velocity.Y) is Wall)
            {
                angle = Info.angleBetween(position, position + velocity);
                velocity.Y = -velocity.Y;
                Main.internalGame.currentLevel.animinis.Add(new BulletDestroy(this.position, Color.White * 0.5f));
                bounced = true;

            }
            if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y - velocity.Y) is Wall)
            {
                angle = Info.angleBetween(position, position + velocity);
            }

            move();
        }

        public override void draw()
        {
            Main.spriteBatch.Draw(Main.laser, position, null, Color.White * alpha, angle, new Vector2(Main.bullet.Width / 2, Main.bullet.Height / 2), 1.0f, SpriteEffects.None, 0.1f);
        }

        public void move()
        {
            position += velocity * fallOff;
        }

        public void checkActors()
        {
            Level level = owner.currentLevel;
            // Only a bounced laser can hurt the player, and only on an 8% roll; the knockback,
            // sounds and removal happen on any touch.
            if (Vector2.Distance(position, Main.internalGame.player.ActorCenter) < Main.internalGame.player.hitCircleRadius && bounced)
            {
                if (Info.percentChance(8))
                {
                    // A lit Soul Flame is used up first, adding 1 health before the damage is
                    // taken.
                    if (Main.internalGame.player.soulFlame)
                    {
                        Main.internalGame.player.soulFlame = false;
                        Main.internalGame.player.health += 1;
                        Sound.playSound(Main.fireLitSfx, 0);
                        Main.internalGame.currentLevel.animinis.Add(new Riser(position, "Soul Flame", 1.0f, Color.White));
                    }
                    Main.internalGame.player.health -= damage;
                    Main.internalGame.currentLevel.pointHolder.damageCount++;
                    Main.internalGame.currentLevel.animinis.Add(new Riser(Main.internalGame.player.position, "Ouch!", 1.0f, Color.White));
                }
                Main.internalGame.player.cryTimer = 10;
                level.animinis.Add(new BulletDestroy(this.position, Color.Red));
                Main.internalGame.player.velocity += new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * (this.speed);
                Sound.playSound(Main.bloodSfx, 50);
                Sound.playSound(Main.wallImpactSfx, 10);
                level.projectiles.Remove(this);
                usable = false;
            }
            // usable stops the loop once the laser is gone, so a removed laser hits no more
            // actors.
            for (int i = 0; i < level.actors.Count && usable; i++)
            {
                // The (Player)owner cast below relies on the owner is Player test here.
                if ((level.actors[i].takesDamage) && (level.actors[i] is Enemy) && (owner is Player) && (level.actors[i].alive) && (Vector2.Distance(level.actors[i].ActorCenter, this.position) < level.actors[i].hitCircleRadius))
                {
                    if (Info.percentChance(90))
                    {
                        // Damage includes the player's additionalDamage: with 1 damage and 1
                        // extra, 2 is subtracted and shown.
                        level.actors[i].health -= this.damage + Main.internalGame.player.additionalDamage;
                        level.animinis.Add(new Riser(this.position, (this.damage + Main.internalGame.player.additionalDamage).ToString(), 0.2f, Color.White));
                        level.pointHolder.enemyHits++;
                    }
                    level.actors[i].cryTimer = 10;
                    level.animinis.Add(new BulletDestroy(this.position, Color.Red));
                    level.actors[i].velocity += new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * (this.speed * 100);
                    Sound.playSound(Main.bloodSfx, 50);
                    Sound.playSound(Main.wallImpactSfx, 10);
                    if (level.actors[i].bulletStop)
                    {
                        level.projectiles.Remove(this);
                        usable = false;
                    }
                    if (((Player)owner).skills.Contains("TP") && Info.percentChance(30))
                    {
                        level.actors[i].poisonStack = 1;
                    }

                    #region Gibs
                    // Gibbing needs a fast laser (speed at least 6) and a killed target; it then
                    // succeeds on 95 of 100 rolls, or always with the EAG skill.
                    if (((level.actors[i].canGib) && (speed >= 6) && (level.actors[i].health <= 0)))
                    {
                        if (Main.r.Next(100) < 95 || Main.internalGame.player.skills.Contains("EAG"))
                        {
                            level.actors[i].gibbed = true;
                            // Between 10 and 19 gibs plus additionalGibs, spread within a cone of
                            // π/3 about the laser's angle.
                            int gibCount = Main.r.Next(10) + 10 + Main.internalGame.player.additionalGibs;
                            Sound.playSound(Main.splatSfx, 10);
                            for (int j = 0; j < gibCount; j++)
                            {
                                float gibAngle = angle + Info.randomCone((float)(Math.PI / 3));
                                Main.internalGame.currentLevel.gameObjects.Add(new Gib(position, gibAngle, this.speed));
                            }
                        }

                    }
                    #endregion

                }
            }



        }



    }
}
