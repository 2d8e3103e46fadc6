/*
 * Runs a slow enemy that walks toward a destination, fires a three-bullet spread at the player
 * when it is alerted and near, and sometimes absorbs nearby player projectiles as a shield. update
 * calls the base update, then think only while alive, then move, and then rebuilds the actor's
 * corner and center points from one frame of the banditPlayerIdle sheet. think and move read the
 * ActorCenter from the previous update, since it is rebuilt at the end. draw depends on the
 * animationState set by move and on shieldDisplayTimer, which think sets and counts down.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    class Heavy : Enemy
    {
        /// <summary>
        /// This counts down in think each tick and is set to 30 on an absorb. draw shows the
        /// orbiting shield while it is positive.
        /// </summary>
        public int shieldDisplayTimer;
        public float shieldSpinTimer;
        /// <summary>
        /// A volley needs actTimer to be a multiple of fireFrequency·6, which is 360 at the default
        /// of 60.
        /// </summary>
        public int fireFrequency = 60;

        public Heavy(Vector2 pos): base(pos)
        {
            movementSpeed = 1.0f;
            defaultMovementSpeed = movementSpeed;
            animationSpeed = 25;
            idleFrames = 3;
            moveFrames = 4;
            health = 7f;
            maxHealth = health;
            goldWorth = (int)maxHealth;
            projectileSpeed = 0.5f;
            inaccuracy = 0.2f;


            actorType = ACTORTYPE.Humanoid;
            currentWeapon = new EnemyPistol(this);

            destination = pos;
            // Random starting values for the weapon timer and actTimer spread out the timing of
            // several Heavies, because the actTimer modulo checks in think then land on different
            // ticks.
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
                // A dead Heavy gets no steering but keeps sliding, with velocity losing 1% each
                // tick. move still applies the wall and ground checks and adds the velocity.
                velocity *= 0.99f;
            }
            move();
            if (poisonStack > 0)
            {
                color = Color.Lerp(Color.LightGreen, Color.White,0.4f);
            }
            // The bounds come from a single frame (sheet width / idleFrames, integer division),
            // with the center 3 pixels below the middle. A 48-pixel-wide sheet with 3 frames gives
            // a 16-pixel frame and a center x of 8.
            ActorCenter = new Vector2(Main.banditPlayerIdle.Width / idleFrames / 2, Main.banditPlayerIdle.Height/2 + 3) + position;
            ActorBottomLeft = new Vector2(0, Main.banditPlayerIdle.Height) + position;
            ActorBottomRight = new Vector2(Main.banditPlayerIdle.Width/idleFrames, Main.banditPlayerIdle.Height) + position;
            ActorTopLeft = new Vector2(0, 0) + position;
            ActorTopRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, 0) + position;
            ActorCenterBottom = new Vector2(Main.banditPlayerIdle.Width / idleFrames / 2, Main.banditPlayerIdle.Height) + position;



        }


        public void think()
        {
            // The weapon aims at the player only once alerted. Otherwise it points at angle 0.
            currentWeapon.update(ActorCenter, alerted? Info.angleBetween(ActorCenter, Main.internalGame.player.ActorCenter) : 0, 2f);

            shieldDisplayTimer--;

            // On ticks where percentChance(28) passes, each player-owned projectile within 1.5 ×
            // hitCircleRadius of the center is handled. An explosive one stays in the list with
            // fuse set to 0, and any other one is removed with a flash, an "Absorb" label, a sound
            // and 30 ticks of shield display.
            if (Info.percentChance(28))
            {
                for (int i = 0; i < Main.internalGame.currentLevel.projectiles.Count; i++)
                {
                    if (Main.internalGame.currentLevel.projectiles[i].owner is Player)
                    {
                        if (Vector2.Distance(Main.internalGame.currentLevel.projectiles[i].position, ActorCenter) < hitCircleRadius*1.5f)
                        {
                            if (Main.internalGame.currentLevel.projectiles[i].explosive)
                            {
                                Main.internalGame.currentLevel.projectiles[i].fuse = 0;
                            }
                            else
                            {
                                Main.internalGame.currentLevel.animinis.Add(new BulletDestroy(Main.internalGame.currentLevel.projectiles[i].position, Color.White));
                                // After RemoveAt(i) the next projectile shifts into index i, so i
                                // steps back to check it this pass.
                                Main.internalGame.currentLevel.projectiles.RemoveAt(i);
                                i--;
                                Main.internalGame.currentLevel.animinis.Add(new Riser(position, "Absorb", 0.2f, Color.White));
                                Sound.playSound(Main.wallImpactSfx, 1f);
                                shieldDisplayTimer = 30;
                            }



                        }
                    }
                }
            }

            // Any exception in the decision block is caught and ignored, so the rest of this
            // tick's choices are skipped while update still goes on to move.
            try {
                if (alerted && Main.internalGame.currentLevel.player.alive)
                {
                    // Every 125 actTimer ticks the destination moves to a random point around the
                    // player's position, from -200 to 199 on each axis because Next's upper bound
                    // is exclusive.
                    if (actTimer % 125 == 0)
                    {
                        destination = Main.internalGame.player.position + new Vector2(Main.r.Next(-200, 200), Main.r.Next(-200, 200));
                    }
                    // Firing needs the player within 150 units, straightShot, the fireFrequency·6
                    // tick and liveTimer past Info.globalAIBegin. The volley is three shots at the
                    // weapon rotation and ±π/3 (60°).
                    if (Vector2.Distance(ActorCenter, Main.internalGame.player.ActorCenter) < 150)
                    {
                        if (straightShot)
                        {
                            if (actTimer % (fireFrequency * 6) == 0)
                            {
                                if (liveTimer > Info.globalAIBegin)
                                {
                                    Sound.playSound(Main.pistolSfx, 0);
                                    Main.internalGame.currentLevel.projectiles.Add(new EnemyProjectile(currentWeapon.rotation, ActorCenter, 2f, this, 1f, Color.White));
                                    Main.internalGame.currentLevel.projectiles.Add(new EnemyProjectile(currentWeapon.rotation + MathHelper.Pi / 3f, ActorCenter, 2f, this, 1, Color.White));
                                    Main.internalGame.currentLevel.projectiles.Add(new EnemyProjectile(currentWeapon.rotation - MathHelper.Pi / 3f, ActorCenter, 2f, this, 1, Color.White));
                                }
                            }
                        }
                    }

                }
                else
                {
                    // When not alerted, or when the player is dead, every 150 ticks it tries a
                    // point within -10..9 of its position on each axis. It takes that point only
                    // if the tile there is Ground, and otherwise keeps the old destination.
                    if (actTimer % 150 == 0)
                    {
                        Vector2 test = position + new Vector2(Main.r.Next(-10, 10), Main.r.Next(-10, 10));
                        if (currentLevel.getTileAt(test.X, test.Y) is Ground)
                        {
                            destination = test;
                        }
                    }
                }
            } catch (Exception)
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

			// cryTimer counts down on every move call, alive or not. draw shows the hurt overlay
			// while it is positive.
			cryTimer--;
            if (alive)
            {
                animationState = "idle";
                // Inside 10 units no push is applied. Otherwise each axis accelerates toward the
                // destination by movementSpeed/10 × timeScale, which is 0.1 per tick at speed 1
                // and scale 1. A dust trail is added on each 10th global timer tick per axis that
                // moves.
                if (Vector2.Distance(position, destination) >= 10)
                {
                    if (position.X < destination.X)
                    {
                        velocity.X += (movementSpeed / 10) * Info.timeScale;
                        moving = true;
                        if (Main.timer % 10 == 0)
                        {
                            currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
                        }
                    }
                    if (position.X > destination.X)
                    {
                        velocity.X -= (movementSpeed / 10) * Info.timeScale;
                        moving = true;
                        if (Main.timer % 10 == 0)
                        {
                            currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
                        }
                    }
                    if (position.Y < destination.Y)
                    {
                        velocity.Y += (movementSpeed / 10) * Info.timeScale;
                        moving = true;
                        if (Main.timer % 10 == 0)
                        {
                            currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
                        }
                    }
                    if (position.Y > destination.Y)
                    {
                        velocity.Y -= (movementSpeed / 10) * Info.timeScale;
                        moving = true;
                        if (Main.timer % 10 == 0)
                        {
                            currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
                        }
                    }
                }
            }
            // The state is reset to idle so that only a move that actually happens below switches
            // it to "move".
            animationState = "idle";


            // The tile probes use the center plus velocity, with Y checked before X and the
            // blocked axis zeroed. Position advances only if the tile 10 units below the next
            // center is Ground, so the Heavy stops rather than step off walkable tiles.
            if (currentLevel.getTileAt(ActorCenter.X, ActorCenter.Y + velocity.Y) is Wall)
            {
                velocity.Y = 0;
            }
            if (currentLevel.getTileAt(ActorCenter.X + velocity.X, ActorCenter.Y) is Wall)
            {
                velocity.X = 0;
            }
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
            // The state string is lowercased so the switch cases match.
            animationState = animationState.ToLower();
            if (alive)
            {
                switch (animationState)
                {
                    case "idle":
                        Animation.drawAnimatedSprite(Main.heavyIdle, idleFrames, animationSpeed / idleFrames, position, facing, color, 1f, ref currentFrame, 0, layer); break;

                    case "move":
                        Animation.drawAnimatedSprite(Main.heavyMove, moveFrames, animationSpeed / moveFrames, position, facing, color, 1f, ref currentFrame,0, layer);
                        break;


                }


                // The hurt overlay shares currentFrame with the body animation and is drawn at
                // depth layer - 0.1 so it lines up with the body.
                if (cryTimer > 0)
                {
                    switch (animationState)
                    {
                        case "idle":
                            Animation.drawAnimatedSprite(Main.cryIdle, idleFrames, animationSpeed / idleFrames, position, facing, Color.White * 0.9f, 1f, ref currentFrame, 0, layer - 0.1f); break;

                        case "move":
                            Animation.drawAnimatedSprite(Main.cryMove, moveFrames, animationSpeed / moveFrames, position, facing, Color.White * 0.9f, 1f, ref currentFrame,0, layer - 0.1f);
                            break;


                    }
                }

                currentWeapon.draw();
                if (shieldDisplayTimer > 0)
                {
                    shieldSpinTimer += 0.09f;
                    // The shield orbits an oval around a point offset (13, 3) from position, with
                    // its angle advanced by 0.09 per drawn frame.
                    Main.spriteBatch.Draw(Main.shield, position + new Vector2(13, 3) + Info.PolarToVector2(5, shieldSpinTimer, 1.3f,0.5f), Color.White * 0.3f);
                }
            }
            if (!alive)
            {
                // The corpse uses gibTexture when gibbed and is flipped horizontally when facing
                // is 1.
                Main.spriteBatch.Draw((gibbed ? gibTexture : Main.heavyDead), position, null, color, 0, Vector2.Zero, 1, facing == 1? SpriteEffects.FlipHorizontally: SpriteEffects.None, layer);
            }


            base.draw();

            
        }
    }
}
