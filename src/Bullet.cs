/*
 * Moves a bullet one step per update. When the point just below it lies on a wall, the bullet is
 * removed with a "Miss" effect; otherwise it is tested against the level's actors. Only bullets
 * owned by a Player can hurt, and only living Enemy actors are hit. A hit subtracts the bullet's
 * damage plus the player's additionalDamage, knocks the enemy back, may poison it and may gib it
 * on a kill. The usable flag ties the steps together: once it is false, checkActors is skipped and
 * its loop stops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    class Bullet : Projectile
    {
        /// <summary>
        /// Only matters on a wall hit, where a souled bullet skips the impact sound and the burst
        /// effect.
        /// </summary>
        public bool souled;

        public Bullet(float angle, Vector2 position, float speed, Actor owner, float damage) : base(angle, position, speed, owner, damage) 
        {
            
        }

		public override void update(Level level)
		{
			base.update(level);

            // The wall test samples 12 px below the bullet's position, not the position itself.
            if (level.getTileAt(position.X, position.Y + 12) is Wall)
            {
                // An already souled bullet hitting a wall makes no impact effect, but it is still
                // removed and counted as a miss.
                usable = false;
                if (souled == false)
                {
                    Sound.playSound(Main.wallImpactSfx, 20);

                    level.animinis.Add(new BulletDestroy(position + new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)), Color.White));
                }
                // After removal the update still calls move(), but usable is false, so no actor
                // test follows.
                level.projectiles.Remove(this);
                level.animinis.Add(new Riser(position, "Miss", 0.2f, Color.White));
                // Any wall hit, souled or not, clears the level's perfectAccuracy flag.
                level.perfectAccuracy = false;
            }

            move();

            if (usable)
                 checkActors();

        }

		public override void draw()
		{
            float alpha = 1;
            // When the tile one tile below is an extended wall, the bullet is drawn at 30%
            // opacity.
            if ((Main.internalGame.currentLevel.getTileAt(this.position.X,this.position.Y + Info.tileSize) is Wall) && ((Wall)Main.internalGame.currentLevel.getTileAt(this.position.X,this.position.Y + Info.tileSize)).extended)
                alpha = 0.3f;
            
            // The origin is the texture centre, so the sprite rotates around the bullet's position
            // to face its angle.
            Main.spriteBatch.Draw
                        (Main.bullet, this.position,
                        null, this.tint * alpha, angle, //rotation of sprite
                        new Vector2(Main.bullet.Width/2, Main.bullet.Height / 2), 1.0f,
                        SpriteEffects.None, 0.1f);
        }

        public void move()
        {
            position += velocity;
           
        }

        public void checkActors()
        {
            Level level = owner.currentLevel;
            // The usable condition ends the loop as soon as a bulletStop actor absorbs the bullet.
            // Without that, one bullet can hit several overlapping enemies in the same update.
            for (int i = 0; i < level.actors.Count && usable; i++)
            {
                // A hit needs the enemy's centre to be closer than its hitCircleRadius. The
                // owner-is-Player test here is also what makes the later cast of owner to Player
                // valid.
                if (level.actors[i].takesDamage && level.actors[i] is Enemy && owner is Player && (level.actors[i]).alive && Vector2.Distance(level.actors[i].ActorCenter, this.position) < level.actors[i].hitCircleRadius)
                {
                    // For example, damage 2 with additionalDamage 1 removes 3 health, and the
                    // riser shows "3".
                    level.actors[i].health -= (this.damage + Main.internalGame.player.additionalDamage);
                    level.pointHolder.enemyHits++;
                    level.actors[i].cryTimer = 10;

                    level.animinis.Add(new BulletDestroy(this.position, level.actors[i].bloodColor));
                    level.animinis.Add(new Riser(this.position, "" + (this.damage + Main.internalGame.player.additionalDamage), 0.2f, Color.White));
                    // Adds a knockback of 5 along the bullet's flight direction to the enemy's
                    // velocity.
                    level.actors[i].velocity += new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * 5;
                    Sound.playSound(Main.bloodSfx, 50);
                    Sound.playSound(Main.wallImpactSfx, 10);

                    // Without bulletStop the bullet passes through the enemy and keeps flying.
                    if (level.actors[i].bulletStop)
                    {
                        level.projectiles.Remove(this);
                        usable = false;
                    }

                    if (((Player)owner).skills.Contains("TP"))
                    {
                        // With the TP skill, each hit has a 30% chance to set poisonStack to 1;
                        // the value is set, not added.
                        if (Info.percentChance(30))
                        {
                            level.actors[i].poisonStack = 1;
                        }
                    }

                    if (level.actors[i].canGib && level.actors[i].health <= 0)
                    {
                        // A kill gibs the enemy on a 5% roll (Next(100) returns 0 to 4), or always
                        // when the player has the EAG skill.
                        if (Main.r.Next(100) < 5 || Main.internalGame.player.skills.Contains("EAG"))
                        {
                            Main.internalGame.currentLevel.animinis.Add(new Riser(this.position,Info.getGibText(), 0.4f, Color.White));
                            level.actors[i].gibbed = true;
                            // Spawns 5 to 9 gibs plus additionalGibs. Each is launched within
                            // about ±pi/3 of the bullet's angle at the bullet's speed.
                            int gibs = Main.r.Next(5) + 5 + Main.internalGame.player.additionalGibs;
                            Sound.playSound(Main.splatSfx, 10);
                            for (int j = 0; j < gibs; j++)
                            {
                                float gibAngle = angle + Info.randomCone((float)Math.PI / 3.0f);
                                Main.internalGame.currentLevel.gameObjects.Add(new Gib(this.position, gibAngle, this.speed));

                            }
                        }
                    }
                }


            }
        }


    }
}
