/*
 * A bouncing flame that hurts enemies when the player fired it and hurts the player on contact.
 * update counts life and removes the flame once speed runs out or after 1300 updates. It runs hit
 * checks before the wall bounces and movement, so hits are tested at the previous step's position.
 * draw spins the sprite by advancing angle, the same angle checkActors uses for knockback and gib
 * direction. Each bounce resets angle to the travel direction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quararo
{
    class SpinFlame : Projectile
    {
        /// <summary>
        /// Counts updates lived. Above 1300 the flame is removed.
        /// </summary>
        public int life;

        public SpinFlame(float angle, Vector2 position, float speed, Actor owner, float damage) : base(angle, position, speed, owner, damage)
        {
            fallOff = 0.6f;
        }

        public override void update(Level level)
        {
            base.update(level);
            life++;
            if (speed <= 0f)
            {
                // Running out of speed also clears the level's perfectAccuracy flag, but the
                // removal for age below does not.
                Main.internalGame.currentLevel.projectiles.Remove(this);
                Main.internalGame.currentLevel.perfectAccuracy = false;
            }

            checkActors();

            // A wall ahead on X reverses horizontal velocity and re-aims angle, while a wall
            // behind only re-aims it. The Y checks mirror this, except that angle is computed
            // there before velocity.Y flips.
            if (Main.internalGame.currentLevel.getTileAt(position.X + velocity.X, position.Y) is Wall)
            {
                velocity.X = -velocity.X;
                angle = Info.angleBetween(position, position + velocity);
                Main.internalGame.currentLevel.animinis.Add(new BulletDestroy(position, Color.White));
            }
            if (Main.internalGame.currentLevel.getTileAt(position.X - velocity.X, position.Y) is Wall)
            {
                angle = Info.angleBetween(position, position + velocity);
                Main.internalGame.currentLevel.animinis.Add(new BulletDestroy(position, Color.White));
            }
            if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y + velocity.Y) is Wall)
            {
                angle = Info.angleBetween(position, position + velocity);
                velocity.Y = -velocity.Y;
                Main.internalGame.currentLevel.animinis.Add(new BulletDestroy(position, Color.White));
            }
            if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y - velocity.Y) is Wall)
            {
                angle = Info.angleBetween(position, position + velocity);
                Main.internalGame.currentLevel.animinis.Add(new BulletDestroy(position, Color.White));
            }

            // Movement uses velocity alone; speed is not multiplied in.
            move();

            if (life > 1300)
            {
                Main.internalGame.currentLevel.projectiles.Remove(this);

            }
        }

        public override void draw()
        {
            // Angle advances by 0.1 per draw, about one full turn every 63 draws.
            angle += 0.1f;
            Main.spriteBatch.Draw(Main.spinFlame, position, null, tint * alpha, angle, new Vector2(Main.spinFlame.Width / 2, Main.spinFlame.Height / 2), 1f, SpriteEffects.None, 0.1f);
        }

        public void move()
        {
            position += velocity;
        }

        public void checkActors()
        {
            Level currLevel = owner.currentLevel;
            // Enemy hits are tested only for player-owned flames.
            if (owner is Player)
            {
                for (int i = 0; i < currLevel.actors.Count && usable; i++)
                {
                    if (currLevel.actors[i].takesDamage && currLevel.actors[i] is Enemy && owner is Player)
                    {
                        if (currLevel.actors[i].alive && Vector2.Distance(currLevel.actors[i].ActorCenter, position) < currLevel.actors[i].hitCircleRadius)
                        {
                            // The hit deals four times the flame's damage, so a damage of 1 takes
                            // 4 health and shows a red 4.
                            currLevel.actors[i].health -= damage * 4f;
                            currLevel.pointHolder.enemyHits++;
                            currLevel.actors[i].cryTimer = 10;
                            currLevel.animinis.Add(new BulletDestroy(position, currLevel.actors[i].bloodColor));
                            currLevel.animinis.Add(new Riser(position, "" + (damage * 4f), 0.2f, Color.Red));
                            currLevel.actors[i].velocity += new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * 5;
                            
                            Sound.playSound(Main.bloodSfx, 50);
                            Sound.playSound(Main.wallImpactSfx, 10);

                            if (currLevel.actors[i].bulletStop)
                            {
                                currLevel.projectiles.Remove(this);
                                usable = false;
                            }

                            if ((owner as Player).skills.Contains("TP"))
                            {
                                if (Info.percentChance(30))
                                {
                                    currLevel.actors[i].poisonStack = 1;
                                }
                            }

                            // Gibbing follows the same rules as in Rocket, needing zero health or
                            // below plus a 5% roll or the EAG skill, but no gib text riser is
                            // spawned.
                            if (currLevel.actors[i].canGib)
                            {
                                if (currLevel.actors[i].health <= 0)
                                {
                                    if (Main.r.Next(100) < 5 || Main.internalGame.player.skills.Contains("EAG"))
                                    {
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

            // The player contact test runs for every owner, the player included, as long as the
            // flame is still usable.
            if (usable && Main.internalGame.player.alive)
            {
                // A dash grants immunity only while dashingTimer is positive and dashSpeed equals
                // 0.95 exactly.
                if (!(Main.internalGame.player.dashingTimer > 0 && Main.internalGame.player.dashSpeed == 0.95f))
                {
                    if (Vector2.Distance(Main.internalGame.player.ActorCenter, position) < Main.internalGame.player.hitCircleRadius)
                    {
                        // A ready soulFlame is used up by the hit. On an Info.soulFlameChance roll
                        // it restores 1 health, but the full damage below is still taken, so with
                        // damage 1 the net change is 0. Without a soul flame, the damage riser
                        // appears instead.
                        if (Main.internalGame.player.soulFlame)
                        {
                            Main.internalGame.player.soulFlame = false;
                            if (Info.percentChance(Info.soulFlameChance))
                            {
                                Main.internalGame.player.health += 1;
                                Sound.playSound(Main.fireLitSfx, 0f);
                                Main.internalGame.currentLevel.animinis.Add(new Riser(position, "Soul Flame", 1f, Color.White));
                            }
                        } else
                        {
                            currLevel.animinis.Add(new Riser(position, "" + damage, 0.3f, Color.Red));
                        }
                        Main.internalGame.player.health -= damage;
                        Main.internalGame.currentLevel.pointHolder.damageCount++;
                        Info.guiHealthWhiteFade = 1f;
                        Main.internalGame.player.cryTimer = 10;
                        currLevel.animinis.Add(new BulletDestroy(position, Color.Red));
                        Sound.playSound(Main.wallImpactSfx, 50);
                        Sound.playSound(Main.bloodSfx, 50);
                        // The flame is removed on contact with the player, whichever branch ran
                        // above.
                        currLevel.projectiles.Remove(this);
                        // The DSN skill gives a 20% chance to win back 1 health after the hit.
                        if (Main.internalGame.player.skills.Contains("DSN"))
                        {
                            if (Main.r.Next(100) < 20)
                            {
                                Main.internalGame.player.health++;
                                Main.internalGame.currentLevel.animinis.Add(new Riser(position, "Absorb", 0.3f, Color.White));
                            }
                        }
                    }
                }
            }
        }
    }
}
