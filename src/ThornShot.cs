/*
 * A thorn projectile that moves by velocity scaled by the time scale, ends on walls and can strike
 * in two directions. When a Player owns it, it hurts overlapping enemies for four times its
 * damage. If it is still usable afterwards, it checks contact with the living player, which adds
 * poison rather than direct health loss. update runs the base update, move and the wall test, and
 * runs the actor checks only while the thorn is usable. ROBOBANDIT_PASSIVE turns it around by
 * negating its velocity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    class ThornShot : Projectile
    {
        Color c;
        public ThornShot(float angle, Vector2 position, float speed, Actor owner, float damage, Color c) : base(angle, position, speed, owner, damage)
        {
            this.c = c;

            // The light colour becomes light green unless rainbowProjectiles is on, in which case
            // the base value stays.
            if (!Info.rainbowProjectiles)
            {
                this.lightColor = Color.LightGreen;
            }
        }

        public override void update(Level level)
        {
            base.update(level);
            move();
            rotation += 0.01f;
            // The wall test runs after moving, at the new position itself.
            if (level.getTileAt(position.X, position.Y) is Wall)
            {
                usable = false;
                level.animinis.Add(new BulletDestroy(position + new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)), Color.White));
                level.projectiles.Remove(this);
            }
            if (usable)
            {
                checkActors();
            }
        }
        public override void draw()
        {
            float a = 1;

            // Drawn at 30 percent opacity when the tile one tile below is an extended Wall.
            if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y + Info.tileSize) is Wall && ((Wall)Main.internalGame.currentLevel.getTileAt(position.X, position.Y + Info.tileSize)).extended)
            {
                a = 0.3f;
            }

            Main.spriteBatch.Draw(Main.thorn, position, null, c * a, angle, new Vector2(Main.thorn.Width / 2, Main.thorn.Height / 2), 1, SpriteEffects.None, 0.1f);

        }
        public void move()
        {
            // Example: at timeScale 0.5, a velocity of (4, 0) moves the thorn 2 units.
            position += velocity * Info.timeScale;
        }

        public void checkActors()
        {
            Level level = owner.currentLevel;
            if (owner is Player)
            {

                // The loop stops once usable goes false, so a bulletStop actor keeps the thorn
                // from reaching later actors this tick.
                for (int i = 0; i < level.actors.Count && usable; i++)
                {
                    if (level.actors[i].takesDamage && level.actors[i] is Enemy && owner is Player && level.actors[i].alive && Vector2.Distance(level.actors[i].ActorCenter, position) < level.actors[i].hitCircleRadius)
                    {

                        // Example: damage 1 removes 4 health and shows "4" in red.
                        level.actors[i].health -= damage * 4;
                        level.pointHolder.enemyHits++;
                        level.actors[i].cryTimer = 10;
                        level.animinis.Add(new BulletDestroy(position, level.actors[i].bloodColor));
                        level.animinis.Add(new Riser(position, "" + damage * 4, 0.2f, Color.Red));
                        // Fixed knockback of 5 along the heading, not scaled by speed.
                        level.actors[i].velocity += new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * (5);
                        Sound.playSound(Main.bloodSfx, 50);
                        Sound.playSound(Main.wallImpactSfx, 10);

                        if (level.actors[i].bulletStop)
                        {
                            level.projectiles.Remove(this);
                            usable = false;
                        }


                        // With the TP skill, 30 percent of hits set a poison stack of 1.
                        if (((Player)owner).skills.Contains("TP") && Info.percentChance(30))
                        {
                            level.actors[i].poisonStack = 1;
                        }


                        if (level.actors[i].canGib)
                        {
                            if (level.actors[i].health <= 0)
                            {
                                // Bursts only 5 percent of the time, or always with EAG, giving 5
                                // to 9 gibs plus additionalGibs.
                                if (Main.r.Next(100) < 5 || Main.internalGame.player.skills.Contains("EAG"))
                                {
                                    level.actors[i].gibbed = true;
                                    int gibCount = Main.r.Next(5) + 5 + Main.internalGame.player.additionalGibs;
                                    Sound.playSound(Main.splatSfx, 10);

                                    for (int o = 0; o < gibCount; o++)
                                    {
                                        float gibAngle = angle + Info.randomCone(MathHelper.Pi / 3);
                                        Main.internalGame.currentLevel.gameObjects.Add(new Gib(position, gibAngle, speed));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (usable && Main.internalGame.player.alive)
            {
                // Passes through only when dashingTimer is above 0 and dashSpeed is exactly 0.95.
                if (Main.internalGame.player.dashingTimer <= 0 || Main.internalGame.player.dashSpeed != 0.95f)
                {
                    if (Vector2.Distance(Main.internalGame.player.ActorCenter, position) < Main.internalGame.player.hitCircleRadius)
                    {
                        // Any hit uses up the soul flame, and with soulFlameChance percent odds it
                        // gives one health back.
                        if (Main.internalGame.player.soulFlame)
                        {
                            Main.internalGame.player.soulFlame = false;
                            if (Info.percentChance(Info.soulFlameChance))
                            {
                                Main.internalGame.player.health++;
                                Sound.playSound(Main.fireLitSfx, 0);
                                Main.internalGame.currentLevel.animinis.Add(new Riser(position, "Soul Flame", 1f, Color.White));
                            }
                        }
                        // A hit adds one poison stack instead of subtracting health.
                        Main.internalGame.player.poisonStack++;
                        Main.internalGame.currentLevel.pointHolder.damageCount++;
                        Info.guiHealthWhiteFade = 1;
                        Main.internalGame.player.cryTimer = 10;
                        level.animinis.Add(new BulletDestroy(position, Color.Green));
                        Sound.playSound(Main.wallImpactSfx, 50);
                        Sound.playSound(Main.bloodSfx, 50);
                        level.projectiles.Remove(this);

                        // The DSN skill gives a 20 percent chance to gain 1 health back.
                        if (Main.internalGame.player.skills.Contains("DSN") && Main.r.Next(100) < 20)
                        {
                            Main.internalGame.player.health += 1;
                            Main.internalGame.currentLevel.animinis.Add(new Riser(position, "Absorb", 0.3f, Color.White));
                        }
                    }
                }
            }
        }

        public void ROBOBANDIT_PASSIVE()
        {
            // Only velocity flips; angle is unchanged, so draw still rotates the sprite by the old
            // heading.
            this.velocity = -velocity;
        }

    }

}
