/*
 * Sets up a player character with its own speed, health, name and description in the constructor,
 * then draws the idle or move animation while alive and a still sprite once dead. Update passes
 * straight to the base player, and drawing finishes with the base draw after the sprite.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    public class Ranger : Player
    {
        public Ranger()
            : base()
        {
            // Keeps whatever movement speed the base constructor set as the default to return to.
            this.defaultMovementSpeed = movementSpeed;
            animationSpeed = 25;
            idleFrames = 3;
            moveFrames = 4;

            actorType = ACTORTYPE.Humanoid;

            health = 4;
            maxHealth = health;
            formalName = "Merlot";
            description = "Fires Faster";

        }

        public override void update(Level currLevel)
        {
            base.update(currLevel);
        }

        public override void draw()
        {
            // Lowercasing lets any capitalisation of the state match; any other state draws no
            // sprite here.
            animationState = animationState.ToLower();
            if (alive)
            {
                switch (animationState)
                {
                    case "idle":
                        // The per-frame speed uses integer division: 25 / 3 gives 8 for idle, and
                        // 25 / 4 gives 6 for move.
                        Animation.drawAnimatedSprite(Main.rangerIdle, idleFrames, animationSpeed / idleFrames, position,
                             facing, color * alpha, 1f, ref currentFrame, 0, layer);
                        break;
                    case "move":
                        Animation.drawAnimatedSprite(Main.rangerMove, moveFrames, animationSpeed / moveFrames, position,
                             facing, color * alpha, 1f, ref currentFrame, 0, layer);
                        break;
                }
            }
            else
                Main.spriteBatch.Draw(Main.rangerDead, position, null, color, 0f, Vector2.Zero, 1f, SpriteEffects.None, layer);
            base.draw();
        }
    }
}
