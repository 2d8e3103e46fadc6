/*
 * A player bullet that advances by its velocity each frame and is removed when the tile just below
 * it is a wall. Each frame it still counts as usable, it damages living enemies whose hit circle
 * it overlaps. A hit applies the bullet's damage plus the player's bonus, knockback, effects,
 * sounds and possibly poison. A killing hit spawns an explosion at the body and may also gib it. A
 * bullet can hit several enemies in one frame unless one of them stops bullets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    class ExplosiveBullet : Projectile
    {
        /// <summary>
        /// When set, hitting a wall removes the bullet silently, without the impact sound or
        /// effect.
        /// </summary>
        public bool souled;
        public ExplosiveBullet(float angle, Vector2 position, float speed, Actor owner, float damage)
            : base(angle, position, speed, owner, damage)
        {
            lightColor = Color.White;
        }

        public override void update(Level level)
        {
            base.update(level);

            // The wall test samples the tile 14 units below the bullet's position.
            if (level.getTileAt(position.X, position.Y + 14) is Wall)
            {
                // Clearing usable skips checkActors this frame; move still runs once after
                // removal.
                usable = false;
                if (!souled)
                {
                    Sound.playSound(Main.wallImpactSfx, 20);

                    // The effect is placed one unit ahead along the flight direction.
                    level.animinis.Add(new BulletDestroy(position + new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)), Color.White));
                }
                level.projectiles.Remove(this);
            }

            move();
            if (usable)
                checkActors();
        }

        public override void draw()
        {
            float a = 1;
             // Over an extended wall one tile below, the bullet is drawn at 30% alpha. It is
             // rotated to its angle about the sprite's center.
             if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y + Info.tileSize) is Wall &&
                 ((Wall)Main.internalGame.currentLevel.getTileAt(position.X, position.Y + Info.tileSize)).extended)
            {
                a = .3f;
            }
                Main.spriteBatch.Draw(Main.bullet, position, null, tint * a, angle, new Vector2(Main.bullet.Width / 2, Main.bullet.Height / 2), 1f, SpriteEffects.None, .1f);
        }
        public void move()
        {
            position += velocity;
        }

        public void checkActors()
        {
            Level currentLevel = owner.currentLevel;

            // The loop ends as soon as usable turns false, so a bullet-stopping actor ends the
            // hits for this frame.
            for (int i = 0; i < currentLevel.actors.Count && usable; i++)
            {
                // Only a Player-owned bullet damages Enemy actors, and the later cast of owner to
                // Player relies on this test.
                if (currentLevel.actors[i].takesDamage && currentLevel.actors[i] is Enemy && owner is Player 
                    && currentLevel.actors[i].alive)
                {
                   

                    // A hit means the bullet is closer to the actor's center than the actor's
                    // hitCircleRadius.
                    if (Vector2.Distance(currentLevel.actors[i].ActorCenter, position) < currentLevel.actors[i].hitCircleRadius)
                    {

                        //deal damage
                        currentLevel.actors[i].health -= damage + Main.internalGame.player.additionalDamage;
                        // Counted once per actor hit, so a bullet passing through two enemies adds
                        // two.
                        currentLevel.pointHolder.enemyHits++;
                        // A positive cryTimer makes actors draw their damage overlay, as
                        // TutorialGiver.draw does.
                        currentLevel.actors[i].cryTimer = 10;

                        currentLevel.animinis.Add(new BulletDestroy(position, currentLevel.actors[i].bloodColor));
                        currentLevel.animinis.Add(new Riser(position, "" + (damage + Main.internalGame.player.additionalDamage),
                            .2f, Color.White));

                        // Knockback of 5 units along the bullet's angle, added to the target's
                        // current velocity.
                        currentLevel.actors[i].velocity += new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * 5;

                        Sound.playSound(Main.bloodSfx, 50);
                        Sound.playSound(Main.wallImpactSfx, 10);

                        // A bullet-stopping actor removes the bullet and, through usable, ends the
                        // loop.
                        if (currentLevel.actors[i].bulletStop)
                        {
                            currentLevel.projectiles.Remove(this);
                            usable = false;
                        }


                        // The explosion is offset from the body's center by the stick sprite's
                        // width/8 and height/2, and uses the owner's explosionRadius.
                        if (currentLevel.actors[i].health <= 0)
                        {
                            /*spawn explosion*/
                            currentLevel.explosions.Add(new Explosion(currentLevel.actors[i].ActorCenter + new Vector2(Main.stick.Width / 8, Main.stick.Height / 2), ref owner.currentLevel, owner.explosionRadius));
                        }

                        // A TP skill gives a 30% chance per hit to set poisonStack to 1.
                        if (((Player)owner).skills.Contains("TP"))
                            if (Info.percentChance(30))
                                currentLevel.actors[i].poisonStack = 1;//poison this enemy, if the player has the poison touch skill

                        //gibbing & explosion time
                        if (currentLevel.actors[i].canGib && currentLevel.actors[i].health <= 0)
                            if (Main.r.Next(100) < 5 || Main.internalGame.player.skills.Contains("EAG"))
                            {
                                // Next(100) < 5 is a 5% roll; the EAG skill makes gibbing certain
                                // on every killing hit of a gibbable actor.
                                currentLevel.actors[i].gibbed = true;

                                //handle Gibs here
                                int gibAmount = Main.r.Next(5) + 5 + Main.internalGame.player.additionalGibs;

                                Sound.playSound(Main.splatSfx, 10);
                                for (int j = 0; j < gibAmount; j++)
                                {
                                    // Gibs are spread by Info.randomCone over 60 degrees around
                                    // the bullet's angle and launched at its speed; the count is 5
                                    // to 9 plus the player's additionalGibs.
                                    float variedAngle = angle + Info.randomCone(MathHelper.ToRadians(60));

                                    Main.internalGame.currentLevel.gameObjects.Add(new Gib(position, variedAngle, speed));
                                }

                            }
                        }
                }

            }
        }


    }
}
