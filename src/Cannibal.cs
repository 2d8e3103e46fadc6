/*
 * Defines a playable character with 1.30 movement speed and 3 health. It draws an idle or move
 * animation chosen by state, or a single dead sprite once it is not alive.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    public class Cannibal : Player
    {
        public Cannibal() : base()
        {
            this.movementSpeed = 1.30f;
            // This is copied after movementSpeed is set, so the default is 1.30 rather than the
            // base value.
            this.defaultMovementSpeed = movementSpeed;
            this.animationSpeed = 25;
            this.idleFrames = 3;
            this.moveFrames = 4;
            this.actorType = ACTORTYPE.Humanoid;
            this.health = 3;
            this.maxHealth = health;
            this.formalName = "Shiraz";
            this.description = "Occationally heals from killing enemies";
        }

        public override void update(Level currLevel)
        {
            base.update(currLevel);
        }

        public override void draw()
        {
            // Lowercasing lets any casing of idle or move match. Other states draw nothing while
            // alive, though base.draw still runs.
            animationState = animationState.ToLower();
            if (alive)
            {
                switch (animationState)
                {
                    default:
                        break;
                    case "idle":
                        Animation.drawAnimatedSprite(Main.cannibalIdle, idleFrames, animationSpeed/idleFrames, position, facing, color * alpha, 1f, ref currentFrame, 0f, layer);
                        break;
                    case "move":
                        Animation.drawAnimatedSprite(Main.cannibalMove, moveFrames, animationSpeed/moveFrames, position, facing, color * alpha, 1f, ref currentFrame, 0f, layer);
                        break;
                }
            }
            else
            {
                // The dead sprite uses color without alpha, unlike the animated sprites.
                Main.spriteBatch.Draw(Main.cannibalDead, position, null, color, 0, Vector2.Zero, 1, SpriteEffects.None, layer);
            }
            base.draw();
        }
    }
}
