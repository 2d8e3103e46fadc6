/*
 * Defines a playable character variant. The constructor sets its health, name and animation frame
 * counts, update passes straight to Player, and draw chooses the idle or run sheet from
 * animationState, or a still corpse sprite once the character is dead.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace Quararo
{
    public class Bandit : Player
    {
        public Bandit()
        {
            // The inherited movementSpeed is kept as the baseline speed.
            defaultMovementSpeed = movementSpeed;
            animationSpeed = 25;


            
            idleFrames = 3;
            moveFrames = 4;
            
            actorType = ACTORTYPE.Humanoid;
            health = 5f;
            maxHealth = health;
            formalName = "Zinfandel";
        }

        public override void update(Level currLevel)
        {
            base.update(currLevel);

        }
        public override void draw()
        {
            // Lower-cased so the case labels match whatever casing was used to set the state. Any
            // other state draws nothing while alive.
            animationState = animationState.ToLower();
            if (alive)
            {
                switch (animationState)
                {
                    case "idle":
                        // The third argument splits animationSpeed across the frame count: 25 over
                        // 3 idle frames here and 25 over 4 run frames below.
                        Animation.drawAnimatedSprite(Main.banditPlayerIdle, idleFrames, animationSpeed / idleFrames, position, facing, color * alpha, 1, ref currentFrame, 0, layer);
                        break;
                    case "move":
                        Animation.drawAnimatedSprite(Main.banditPlayerRun, moveFrames, animationSpeed / moveFrames, position, facing, color * alpha, 1, ref currentFrame, 0, layer);
                        break;
                }
            }
            else
            {
                // The corpse is drawn without alpha or facing, so it never fades or flips.
                Main.spriteBatch.Draw(Main.banditDead, position, null, color, 0f, Vector2.Zero, 1, SpriteEffects.None, layer);
            }
            base.draw();
        }

        
    }
}
