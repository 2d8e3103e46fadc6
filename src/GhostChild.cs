/*
 * A ghost enemy that drifts toward targets and slows the player when close. Each update runs the
 * Enemy base logic, chooses a destination in think, steers toward it in move, rebuilds its
 * bounding points, and, while alive and near the player, adds to the player's speedHinderance.
 * think follows the player with a jittered target when alerted, and otherwise wanders in short
 * random steps over Ground tiles. move turns the destination into velocity and checks it against
 * Wall and Ground tiles before applying it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Quararo
{
    class GhostChild : Enemy
    {
        int hitTimer = 100;
        /// <summary>
        /// Extra opacity multiplied into a colour that is already black at 0.9, giving about 0.45
        /// overall.
        /// </summary>
        float drawAlpha = 0.5f;
        public GhostChild(Vector2 pos)
            : base(pos)
        {
            canGib = false;
            bloodColor = Color.Cyan;
            shadowOnDeath = false;
            goldWorth = 0;
            movementSpeed = 1;
            defaultMovementSpeed = movementSpeed;
            animationSpeed = 25;
            idleFrames = 1;
            moveFrames = 2;
            health = 1f;
            maxHealth = health;
            projectileSpeed = 0.5f;
            inaccuracy = 0.2f;
            actorType = ACTORTYPE.Non_Humanoid;
            destination = pos;
            color = Color.Black * 0.9f;
            bloodColor = Color.Black;
            drawShadow = false;
            // Random starting actTimer, which think tests modulo 150, so different ghosts do not
            // share the same wander phase.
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
                // A dead ghost keeps sliding: its velocity shrinks by 10% per update and move
                // still applies it.
                velocity *= 0.9f;
            }
            move();
            // The bounding points use the frame size of the bandit idle sheet, not the ghost's own
            // sprite.
            ActorCenter = new Vector2(10, 21) + position;
            ActorBottomLeft = new Vector2(0, Main.banditPlayerIdle.Height) + position;
            ActorBottomRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, Main.banditPlayerIdle.Height) + position;
            ActorTopLeft = new Vector2(0, 0) + position;
            ActorTopRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, 0) + position;
            ActorCenterBottom = new Vector2(Main.banditPlayerIdle.Width / idleFrames / 2, Main.banditPlayerIdle.Height) + position;

            // A living ghost within 2.5 times the player's hit radius adds 0.02 per update until
            // the value reaches 0.85; cloaked players are not affected. Starting from 0, it takes
            // 43 updates and stops just above 0.85.
            if (Vector2.Distance(Main.internalGame.player.ActorCenter, ActorCenter) < Main.internalGame.player.hitCircleRadius * 2.5f && alive && !Main.internalGame.player.cloaked && Main.internalGame.player.speedHinderance < 0.85)
            {
                Main.internalGame.player.speedHinderance += 0.02f;
            }
        }

        public void slice()
        {
           
        }

        public void think()
        {
            // Any exception raised in this block, such as from a tile lookup, is caught and
            // ignored, and the destination stays as it was.
            try
            {
                hitTimer--;
                if (alerted && Main.internalGame.currentLevel.player.alive)
                {
                    // Any integer modulo 1 is 0, so an alerted ghost picks a new target every
                    // update, offset from -15 to 14 units from the player's position.
                    if (actTimer % 1 == 0)
                    {
                        destination = Main.internalGame.player.position + new Vector2(Main.r.Next(-15, 15), Main.r.Next(-15, 15));
                    }
                }
                else
                {

                    if (actTimer % 150 == 0)
                    {
                        // Wander step of -10 to 9 units on each axis. It is kept only if the tile
                        // there is Ground.
                        Vector2 newDest = position + new Vector2(Main.r.Next(-10, 10), Main.r.Next(-10, 10));
                        if (currentLevel.getTileAt(newDest.X, newDest.Y) is Ground)
                        {
                            destination = newDest;
                        }
                    }
                    
                }
            }
            catch(Exception)
            {

            }
            
            
        }

        public override void onActorDeath()
        {
            // The death burst is placed at the same (10, 21) offset that is used for ActorCenter.
            Main.internalGame.currentLevel.animinis.Add(new BulletDestroy(position + new Vector2(10, 21), bloodColor));
            base.onActorDeath();
        }

        public void move()
        {
            bool moved = false;
            if (alive)
            {
                animationState = "idle";
                // Inside 15 units of the destination no acceleration is added and the ghost coasts
                // on its current velocity.
                if (Vector2.Distance(position, destination) >= 15)
                {
                    if (position.X < destination.X)
                    {
                        // At speed 1 this adds 0.1 per axis per update. Nothing in this method
                        // damps velocity while alive, so it keeps building until a wall zeroes
                        // that axis.
                        velocity.X += movementSpeed / 10;
                        moved = true;
                    }
                    if (position.X > destination.X)
                    {
                        velocity.X -= movementSpeed / 10;
                        moved = true;
                    }
                    if (position.Y < destination.Y)
                    {
                        velocity.Y += movementSpeed / 10;
                        moved = true;
                    }
                    if (position.Y > destination.Y)
                    {
                        velocity.Y -= movementSpeed / 10;
                        moved = true;
                    }
                }
            }
            // The state is reset to idle here and becomes "move" only when a steering step was
            // taken and the move was applied.
            animationState = "idle";
            
            // Each axis is tested on its own from the centre, so a wall zeroes only the blocked
            // component and the ghost can slide along it.
            if (currentLevel.getTileAt(ActorCenter.X, ActorCenter.Y + velocity.Y) is Wall)
            {
                velocity.Y = 0;
            }

            if (currentLevel.getTileAt(ActorCenter.X + velocity.X, ActorCenter.Y) is Wall)
            {
                velocity.X = 0;
            }

            // The combined step is applied only if it lands on Ground. Otherwise the ghost stays
            // still this update but keeps its velocity.
            if (currentLevel.getTileAt(ActorCenter.X + velocity.X, ActorCenter.Y + velocity.Y) is Ground)
            {
                this.position += velocity;
                if (moved)
                {
                    animationState = "move";
                }
            }
        }

        public override void draw()
        {
            animationState = animationState.ToLower();
            // Colour, blood colour and shadow are set again on every draw, so changes made
            // elsewhere do not last.
            color = Color.Black * 0.9f;
            bloodColor = Color.Black;
            drawShadow = false;
            if (alive)
            {
                switch (animationState)
                {
                    case "idle":
                        Animation.drawAnimatedSprite(Main.ghostChildIdle, idleFrames, animationSpeed / idleFrames, position, facing, color * drawAlpha, 1, ref currentFrame, 0, layer);
                        break;
                    case "move":
                        Animation.drawAnimatedSprite(Main.ghostChildMove, moveFrames, animationSpeed / moveFrames, position, facing, color * drawAlpha, 1, ref currentFrame, 0, layer);
                        break;
                }

            }
            base.draw();
        }

       
    }
}
