/*
 * An enemy that walks toward a chosen destination and fires three-shot bursts from an EnemyRifle.
 * Each update runs think while the rifleman is alive, which picks destinations and fires. It then
 * runs move, which steers and applies tile collisions, and finally recomputes the cached body
 * points. actTimer, read modulo several periods, schedules its decisions, and shotsToFire and
 * loadTimer form the burst-and-reload cycle. A dead rifleman keeps sliding with decaying velocity
 * and draws a corpse or gib sprite.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace Quararo
{
    class Rifleman : Enemy
    {
        /// <summary>
        /// Counts updates spent reloading after a burst is used up.
        /// </summary>
        int loadTimer;
        int shotsToFire = 3;

        public Rifleman(Vector2 pos) : base(pos)
        {
            movementSpeed = 1.0f;
            defaultMovementSpeed = movementSpeed;
            animationSpeed = 25;
            idleFrames = 3;
            moveFrames = 4;
            health = 7;
            maxHealth = health;
            // Gold reward equals max health, 7.
            goldWorth = (int)maxHealth;
            projectileSpeed = 0.5f;
            inaccuracy = 0.3f;
            actorType = ACTORTYPE.Humanoid;
            currentWeapon = new EnemyRifle(this);
            destination = pos;
            // Random starting values for fireTimer and actTimer keep different riflemen from
            // shooting and deciding on the same frames.
            currentWeapon.fireTimer = Main.r.Next(currentWeapon.fireSpeed);
            actTimer = Main.r.Next(1, 1000);
        }

        public override void update(Level currLevel)
        {
            base.update(currLevel);

            if (alive)
            {
                think();
            }

            else
            {
                // A dead rifleman is no longer steered, but its velocity keeps 99% per update and
                // move still applies it with collisions, so the body slides to a stop.
                velocity *= 0.99f;
            }

            move();

            // Body points use one idle frame: texture width divided by idleFrames. A 48-pixel
            // strip with 3 frames gives a 16-wide box with its center at x 8, and the center sits
            // 3 below mid-height.
            ActorCenter = new Vector2(Main.banditPlayerIdle.Width / idleFrames / 2, Main.banditPlayerIdle.Height / 2 + 3) + position;
            ActorBottomLeft = new Vector2(0, Main.banditPlayerIdle.Height) + position;
            ActorBottomRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, Main.banditPlayerIdle.Height) + position;
            ActorTopLeft = new Vector2(0, 0) + position;
            ActorTopRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, 0) + position;
            ActorCenterBottom = new Vector2(Main.banditPlayerIdle.Width / idleFrames / 2, Main.banditPlayerIdle.Height) + position;
        }

        public void think()
        {
            if(poisonStack > 0) { color = Color.Lerp(Color.LightGreen, Color.White, 0.4f);}

            // Aims at the player while alerted and at angle 0 otherwise.
            currentWeapon.update(ActorCenter, alerted ? Info.angleBetween(ActorCenter, Main.internalGame.player.ActorCenter) : 0, 2);

            // Any exception in the decision code is swallowed, which skips the rest of that
            // update's decision.
            try
            {
                if (alerted && Main.internalGame.currentLevel.player.alive)
                {
                    if (actTimer % 125 == 0)
                    {
                        // Every 125 actTimer ticks the rifleman picks a new target within -100 to
                        // 99 units of the player's position on each axis.
                        destination = Main.internalGame.player.position + new Vector2(Main.r.Next(-100, 100), Main.r.Next(-100, 100));

                    }

                    // No shooting until liveTimer passes Info.globalAIBegin, and only while
                    // straightShot is set and shots remain. Shots come one every 23 actTimer
                    // ticks.
                    if (liveTimer > Info.globalAIBegin)
                    {
                        if (straightShot && shotsToFire > 0)
                        {
                            if (actTimer % 23 == 0)
                            {
                                shotsToFire--;
                                currentWeapon.fire(inaccuracy);
                            }
                        }
                    }

                    // After the burst is used up, loadTimer counts updates and refills three shots
                    // once it passes 300, on the 301st update.
                    if (shotsToFire == 0)
                    {
                        loadTimer++;
                        if (loadTimer > 300)
                        {
                            shotsToFire = 3;
                            loadTimer = 0;
                        }
                    }

                }

                else if(actTimer % 150 == 0)
                {
                    // When not alerted, or once the player is dead, every 150 ticks the rifleman
                    // picks a spot within -10 to 9 units on each axis. It keeps that spot only if
                    // the tile there is Ground.
                    Vector2 temp = position + new Vector2(Main.r.Next(-10, 10), Main.r.Next(-10, 10));
                    if (currentLevel.getTileAt(temp.X, temp.Y) as Ground != null)
                    {
                        destination = temp;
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
            bool doTrail = false;

            if (alive)
            {
                animationState = "idle";

                // Steering stops within 10 units of the destination. Each axis still off target
                // gains movementSpeed/10 times Info.timeScale per update, which is 0.1 here at
                // timeScale 1, and drops a DustTrail on every tenth Main.timer tick.
                if (Vector2.Distance(position, destination) >= 10)
                {
                    if (position.X < destination.X)
                    {
                        velocity.X += movementSpeed / 10 * Info.timeScale;
                        doTrail = true;

                        if (Main.timer % 10 == 0)
                        { currentLevel.animinis.Add(new DustTrail(ActorCenterBottom)); }
                    }

                    if (position.X > destination.X)
                    {
                        velocity.X -= movementSpeed / 10 * Info.timeScale;
                        doTrail = true;

                        if (Main.timer % 10 == 0)
                        { currentLevel.animinis.Add(new DustTrail(ActorCenterBottom)); }
                    }

                    if (position.Y < destination.Y)
                    {
                        velocity.Y += movementSpeed / 10 * Info.timeScale;
                        doTrail = true;

                        if (Main.timer % 10 == 0)
                        { currentLevel.animinis.Add(new DustTrail(ActorCenterBottom)); }
                    }

                    if (position.Y > destination.Y)
                    {
                        velocity.Y -= movementSpeed / 10 * Info.timeScale;
                        doTrail = true;

                        if (Main.timer % 10 == 0)
                        { currentLevel.animinis.Add(new DustTrail(ActorCenterBottom)); }
                    }
                }
            }

            animationState = "idle";

            // Collision probes start from ActorCenter; a Wall one velocity step away on an axis
            // zeroes that velocity component.
            if (currentLevel.getTileAt(ActorCenter.X, ActorCenter.Y + velocity.Y) as Wall != null)
            {
                velocity.Y = 0;
            }

            if (currentLevel.getTileAt(ActorCenter.X + velocity.X, ActorCenter.Y) as Wall != null)
            {
                velocity.X = 0;
            }

            // The move is applied only when the tile one step ahead and 10 units below the center
            // is Ground. Otherwise position stays put this update and the animation stays idle.
            if (currentLevel.getTileAt(ActorCenter.X + velocity.X, ActorCenter.Y + velocity.Y + 10) as Ground != null)
            {
                position += velocity;
                if (doTrail) { animationState = "move"; }
            }
        }

        public override void draw()
        {
            // Lowercased so the switch cases match regardless of how the state was written.
            animationState = animationState.ToLower();

            if (alive)
            {
                switch (animationState)
                {
                    case "idle":
                        // Frame time is integer division: 25/3 gives 8 for idle, and 25/4 gives 6
                        // for move.
                        Animation.drawAnimatedSprite(Main.riflemanIdle, idleFrames, animationSpeed / idleFrames, position, facing, color, 1f, ref currentFrame, 0, layer);
                        break;

                    case "move":
                        Animation.drawAnimatedSprite(Main.riflemanMove, moveFrames, animationSpeed / moveFrames, position, facing, color, 1f, ref currentFrame, 0, layer);
                        break;


                }
                // While cryTimer is positive a white cry overlay is drawn at layer minus 0.1 in
                // the same state, sharing currentFrame with the body animation.
                if (cryTimer > 0)
                {
                    switch (animationState)
                    {
                        case "idle":
                            Animation.drawAnimatedSprite(Main.cryIdle, idleFrames, animationSpeed / idleFrames, position, facing, Color.White * 0.9f, 1f, ref currentFrame, 0, layer - 0.1f);
                            break;

                        case "move":
                            Animation.drawAnimatedSprite(Main.cryMove, moveFrames, animationSpeed / moveFrames, position, facing, Color.White * 0.9f, 1f, ref currentFrame, 0, layer - 0.1f);
                            break;


                    }
                }

                currentWeapon.draw();
            }

            if (!alive)
            {
                // The corpse uses gibTexture when gibbed and otherwise the rifleman death sprite,
                // flipped horizontally when facing is 1.
                Main.spriteBatch.Draw(gibbed ? gibTexture : Main.riflemanDead, position, null, color, 0f, Vector2.Zero, 1f, facing == 1 ? SpriteEffects.FlipHorizontally : SpriteEffects.None, layer);
            }


            base.draw();
        } 

    }
}
