/*
 * An enemy gunman that walks toward a chosen destination, shoots at the player with a pistol, and
 * slides to rest as a corpse once killed. Each update runs the base update, then think while
 * alive, then move, and last rebuilds the bounding points from the idle texture. Because of that
 * order, think reads the ActorCenter left by the previous update. draw advances holsterTimer, and
 * think reads it to decide whether to keep picking destinations near the player.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Quararo
{
    class Outlaw : Enemy
    {
        public Outlaw(Vector2 pos) : base(pos)
        {
            movementSpeed = 1f;
            defaultMovementSpeed = movementSpeed;
            animationSpeed = 25;
            idleFrames = 3;
            moveFrames = 4;
            health = 3f;
            maxHealth = health;
            // The gold reward is maximum health cut to an int, here 3.
            goldWorth = (int)maxHealth;
            projectileSpeed = 0.5f;
            inaccuracy = 0.2f;
            actorType = Actor.ACTORTYPE.Humanoid;
            currentWeapon = new EnemyPistol(this);
            destination = pos;
            // A random starting fireTimer and actTimer stagger outlaws spawned together, so they
            // don't fire or pick destinations on the same tick.
            currentWeapon.fireTimer = Main.r.Next(currentWeapon.fireSpeed);
            actTimer = Main.r.Next(1, 1000);
        }
        /// <summary>
        /// Counts draws since straightShot was last true. draw resets it to 0 whenever straightShot
        /// holds.
        /// </summary>
        public int holsterTimer;

        public int fireFrequency = 60;

        public override void update(Level currLevel)
        {
            base.update(currLevel);
            if (alive)
            {
                think();
            } else
            {
                // A dead outlaw keeps 99% of its velocity each update and still goes through move,
                // so a knocked-back body slides to a stop.
                velocity *= 0.99f;
            }
            move();

            if (poisonStack > 0)
            {
                color = Color.Lerp(Color.LightGreen, Color.White, 0.4f);
            }
            // The bounding points use one frame of the idle texture, its width divided by
            // idleFrames. They are set after move, so they match this tick's position.
            ActorCenter = new Vector2(Main.banditPlayerIdle.Width / idleFrames / 2, (Main.banditPlayerIdle.Height / 2 + 3)) + position;
            ActorBottomLeft = new Vector2(0, Main.banditPlayerIdle.Height) + position;
            ActorBottomRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, Main.banditPlayerIdle.Height) + position;
            ActorTopLeft = new Vector2(0, 0) + position;
            ActorTopRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, 0) + position;
            ActorCenterBottom = new Vector2(Main.banditPlayerIdle.Width / idleFrames / 2, Main.banditPlayerIdle.Height) + position;
        }

        public void think()
        {
            // The gun points at the player only while alerted with a straight shot. Otherwise its
            // aim angle is 0.
            currentWeapon.update(ActorCenter, alerted == true && straightShot ? Info.angleBetween(ActorCenter, Main.internalGame.player.ActorCenter) : 0f, 2f);
            try
            {
                if (alerted && Main.internalGame.currentLevel.player.alive)
                {
                    // Every 125 actTimer steps, while holsterTimer is below 20, a new destination
                    // is picked up to about 200 units from the player on each axis. After 20 draws
                    // without a straight shot, this retargeting stops.
                    if (actTimer % 125 == 0 && holsterTimer < 20)
                    {
                        destination = Main.internalGame.player.position + new Vector2(Main.r.Next(-200, 200), Main.r.Next(-200, 200));
                    }


                    int mark = 150;
                    color = Color.White;
                    // Tints the outlaw grey (150, 150, 150) when a scheduled shot falls within the
                    // next 40 steps. With fireFrequency 60, an actTimer of 25 matches at i = 35.
                    // This needs the player within 150 units, a straight shot and canFire;
                    // otherwise the white set just above stays.
                    for (int i = 0; i < 40; i++)
                    {
                        if (Vector2.Distance(ActorCenter, Main.internalGame.player.ActorCenter) < 150)
                        {
                            if (straightShot)
                            {
                                if ((actTimer + i) % fireFrequency == 0 && currentWeapon.canFire())
                                {
                                    color = new Color(mark, mark, mark);
                                }
                            }
                            
                        }
                    }
                    

                    if (Vector2.Distance(ActorCenter, Main.internalGame.player.ActorCenter) < 150)
                    {
                        if (straightShot)
                        {
                            // A shot also waits until liveTimer passes Info.globalAIBegin, and the
                            // gun's own fireTimer can still block it.
                            if (actTimer % fireFrequency == 0 && liveTimer > Info.globalAIBegin)
                            {
                                currentWeapon.fire(inaccuracy);
                            }
                        }                      
                    }
                } else
                {
                    // An unalerted outlaw wanders. Every 150 steps it picks a point within about
                    // 10 units and keeps it only if that tile is Ground.
                    if (actTimer % 150 == 0)
                    {
                        Vector2 des = position + new Vector2(Main.r.Next(-10, 10), Main.r.Next(-10, 10));
                        if (currentLevel.getTileAt(des.X, des.Y) is Ground)
                        {
                            destination = des;
                        }                        
                    }
                }
            }
            catch (Exception)
            {

            }
            
        }

        public override void onActorDeath()
        {
            Sound.playSound(Main.bodyHitSfx, 20);
            base.onActorDeath();
        }

        public void move()
        {
            bool moving = false;
            if (alive)
            {
                animationState = "idle";
                // Steering stops within 10 units of the destination. Each axis gains movementSpeed
                // / 10 times timeScale, which is 0.1 per update at speed 1 with a timeScale of 1.
                if (Vector2.Distance(position, destination) >= 10)
                {
                    if (position.X < destination.X)
                    {
                        velocity.X += movementSpeed / 10 * Info.timeScale;
                        moving = true;

                        if (Main.timer % 10 == 0)
                        {
                            currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
                        }
                    }
                    if (position.X > destination.X)
                    {
                        velocity.X -= movementSpeed / 10 * Info.timeScale;
                        moving = true;
                        if (Main.timer % 10 == 0)
                        {
                            currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
                        }
                    }

                    if (position.Y < destination.Y)
                    {
                        velocity.Y += movementSpeed / 10 * Info.timeScale;
                        moving = true;
                        if (Main.timer % 10 == 0)
                        {
                            currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
                        }
                    }
                    if (position.Y > destination.Y)
                    {
                        velocity.Y -= movementSpeed / 10 * Info.timeScale;
                        moving = true;
                        if (Main.timer % 10 == 0)
                        {
                            currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
                        }
                    }
                }
            }

            animationState = "idle";
            // Each axis is tested on its own, so an outlaw blocked on one axis can still slide
            // along the other.
            if (currentLevel.getTileAt(ActorCenter.X, ActorCenter.Y + velocity.Y) is Wall)
            {
                velocity.Y = 0;
            }
            if (currentLevel.getTileAt(ActorCenter.X + velocity.X, ActorCenter.Y) is Wall)
            {
                velocity.X = 0;
            }
            // The step is taken only if the tile 10 units below the predicted center is Ground.
            // Otherwise position stays put and velocity carries into the next try.
            if (currentLevel.getTileAt(ActorCenter.X + velocity.X, ActorCenter.Y + velocity.Y + 10) is Ground)
            {
                position += velocity;

                if (moving)
                {
                    animationState = "move";
                }
            }
        }

        public override void draw()
        {
            // Lowercasing lets a state stored with other casing still match the lowercase cases
            // below.
            animationState = animationState.ToLower();
            if (alive)
            {
                switch (animationState)
                {
                    case "idle":
                        Animation.drawAnimatedSprite(Main.outlawIdle, idleFrames, animationSpeed / idleFrames, position, facing, color, 1f, ref currentFrame, 0f, layer);
                        break;
                    case "move":
                        Animation.drawAnimatedSprite(Main.outlawMove, moveFrames, animationSpeed / moveFrames, position, facing, color, 1f, ref currentFrame, 0f, layer);
                        break;
                }
                // While cryTimer is positive, an overlay is drawn at layer - 0.1 and shares
                // currentFrame with the body animation.
                if (cryTimer > 0)
                {
                    switch (animationState)
                    {
                        case "idle":
                            Animation.drawAnimatedSprite(Main.cryIdle, idleFrames, animationSpeed / idleFrames, position, facing, Color.White * 0.9f, 1f, ref currentFrame, 0f, layer - 0.1f);
                            break;
                        case "move":
                            Animation.drawAnimatedSprite(Main.cryMove, moveFrames, animationSpeed / moveFrames, position, facing, Color.White * 0.9f, 1f, ref currentFrame, 0f, layer - 0.1f);
                            break;
                    }
                }

                if (!straightShot)
                {
                    holsterTimer++;
                } else
                {
                    holsterTimer = 0;
                }
                {
                    currentWeapon.draw();
                }
                
            }

            if (!alive)
            {
                // A corpse uses the gib texture if gibbed, else the dead sprite, flipped when
                // facing is 1.
                Main.spriteBatch.Draw(
                gibbed ? gibTexture : Main.outlawDead,
                position, null, color, 0f, Vector2.Zero, 1f, facing == 1 ? SpriteEffects.FlipHorizontally : SpriteEffects.None, layer);
            }

            base.draw();
        }
    }
}
