/*
 * Defines a playable character with 3 health and a low inaccuracy of 0.01. It draws an idle or
 * move animation chosen by state, or a dead sprite once it is not alive.
 */
using System;
using Microsoft.Xna.Framework;

namespace Quararo
{
    public class Sharpshooter : Player
    {
        public Sharpshooter() : base()
        {
            // movementSpeed is not changed here, so the default copies whatever the base
            // constructor set.
            this.defaultMovementSpeed = movementSpeed;
            this.animationSpeed = 25;
            this.idleFrames = 3;
            this.moveFrames = 4;
            this.actorType = ACTORTYPE.Humanoid;
            this.health = 3;
            this.maxHealth = health;
            this.inaccuracy = 0.01f;
            this.formalName = "Malbec";
        }

        public override void update(Level currLevel)
        {
            base.update(currLevel);
        }

        public override void draw()
        {
            // Any casing of idle or move matches. Other states draw nothing while alive, but
            // base.draw still runs.
            animationState = animationState.ToLower();
            if (alive)
            {
                switch (animationState)
                {
                    default:
                        break;
                    case "idle":
                        Animation.drawAnimatedSprite(Main.sharpshooterIdle, idleFrames, animationSpeed/idleFrames, position, facing, color * alpha, 1f, ref currentFrame, 0f, layer);
                        break;
                    case "move":
                        Animation.drawAnimatedSprite(Main.sharpshooterMove, moveFrames, animationSpeed/moveFrames, position, facing, color * alpha, 1f, ref currentFrame, 0f, layer);
                        break;
                }
            }
            else
            {
                // The dead sprite is drawn with color alone, ignoring alpha.
                Main.spriteBatch.Draw(Main.sharpshooterDead, position, null, color, 0, Vector2.Zero, 1, Microsoft.Xna.Framework.Graphics.SpriteEffects.None, layer);
            }
            base.draw();
        }
    }
}
