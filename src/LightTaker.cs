/*
 * Runs a faint enemy that seeks LightSource objects and removes them from the level. Without a
 * target it wanders and fades out. Once findLight locks a lamp, it waits a random delay, then
 * walks to a point beside the lamp while fading in. stealLights counts time near any lamp and
 * removes one after enough counts, clearing target. Damage is allowed only while a target is held,
 * and draw freezes movement during a steal.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    class LightTaker : Enemy
    {
        public LightSource target;
        public int stealTimer;
        public int waitTime;
        public int waitTimer;

        public LightTaker(Vector2 pos)
            : base(pos)
        {
            movementSpeed = 0.8f;
            defaultMovementSpeed = movementSpeed;
            animationSpeed = 25;
            idleFrames = 3;
            moveFrames = 4;
            health = 1;
            maxHealth = health;
            goldWorth = 0;
            projectileSpeed = 0.5f;
            inaccuracy = 0.2f;
            actorType = ACTORTYPE.Humanoid;
            destination = pos;

            shadowOnDeath = false;

            // Starts invisible. think shifts alpha by 0.01 per call within 0 to 0.75.
            alpha = 0;
            canGib = false;

            actTimer = Main.r.Next(1, 1000);

            bulletStop = false;

            bloodColor = Color.Black * 0.8f;
            // Random delay before approaching a locked lamp.
            waitTime = Main.r.Next(150, 250);
        }

        public override void update(Level currLevel)
        {
            base.update(currLevel);

            if (alive)
                think();
            else
                velocity *= 0.9f;

            if (liveTimer > Info.globalAIBegin)
                move();

            ActorCenter = new Vector2(Main.banditPlayerIdle.Width / idleFrames / 2, Main.banditPlayerIdle.Height / 2 + 3) + position;

            ActorBottomLeft = new Vector2(0, Main.banditPlayerIdle.Height) + position;
            ActorBottomRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, Main.banditPlayerIdle.Height) + position;

            ActorTopLeft = new Vector2(0, 0) + position;
            ActorTopRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, 0) + position;

            ActorCenterBottom = new Vector2(Main.banditPlayerIdle.Width / idleFrames / 2, Main.banditPlayerIdle.Height) + position;

            // Recomputed each tick, so a creature without a lamp cannot be hurt.
            takesDamage = false;
            if (target != null)
                takesDamage = true;
        }

        public void stealLights()
        {
            // Identify nearby light sources and "steal" them!
            for (int i = 0; i < Main.internalGame.currentLevel.gameObjects.Count; i++)
            {
                if (Main.internalGame.currentLevel.gameObjects[i] is LightSource)
                {
                    LightSource light = (LightSource)Main.internalGame.currentLevel.gameObjects[i];

                    // Range is measured to the same point think uses as destination, lamp position
                    // minus (5, 15), so arriving there is within 15. Lamps of exactly this color
                    // are skipped here and in findLight.
                    if (Vector2.Distance(position, light.position - new Vector2(5, 15)) < 15
                        && light.color != new Color(100, 255, 255, 255))
                    {
                        // Counts once per in-range lamp per call and resets only after a removal.
                        // The 96th count takes the lamp.
                        stealTimer++;

                        // Sets the level's lightProtector flag if this creature has no health left
                        // while beside a lamp.
                        if (health <= 0)
                        {
                            Main.internalGame.currentLevel.pointHolder.lightProtector = true;
                        }

                        if (stealTimer > 95)
                        {
                            // Steal it!
                            Main.internalGame.currentLevel.gameObjects.RemoveAt(i);
                            // Volume falls with the lamp's distance from the player, scaled to
                            // 90%.
                            Sound.playSound(Main.fireLitSfx, 0.8f, 10, 
                                Info.volumeFromDistance(light.position, Main.internalGame.player.position, light.size) * 0.9f);

                            Main.internalGame.currentLevel.animinis.Add(new Cloud(light.position));

                            stealTimer = 0;

                            // Get new target!
                            target = null;
                            // The next target waits its own full waitTime.
                            waitTimer = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Locks the first matching lamp in the scan and marks it targeted so two creatures never
        /// lock the same lamp.
        /// </summary>
        public void findLight()
        {
            if (target == null)
            {
                // Identify nearby light sources!
                for (int i = 0; i < Main.internalGame.currentLevel.gameObjects.Count; i++)
                {
                    if (Main.internalGame.currentLevel.gameObjects[i] is LightSource)
                    {
                        LightSource light = (LightSource)Main.internalGame.currentLevel.gameObjects[i];

                        // The first lamp in list order that is untargeted, within 150 of
                        // ActorCenter and not the skipped color is chosen.
                        if (!light.targeted && Vector2.Distance(ActorCenter, light.centerPos) < 150 
                            && light.color != new Color(100, 255, 255, 255))
                        {
                            target = (LightSource)Main.internalGame.currentLevel.gameObjects[i];
                            ((LightSource)Main.internalGame.currentLevel.gameObjects[i]).targeted = true;
                            break;
                        }
                    }
                }
            }
        }

        public void think()
        {
            if (target == null)
            {
                // Look for lighting!
                if (actTimer % 150 == 0)
                {
                    Vector2 randomSpot = position + new Vector2(Main.r.Next(-10, 10), Main.r.Next(-10, 10));
                    if (currentLevel.getTileAt(randomSpot.X, randomSpot.Y) is Ground)
                    {
                        destination = randomSpot;
                    }
                }

                // Fading out by 0.01 per call takes 75 calls to go from 0.75 to 0.
                alpha -= 0.01f;
            }
            else
            {
                // Move towards a nearby light source.
                waitTimer++;
                // The approach and fade-in start once waitTimer exceeds waitTime, for example on
                // call 151 when waitTime is 150.
                if (waitTimer > waitTime)
                {
                    destination = target.position - new Vector2(5, 15);
                    alpha += 0.01f;
                }
            }

            // draw multiplies by a further 0.8, so the creature is at most 60% opaque.
            Info.clamp(ref alpha, 0, 0.75f);
            findLight();

            // Lamps are taken only after liveTimer passes 300, though targeting and approach can
            // start earlier.
            if (liveTimer > 300)
                stealLights();
        }

        public override void onActorDeath()
        {
            Main.internalGame.currentLevel.animinis.Add(new ElectricityEffect(position + new Vector2(10, 0), Color.Black * 0.35f));
 	        base.onActorDeath();
        }

        public void move()
        {
            bool moving = false; // Has the AI walked or not?

            if (alive)
            {
                animationState = "idle";
                // Pushing stops within 3 units, and velocity is applied below without any tile
                // test.
                if (Vector2.Distance(position, destination) >= 3)
                {
                    // Scary, slow movement
                    if (position.X < destination.X)
                    {
                        velocity.X += (movementSpeed / 10) * Info.timeScale;
                        moving = true;
                    }
                    if (position.X > destination.X)
                    {
                        velocity.X -= (movementSpeed / 10) * Info.timeScale;
                        moving = true;
                    }

                    if (position.Y < destination.Y)
                    {
                        velocity.Y += (movementSpeed / 10) * Info.timeScale;
                        moving = true;
                    }
                    if (position.Y > destination.Y)
                    {
                        velocity.Y -= (movementSpeed / 10) * Info.timeScale;
                        moving = true;
                    }
                }
            }

            animationState = "idle";

            position += velocity;

            if (moving)
                animationState = "move";
        }

        public override void draw()
        {
            // Move at 0 movement speed while stealing
            if (stealTimer > 0)
            {
                // Set during draw, this makes the next move add no push while stealTimer is above
                // zero. Velocity already gained still carries the creature.
                movementSpeed = 0f;
                animationState = "idle";
            }
            else
                movementSpeed = defaultMovementSpeed;

            animationState = animationState.ToLower();

            if (alive)
            {
                switch (animationState)
                {
                    case ("idle"):
                        Animation.drawAnimatedSprite(Main.snatcherIdle, idleFrames, animationSpeed / idleFrames, position,
                            facing, color * alpha * (0.8f), 1f, ref currentFrame, 0, layer);
                        break;
                    case ("move"):
                        Animation.drawAnimatedSprite(Main.snatcherMove, moveFrames, animationSpeed / moveFrames, position,
                            facing, color * alpha * (0.8f), 1f, ref currentFrame, 0, layer);
                        break;
                }
            }

            // The color is multiplied by 0, so the corpse is fully transparent.
            if (!alive)
                Main.spriteBatch.Draw(Main.gib1, position, null, color * 0, 0, Vector2.Zero, 1f,
                    ((facing) == 1) ? SpriteEffects.FlipHorizontally : SpriteEffects.None,
                    layer);

            base.draw();
        }
    }
}
