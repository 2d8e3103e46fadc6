/*
 * Defines a Player character with 5 health, an advanced dash, a Katana in the first weapon slot
 * and no lights. draw chooses the idle or move animation from the lower-cased state, or a gib
 * sprite once dead. Death adds a dark electric effect before the base death handling.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo
{
    public class Ninja : Player
    {
        public Ninja()
        {
            // Copies whatever movementSpeed holds when this body runs.
            this.defaultMovementSpeed = movementSpeed;
            this.animationSpeed = 25;
            idleFrames = 3;
            moveFrames = 4;
            actorType = ACTORTYPE.Humanoid;
            health = 5;
            maxHealth = health;
            advancedDash = true;
            formalName = "Sake";


            weapons[0] = new Katana(this);
            lightsLeft = 0;
        }

        public override void update(Level currLevel)
        {
            base.update(currLevel);
        }

        public override void draw()
        {

            // Lower-casing lets "Idle" and "idle" match alike. Any other state draws nothing while
            // alive.
            animationState = animationState.ToLower();
            if (alive)
            {
                switch (animationState)
                {
                    case "idle":

                        // Each frame lasts animationSpeed divided by the frame count: 25 over 3
                        // frames for idle, 25 over 4 for move. Both cycles therefore take about
                        // the same total time.
                        Animation.drawAnimatedSprite(Main.ninjaIdle, idleFrames, (animationSpeed / idleFrames), position, facing, color * alpha, 1, ref currentFrame, 0.0f, layer);

                        break;
                    case "move":

                        Animation.drawAnimatedSprite(Main.ninjaMove, moveFrames, (animationSpeed / moveFrames), position, facing, color * alpha, 1, ref currentFrame, 0.0f, layer);


                        break;
                }
            }
            else
            {
                Main.spriteBatch.Draw
                    (Main.gib1, this.position,
                    null, this.color, 0f, //rotation of sprite
                    Vector2.Zero, 1.0f,
                    SpriteEffects.None, this.layer);
            }

            base.draw();
        }

        public override void onActorDeath()
        {
            // The effect is placed 10 px right of position, in black at 35% opacity.
            Main.internalGame.currentLevel.animinis.Add(new ElectricityEffect(position + new Vector2(10, 0), Color.Black * 0.35f));

            base.onActorDeath();
        }
    }
}
