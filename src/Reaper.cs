/*
 * A playable character named "Hemlock" with 5 health and a starting "Second Chance" item. Its draw
 * picks the idle or move strip from animationState, or draws a gib sprite when dead, and then
 * calls the base draw.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    public class Reaper : Player
    {
        public Reaper()
        {
            // Copies the movement speed the base constructor set, as the default speed.
            defaultMovementSpeed = movementSpeed;
            animationSpeed = 25;

            idleFrames = 3;
            moveFrames = 4;

            actorType = ACTORTYPE.Humanoid;

            health = 5; maxHealth = health;

            formalName = "Hemlock";

            items.Add("Second Chance");
        }

        public override void update(Level currLevel)
        {
            base.update(currLevel);
        }

        public override void draw()
        {

            // Lowercased so that any capitalisation of "idle" or "move" matches the cases below.
            animationState = animationState.ToLower();

            if (alive)
            {
                switch (animationState)
                {
                    case "idle":
                        // The per-frame time is animationSpeed divided by the frame count, so the
                        // 3-frame idle and 4-frame move cycles each take about 25 ticks.
                        Animation.drawAnimatedSprite(Main.reaperIdle, idleFrames, animationSpeed / idleFrames, position, facing, color * alpha, 1, ref currentFrame, 0, layer);
                        break;
                    case "move":
                        Animation.drawAnimatedSprite(Main.reaperMove, moveFrames, animationSpeed / moveFrames, position, facing, color * alpha, 1, ref currentFrame, 0, layer);
                        break;
                    // Other animation states draw no sprite here, though the base draw still runs.
                    default:
                        break;
                }
            }
            else
            {
                // The dead sprite uses color without alpha and does not flip with facing.
                Main.spriteBatch.Draw(Main.gib1, position, null, color, 0, Vector2.Zero, 1, SpriteEffects.None, layer);
            }

            base.draw();
        }
    }
}
