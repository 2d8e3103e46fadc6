/*
 * A small plant enemy tied to the Pod that created it. It wanders near the player, fires thorn
 * shots on a fixed cycle of its act timer, and reports its death back to the Pod. Each update runs
 * think for decisions, then move for wall-checked steering over ground, then rebuilds the hitbox
 * corners. Draw chooses the idle or move animation from the state that move sets, with a cry
 * overlay while cryTimer runs.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Quararo
{
    class Plantoid : Enemy
    {
        private Pod creator;
        /// <summary>
        /// A thorn is fired only on ticks where actTimer is an exact multiple of this value.
        /// </summary>
        public int fireFrequency = 160;

        public Plantoid(Vector2 pos, Pod creator) : base(pos)
        {
            this.creator = creator;
            movementSpeed = 1f;
            defaultMovementSpeed = movementSpeed;
            animationSpeed = 25;
            idleFrames = 3;
            moveFrames = 4;
            health = 5;
            maxHealth = health;
            goldWorth = 1;
            projectileSpeed = 0.5f;
            inaccuracy = 0.2f;
            actorType = ACTORTYPE.Humanoid;
            currentWeapon = new EmptyHand(this);
            destination = pos;
            // Random starting fire and act timers stagger plantoids spawned together, so they do
            // not move or shoot in lockstep.
            currentWeapon.fireTimer = Main.r.Next(currentWeapon.fireSpeed);
            canGib = false;
            actTimer = Main.r.Next(1, 1000);
        }

        public override void update(Level currLevel)
        {
            base.update(currLevel);
            // A dead plantoid skips think and loses 1% of its velocity per update, but move still
            // runs.
            if (alive)
                think();
            else
                velocity *= 0.99f;
            move();

            if (poisonStack > 0)
            {
                color = Color.Lerp(Color.LightGreen, Color.White, 0.4f);
            }

          

            // Hitbox points come from the bandit idle sheet, using the sheet width divided by
            // idleFrames as the frame width. A 48-pixel sheet with 3 frames gives 16-pixel frames,
            // so the center sits 8 pixels in and 3 pixels below mid-height.
            ActorCenter = new Vector2(Main.banditPlayerIdle.Width / idleFrames / 2, Main.banditPlayerIdle.Height / 2 + 3) + position;
            ActorBottomLeft = new Vector2(0, Main.banditPlayerIdle.Height) + position;
            ActorBottomRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, Main.banditPlayerIdle.Height) + position;
            ActorTopLeft = new Vector2(0, 0) + position;
            ActorTopRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, 0) + position;
            ActorCenterBottom = new Vector2(Main.banditPlayerIdle.Width / idleFrames / 2, Main.banditPlayerIdle.Height) + position;
        }

        public void think()
        {
            // The weapon aims at the player once alerted and at angle 0 otherwise. The ThornShot
            // below uses its rotation as the shot direction.
            currentWeapon.update(ActorCenter, alerted ? Info.angleBetween(ActorCenter, Main.internalGame.player.ActorCenter) : 0, 2);
            // Any exception raised while deciding is caught and ignored, which ends this frame's
            // decisions.
            try
            {
                if (Main.internalGame.currentLevel.player.alive)
                {
                    // Every 50 act ticks the target is re-rolled to a point up to 200 pixels from
                    // the player on each axis; Next gives -200 to 199.
                    if (actTimer % 50 == 0)
                    {
                        this.destination = Main.internalGame.player.position + new Vector2(Main.r.Next(-200, 200), Main.r.Next(-200, 200));
                    }


                    int mark = 150;
                    // This looks 40 ticks ahead. If a shot is due within that window while the
                    // player is near and in line, the plantoid tints grey (150, 150, 150) as a
                    // warning.
                    for (int i = 0; i < 40; i++)
                    {
                        if (Vector2.Distance(ActorCenter, Main.internalGame.player.ActorCenter) < 150 && straightShot && (actTimer + i) % fireFrequency == 0 && currentWeapon.canFire())
                        {
                            color = new Color(mark, mark, mark);
                        }
                    }

                    // Firing needs the player within 150 pixels, a straight shot, the exact tick,
                    // and liveTimer past Info.globalAIBegin. canFire is not part of this test.
                    if (Vector2.Distance(ActorCenter, Main.internalGame.player.ActorCenter) < 150 && straightShot && actTimer % fireFrequency == 0 && liveTimer > Info.globalAIBegin)
                    {
                        
                            Main.internalGame.currentLevel.projectiles.Add(new ThornShot(currentWeapon.rotation, ActorCenter, 2, this, 1, Color.White));
                        
                    }
                }
                else
                {
                    // With the player dead, every 150 ticks the plantoid picks a spot within 10
                    // pixels and accepts it only if that tile is Ground.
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
            catch (Exception) { }
        }

        public override void onActorDeath()
        {
            Sound.playSound(Main.bodyHitSfx, 20);

            // The Pod's count of live spawns is updated before the base death handling runs.
            creator.spawnCount--;
            base.onActorDeath();
        }

        public void move()
        {
            bool moving = false;
            if (alive)
            {
                animationState = "idle";
                // Within 10 pixels of the destination no thrust is added, so the existing velocity
                // carries on.
                if (Vector2.Distance(position, destination) < 10)
                {
                }
                else
                {
                    // Each axis gains movementSpeed / 10 times timeScale per update toward the
                    // destination, which is 0.1 at speed 1 and scale 1. Dust appears on frames
                    // where Main.timer is a multiple of 10, once per moving axis.
                    if (position.X < destination.X)
                    {
                        velocity.X += (movementSpeed / 10f) * Info.timeScale;
                        moving = true;
                        if (Main.timer % 10 == 0)
                        {
                            currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
                        }
                    }
                    if (position.X > destination.X)
                    {
                        velocity.X -= (movementSpeed / 10f) * Info.timeScale;
                        moving = true;
                        if (Main.timer % 10 == 0)
                        {
                            currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
                        }
                    }
                    if (position.Y < destination.Y)
                    {
                        velocity.Y += (movementSpeed / 10f) * Info.timeScale;
                        moving = true;
                        if (Main.timer % 10 == 0)
                        {
                            currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
                        }
                    }
                    if (position.Y > destination.Y)
                    {
                        velocity.Y -= (movementSpeed / 10f) * Info.timeScale;
                        moving = true;
                        if (Main.timer % 10 == 0)
                        {
                            currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
                        }
                    }
                }
            }
            else
            {
                animationState = "idle";
            }
            // Walls zero the velocity one axis at a time, probed from the center one velocity step
            // ahead.
            if (currentLevel.getTileAt(ActorCenter.X, ActorCenter.Y + velocity.Y) is Wall)
            {
                velocity.Y = 0;
            }
            if (currentLevel.getTileAt(ActorCenter.X + velocity.X, ActorCenter.Y) is Wall)
            {
                velocity.X = 0;
            }

            // Position changes only when the tile 10 pixels below the predicted center is Ground.
            // Otherwise the plantoid holds still, keeps its velocity and stays idle.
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
            animationState = animationState.ToLower();
            if (alive)
            {
                switch (animationState)
                {
                    case "idle":
                        Animation.drawAnimatedSprite(Main.plantoidIdle, idleFrames, (animationSpeed / idleFrames), position, facing, color, 1, ref currentFrame, 0, layer);
                        break;
                    case "move":
                        Animation.drawAnimatedSprite(Main.plantoidMove, moveFrames, (animationSpeed / moveFrames), position, facing, color, 1, ref currentFrame, 0, layer);
                        break;
                }
                if (cryTimer > 0)
                {
                    switch (animationState)
                    {
                        case "idle":
                            // The cry overlay shares the body's frame counter so both animate in
                            // step, and it is drawn at a depth 0.1 lower.
                            Animation.drawAnimatedSprite(Main.cryIdle, idleFrames, (animationSpeed / idleFrames), position, facing, Color.White * 0.9f, 1, ref currentFrame, 0, layer - 0.1f);
                            break;
                        case "move":
                            Animation.drawAnimatedSprite(Main.cryMove, moveFrames, (animationSpeed / moveFrames), position, facing, Color.White * 0.9f, 1, ref currentFrame, 0, layer - 0.1f);
                            break;
                    }
                }

                currentWeapon.draw();
            }
            if (!alive)
            {
                // A corpse shows the gib texture if gibbed and the dead sprite otherwise, flipped
                // horizontally when facing is 1.
                Main.spriteBatch.Draw((gibbed ? gibTexture : Main.plantoidDead), position, null, color, 0, Vector2.Zero, 1f, (facing == 1 ? SpriteEffects.FlipHorizontally : SpriteEffects.None), layer);
            }
            base.draw();
        }

    }
}
