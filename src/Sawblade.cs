/*
 * Implements a saw blade projectile. It stops at the edge of a wall and is either destroyed there
 * or, for the 20% rolled at construction, stays stuck in the wall. While it overlaps living
 * enemies it damages them on every update and gibs any kill it can gib. A stuck blade returns one
 * rifle round when the player comes close. damageDone links the steps: it counts the first hit
 * once and decides whether a stopped blade clears sharpAim.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    class SawBlade : Projectile
    {

        /// <summary>
        /// Rolled once in the constructor with a 20% chance.
        /// </summary>
        bool stick;

        /// <summary>
        /// Becomes true on the first enemy hit and is never reset, so enemyHits rises once per
        /// blade.
        /// </summary>
        bool damageDone;
        


        public SawBlade(float angle, Vector2 position, float speed, Actor owner, float damage) : base(angle, position, speed, owner, damage) 
        {
            if (Info.percentChance(20))
            {
                stick = true;
            }
        }

		public override void update(Level level)
		{
			base.update(level);

            // Tests the tile at the next position, so the blade stops before entering a wall
            // rather than inside it.
            if (level.getTileAt(this.position.X + this.velocity.X, this.position.Y + this.velocity.Y) is Wall)
            {
                usable = false;
                Sound.playSound(Main.wallImpactSfx, 20);

                level.animinis.Add(new BulletDestroy(this.position + new Vector2((float)Math.Cos(angle),(float)Math.Sin(angle)), Color.White));
                // Zero velocity marks the blade as stopped for the rest of update and stops move()
                // from spinning it.
                velocity = Vector2.Zero;
                // A blade without stick is removed at once with a second burst. The rest of this
                // update still runs, but with usable false.
                if (!stick)
                {
                    Main.internalGame.currentLevel.projectiles.Remove(this);
                    Main.internalGame.currentLevel.animinis.Add(new BulletDestroy(this.position, Color.White));
                }
            }

            move();

            if (usable)
                 checkActors();

            // A stopped blade that never hit an enemy clears the level's sharpAim flag. This check
            // repeats every update while a stuck blade stays in place.
            if (this.velocity.Equals(Vector2.Zero))
            {
                if (!this.damageDone)
                {
                    Main.internalGame.currentLevel.pointHolder.sharpAim = false;
                }

                // Only a blade stuck in a wall can be picked up; pickup range is twice the
                // player's hit radius.
                if(stick && Vector2.Distance(this.position, Main.internalGame.player.ActorCenter) < Main.internalGame.player.hitCircleRadius * 2)
                {
                    Main.internalGame.currentLevel.projectiles.Remove(this);
                    Main.internalGame.currentLevel.player.AMMO_rifle++;
                    Main.internalGame.currentLevel.animinis.Add(new BulletDestroy(this.position, Color.White));

                    Sound.playSound(Main.wallImpactSfx, 20);
                }
            }

        }

		public override void draw()
		{
            Main.spriteBatch.Draw
                        (Main.sawblade, this.position,
                        null, Color.White, rotation, //rotation of sprite
                        new Vector2(Main.bullet.Width/2, Main.bullet.Height / 2), 1.0f,
                        SpriteEffects.None, 0.1f);
        }

        public void move()
        {
            
            position += velocity;
            // Spins 0.01 rad per update only while moving, so a stuck blade keeps its last angle.
            if (velocity.Equals(Vector2.Zero) == false)
                rotation += 0.01f;
        }

        public void checkActors()
        {
            Level level = owner.currentLevel;
            // Unlike Bullet, this loop has no usable check. The blade is not consumed, so each
            // update damages every enemy it still overlaps, and can hit the same enemy again on
            // later updates.
            for (int i = 0; i < level.actors.Count; i++)
            {
                if (level.actors[i].takesDamage && level.actors[i] is Enemy && owner is Player && (level.actors[i]).alive && Vector2.Distance(level.actors[i].ActorCenter, this.position) < level.actors[i].hitCircleRadius)
                {
                    // Subtracts only the blade's own damage.
                    level.actors[i].health -= this.damage;
                    level.actors[i].cryTimer = 10;
                    if (!this.damageDone)
                    {
                        level.pointHolder.enemyHits++;
                    }
                    this.damageDone = true;
                    
                    level.animinis.Add(new BulletDestroy(this.position, level.actors[i].bloodColor));
                    level.animinis.Add(new Riser(this.position, "" + (this.damage + Main.internalGame.player.additionalDamage), 0.2f, Color.White));
                    // Adds a knockback of 5 along the launch angle to the enemy's velocity.
                    level.actors[i].velocity += new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * 5;
                    Sound.playSound(Main.bloodSfx, 50);
                    Sound.playSound(Main.wallImpactSfx, 10);

                    if (((Player)owner).skills.Contains("TP"))
                    {
                        // With the TP skill, each hit has a 30% chance to set poisonStack to 1.
                        if (Info.percentChance(30))
                        {
                            level.actors[i].poisonStack = 1;
                        }
                    }

                    // Every kill of a gibbable enemy gibs it; there is no chance roll.
                    if (level.actors[i].canGib && level.actors[i].health <= 0)
                    {
                        level.actors[i].gibbed = true;
                        // Spawns 25 to 34 gibs plus additionalGibs, each within about ±pi/3 of the
                        // blade's angle.
                        int gibs = Main.r.Next(10) + 25 + Main.internalGame.player.additionalGibs;
                        Sound.playSound(Main.splatSfx, 10);
                        Main.internalGame.currentLevel.animinis.Add(new Riser(this.position, Info.getGibText(), 0.4f, Color.White));
                        for (int j = 0; j < gibs; j++)
                        {
                            float gibAngle = angle + Info.randomCone((float)Math.PI/3.0f);
                            Main.internalGame.currentLevel.gameObjects.Add(new Gib(this.position, gibAngle, this.speed));

                        }
                    }
                }


            }
        }


    }
}
