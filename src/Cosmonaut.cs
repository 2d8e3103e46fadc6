/*
 * A player character with fixed stats: 3 health, animation speed 25, 3 idle frames and 4 move
 * frames. It draws from shared idle or move sheets, chosen by its lower-cased animation state, or
 * a single gib sprite once dead, and then hands on to the Player base draw.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    public class Cosmonaut : Player
    {
        public Cosmonaut()
            : base()
        {
            // This must come after base() has set movementSpeed, since it keeps that starting
            // value as the default.
            defaultMovementSpeed = movementSpeed;
            animationSpeed = 25;
            idleFrames = 3;
            moveFrames = 4;
            actorType = ACTORTYPE.Humanoid;
            health = 3;
            maxHealth = health;
            this.formalName = "Pino";
        }

        public override void update(Level currLevel)
        {
            base.update(currLevel);
        }

        public override void draw()
        {
            animationState = animationState.ToLower();

            if (alive)
            {
                // While alive, any animation state other than idle or move draws no body sprite at
                // all.
                switch (animationState)
                {
                    case "idle":
                        // The per-frame speed is the animation speed divided by the frame count,
                        // with integer division: 25 / 3 = 8 for idle and 25 / 4 = 6 for move.
                        Animation.drawAnimatedSprite(Main.cosmonautIdle, idleFrames, animationSpeed / idleFrames, this.position, this.facing, this.color * alpha, 1f, ref currentFrame, 0, layer);
                        break;
                    case "move":
                        Animation.drawAnimatedSprite(Main.cosmonautMove, moveFrames, animationSpeed / moveFrames, this.position, this.facing, this.color * alpha, 1f, ref currentFrame, 0, layer);
                        break;
                }
            }
            else
            {
                Main.spriteBatch.Draw(Main.gib1, this.position, null, this.color, 0, Vector2.Zero, 1, SpriteEffects.None, layer);
            }
            base.draw();
        }
    }
}
