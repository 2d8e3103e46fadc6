/*
 * Playable character with movement speed 1.32 and 3 health, drawn from its own idle, move and dead
 * textures.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    public class Streaker : Player
    {
        public Streaker()
        {
            movementSpeed = 1.32f;
            defaultMovementSpeed = movementSpeed;
            animationSpeed = 25;
            idleFrames = 3;
            moveFrames = 4;

            actorType = ACTORTYPE.Humanoid;

            health = 3;
            maxHealth = health;

            formalName = "Pinera";
            description = "Runs faster, lower health";

        }

        public override void update(Level currLevel)
        {
            base.update(currLevel);
        }

        public override void draw()
        {
            animationState = animationState.ToLower();
            // Frame delay is animationSpeed divided by frame count in integer math: 25 / 3 = 8 for
            // idle and 25 / 4 = 6 for move. States other than idle and move draw nothing while
            // alive.
            if (alive)
                switch (animationState)
                {
                    case "idle":
                        Animation.drawAnimatedSprite(Main.streakerIdle, idleFrames, animationSpeed / idleFrames, position, facing, color * alpha, 1, ref currentFrame, 0, layer);
                        break;

                    case "move":
                        Animation.drawAnimatedSprite(Main.streakerMove, moveFrames, animationSpeed / moveFrames, position, facing, color * alpha, 1, ref currentFrame, 0, layer);
                        break;
                }
            else
                Main.spriteBatch.Draw(Main.streakerDead, position, null, color, 0, Vector2.Zero, 1, SpriteEffects.None, layer);

            base.draw();
        }


    }
}
