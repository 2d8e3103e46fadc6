/*
 * An explosive projectile that speeds up every update, trails smoke, and sets off three explosions
 * when it reaches a wall or, if the player fired it, an enemy. update runs the base update,
 * accelerates, spawns smoke and tests for a wall. It then moves, and looks for enemies only while
 * still usable. A wall hit clears usable and removes the rocket from the level's projectile list,
 * so checkActors is skipped for it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quararo
{
    class Rocket : Projectile
    {
        public Rocket(float angle, Vector2 position, float speed, Actor owner, float damage) : base(angle, position, speed, owner, damage)
        {
            explosive = true;
        }

        public bool souled;

        public override void update(Level level)
        {
            base.update(level);
            // move multiplies velocity by speed, so a rocket starting at speed 5 covers twice the
            // distance per tick after 50 updates.
            speed += 0.1f;

            // The smoke interval shrinks as speed grows: at speed 5, a cloud every 10 ticks. From
            // speed 14 on the modulus stays at 1, so a cloud spawns every tick.
            if (Main.timer % Math.Max(1, (int)(15 - speed)) == 0)
            {
                Main.internalGame.currentLevel.animinis.Add(new Cloud(position + new Vector2(0, -10) + velocity));
            }

            // The wall test looks 9 units below the rocket's position.
            if (level.getTileAt(position.X, position.Y + 9f) is Wall)
            {
                // A souled rocket makes no impact sound or effect, but it is still removed.
                usable = false;
                if (!souled)
                {
                    Sound.playSound(Main.wallImpactSfx, 20);
                    level.animinis.Add(new BulletDestroy(position + new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)), Color.White));
                }
                Sound.playSound(Main.explosionSfx, 0.5f);
                Sound.playSound(Main.explosionSfx, 0.5f);
                level.projectiles.Remove(this);
                // The explosions are offset from the impact point. One is shifted by a quarter of
                // the stick texture's width and half its height, and the others sit 10 units up to
                // the left and up to the right.
                Main.internalGame.currentLevel.explosions.Add(new Explosion(position + new Vector2(Main.stick.Width / 8,Main.stick.Height / 2), ref owner.currentLevel, owner.explosionRadius));
                Main.internalGame.currentLevel.explosions.Add(new Explosion(position - new Vector2(10,10), ref owner.currentLevel, owner.explosionRadius));
                Main.internalGame.currentLevel.explosions.Add(new Explosion(position + new Vector2(10, -10), ref owner.currentLevel, owner.explosionRadius));

            }

            move();

            if (usable)
            {
                checkActors();
            }
            
        }

        public override void draw()
        {
            float a = 1f;
            // The rocket drops to 30% opacity over an extended wall one tile below.
            if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y + Info.tileSize) is Wall && (Main.internalGame.currentLevel.getTileAt(position.X, position.Y + Info.tileSize) as Wall).extended)
            {
                a = 0.3f;
            }
            // The pivot is the centre of the bullet texture, not of the rocket texture.
            Main.spriteBatch.Draw(Main.rocket, position, null, tint * a, angle, new Vector2(Main.bullet.Width / 2, Main.bullet.Height / 2), 1f, SpriteEffects.None, 0.1f);
        }

        public void move()
        {
            position += velocity * speed;
        }

        public void checkActors()
        {
            Level currLevel = owner.currentLevel;
            for (int i = 0; i < currLevel.actors.Count && usable; i++)
            {
                // Only player-fired rockets can hit, and only enemies that take damage. The loop
                // stops once usable turns false.
                if (currLevel.actors[i].takesDamage && currLevel.actors[i] is Enemy && owner is Player)
                {
                    if (currLevel.actors[i].alive && Vector2.Distance(currLevel.actors[i].ActorCenter, position) < currLevel.actors[i].hitCircleRadius)
                    {
                        // No health is taken here. The hit shows as three explosions, a fire
                        // stack, knockback of 5 along the flight angle, and a riser showing damage
                        // plus the player's additionalDamage.
                        Main.internalGame.currentLevel.explosions.Add(new Explosion(position + new Vector2(Main.stick.Width / 8, Main.stick.Height / 2), ref owner.currentLevel, owner.explosionRadius));
                        Main.internalGame.currentLevel.explosions.Add(new Explosion(position - new Vector2(10, 10), ref owner.currentLevel, owner.explosionRadius));
                        Main.internalGame.currentLevel.explosions.Add(new Explosion(position + new Vector2(10, -10), ref owner.currentLevel, owner.explosionRadius));
                        currLevel.pointHolder.enemyHits++;
                        currLevel.actors[i].cryTimer = 10;
                        currLevel.animinis.Add(new BulletDestroy(position, currLevel.actors[i].bloodColor));
                        Sound.playSound(Main.explosionSfx, 0.5f);
                        Sound.playSound(Main.explosionSfx, 0.5f);
                        currLevel.actors[i].fireStack = 1;

                        currLevel.animinis.Add(new Riser(position, "" + (damage + Main.internalGame.player.additionalDamage), 0.2f, Color.White));
                        currLevel.actors[i].velocity += new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * 5;

                        Sound.playSound(Main.bloodSfx, 50);
                        Sound.playSound(Main.wallImpactSfx, 10);

                        // Against an actor without bulletStop, the rocket keeps flying and keeps
                        // testing hits on later updates.
                        if (currLevel.actors[i].bulletStop)
                        {
                            currLevel.projectiles.Remove(this);
                            usable = false;
                        }

                        // The cast relies on the Player check above. The TP skill adds a 30%
                        // chance to poison the target.
                        if ((owner as Player).skills.Contains("TP"))
                        {
                            if (Info.percentChance(30))
                            {
                                currLevel.actors[i].poisonStack = 1;
                            }
                        }

                        if (currLevel.actors[i].canGib)
                        {
                            // Gibbing needs the target at zero health or below, then a 5% roll or
                            // the EAG skill. gibCount is 5 plus Main.r.Next(5) plus
                            // additionalGibs, and each gib flies within a random PI/3 cone around
                            // the flight angle.
                            if (currLevel.actors[i].health <= 0)
                            {
                                if (Main.r.Next(100) < 5 || Main.internalGame.player.skills.Contains("EAG"))
                                {
                                    Main.internalGame.currentLevel.animinis.Add(new Riser(position, Info.getGibText(), 0.4f, Color.White));
                                    currLevel.actors[i].gibbed = true;
                                    int gibCount = Main.r.Next(5) + 5 + Main.internalGame.player.additionalGibs;
                                    Sound.playSound(Main.splatSfx, 10);
                                    for (int g = 0; g < gibCount; g++)
                                    {
                                        float dispAngle = angle + Info.randomCone((float)Math.PI / 3);
                                        Main.internalGame.currentLevel.gameObjects.Add(new Gib(position, dispAngle, speed));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
