/*
 * A projectile that moves by its velocity times the global time scale, spins, and ends itself with
 * an impact effect on entering a Wall tile. While still usable it checks for hits. If its owner is
 * a Player, it damages overlapping living enemies at four times its damage. Then, whoever the
 * owner is, it tests the player and applies damage, soul flame and skill effects before removing
 * itself. The usable flag is what stops further checks once the projectile has been spent within
 * the same update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    class EnemyProjectile : Projectile
    {
        Color c;
        public EnemyProjectile(float angle, Vector2 position, float speed, Actor owner, float damage, Color c)
            : base(angle, position, speed, owner, damage)
        {
            this.c = c;
            // Without rainbow projectiles the light is fixed to light blue; otherwise lightColor
            // keeps whatever the base constructor set.
            if (!Info.rainbowProjectiles)
            {
                this.lightColor = Color.LightBlue;
            }
        }

        public override void update(Level level)
        {
            base.update(level);

            move();

            // This adds half a radian of spin per update, and draw applies it to the sprite.
            rotation += 0.5f;

            // The wall test uses the position after this update's move, so the projectile ends in
            // the first Wall tile it enters.
            if (level.getTileAt(position.X, position.Y) is Wall)
            {
                usable = false;
                // The impact effect is placed one unit further along the travel angle than the
                // projectile.
                level.animinis.Add(new BulletDestroy(this.position + new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)), Color.White));
                level.projectiles.Remove(this);
                // A projectile ending on a wall sets the level's agile flag.
                Main.internalGame.currentLevel.pointHolder.agile = true;
            }

            // After a wall hit usable is false, so a projectile already removed does not go on to
            // hurt anyone.
            if (usable)
                checkActors();
        }

        public override void draw()
        {
            float fade = 1;
            // The sprite is drawn at 30% strength when the tile one tile-size below is an extended
            // Wall.
            if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y + Info.tileSize) is Wall && (Main.internalGame.currentLevel.getTileAt(position.X, position.Y + Info.tileSize)as Wall).extended)
            {
                fade = 0.3f;
            }
            Main.spriteBatch.Draw(Main.enemyProjectile, position, null, c * fade, rotation, new Vector2(Main.enemyProjectile.Width / 2, Main.enemyProjectile.Height / 2), 1f, SpriteEffects.None, 0.1f);
        }

        public void move()
        {
            this.position += this.velocity * Info.timeScale;
        }

        public void checkActors()
        {
            // Hits use the owner's level, which also serves for the player-hit effects further
            // down.
            Level level = owner.currentLevel;
            if (owner is Player)
            {
                // The loop stops only when usable turns false, which here happens only on a
                // bulletStop enemy. Otherwise one projectile can damage several overlapping
                // enemies in the same update and keep flying.
                for (int i = 0; i < level.actors.Count && usable; i++)
                {
                    if (level.actors[i].takesDamage && level.actors[i] is Enemy)
                    {
                        if (owner is Player)
                        {
                            if (level.actors[i].alive)
                            {
                                if (Vector2.Distance(level.actors[i].ActorCenter, position) < level.actors[i].hitCircleRadius)
                                {
                                    // Enemies take four times the projectile's damage: with damage
                                    // 1 they lose 4 health, and the Riser shows "4".
                                    level.actors[i].health -= damage * 4;
                                    level.pointHolder.enemyHits += 1;
                                    level.actors[i].cryTimer = 10;
                                    level.animinis.Add(new BulletDestroy(position, level.actors[i].bloodColor));
                                    level.animinis.Add(new Riser(position, "" + (damage * 4), 0.2f, Color.Red));
                                    // Knockback adds 5 units of velocity along the travel angle.
                                    level.actors[i].velocity += new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * 5;

                                    Sound.playSound(Main.bloodSfx, 50);
                                    Sound.playSound(Main.wallImpactSfx, 10);


                                    if (level.actors[i].bulletStop)
                                    {
                                        level.projectiles.Remove(this);
                                        usable = false;
                                    }

                                    // The TP skill gives a 30% chance to set the enemy's poison
                                    // stack to 1.
                                    if (((Player)owner).skills.Contains("TP"))
                                    {
                                        if (Info.percentChance(30))
                                        {
                                            level.actors[i].poisonStack = 1;
                                        }
                                    }

                                    // Gibbing is rolled only for a gib-capable enemy that this hit
                                    // took to zero health or below. It happens with a 5% chance
                                    // (Next(100) < 5), or every time with the EAG skill.
                                    if (level.actors[i].canGib)
                                    {
                                        if (level.actors[i].health <= 0)
                                        {
                                            if (Main.r.Next(100) < 5 || Main.internalGame.player.skills.Contains("EAG"))
                                            {
                                                level.actors[i].gibbed = true;
                                                // This gives 5 to 9 gibs (Next(5) is 0..4), plus the
                                                // player's additionalGibs.
                                                int gibCount = Main.r.Next(5) + 5 + Main.internalGame.player.additionalGibs;

                                                Sound.playSound(Main.splatSfx, 10);

                                                for (int g = 0; g < gibCount; g++)
                                                {
                                                    // Gibs follow the projectile's direction, each with
                                                    // its own random offset, and fly at the projectile's
                                                    // speed.
                                                    float gibAngle = angle + Info.randomCone((float)(Math.PI / 3));
                                                    Main.internalGame.currentLevel.gameObjects.Add(new Gib(position, gibAngle, speed));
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
            if (usable && Main.internalGame.player.alive)
            {
                // The player is immune only while dashingTimer is positive and dashSpeed is
                // exactly 0.95f; any other dash speed still takes hits.
                if (Main.internalGame.player.dashingTimer <= 0 || Main.internalGame.player.dashSpeed != 0.95f)//Added velocity condition because you shouldn't be able to dash through enemy bullets and get stopped or hit
                {
                    if (Vector2.Distance(Main.internalGame.player.ActorCenter, position) < Main.internalGame.player.hitCircleRadius)
                    {
                        // A hit consumes a lit soul flame. With Info.soulFlameChance percent it
                        // also restores 1 health, which the full damage below still subtracts, so
                        // with damage 1 the net change is zero. Without a soul flame, the damage
                        // number is shown instead.
                        if (Main.internalGame.player.soulFlame)
                        {
                            Main.internalGame.player.soulFlame = false;
                            if (Info.percentChance(Info.soulFlameChance))
                            {
                                Main.internalGame.player.health += 1;
                                Sound.playSound(Main.fireLitSfx, 0f);
                                Main.internalGame.currentLevel.animinis.Add(new Riser(position, "Soul Flame", 1, Color.White));
                            }
                        }
                        else
                        {
                            level.animinis.Add(new Riser(position, "" + damage, 0.3f, Color.Red));
                        }
                        Main.internalGame.player.health -= damage;
                        Main.internalGame.currentLevel.pointHolder.damageCount++;

                        Info.guiHealthWhiteFade = 1;
                        Main.internalGame.player.cryTimer = 10;
                        level.animinis.Add(new BulletDestroy(position, Color.Red));
                        Sound.playSound(Main.wallImpactSfx, 50);
                        Sound.playSound(Main.bloodSfx, 50);
                        level.projectiles.Remove(this);

                        // The DSN skill gives a 20% chance (Next(100) < 20) to win back 1 health
                        // after the damage has landed.
                        if (Main.internalGame.player.skills.Contains("DSN"))
                        {
                            if(Main.r.Next(100) < 20)
                            {
                                Main.internalGame.player.health++;
                                Main.internalGame.currentLevel.animinis.Add(new Riser(position, "Absorb", 0.3f, Color.YellowGreen));
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// This is a passive of the Robobandit (base enemy), reverse's velocity when touched.
        /// </summary>
        public void ROBOBANDIT_PASSIVE()
        {
            // Only velocity is flipped; angle keeps its old value, and the wall impact offset and
            // enemy knockback are both computed from angle.
            velocity *= -1;
        }

    }
}
