/*
 * Defines a Player character with 3 health, drawn in black, starting with the "TEH" skill and
 * casting no shadow on death. draw uses the snatcher sprite sheets tinted by color, and draws the
 * corpse fully transparent. Death adds a dark electricity effect before the base death handling.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo
{
    public class ShadowPerson : Player
    {

        public ShadowPerson()
        {
            this.defaultMovementSpeed = movementSpeed;
            this.animationSpeed = 25;
            idleFrames = 3;
            moveFrames = 4;
            actorType = ACTORTYPE.Humanoid;
            health = 3;
            maxHealth = health;
            // Tints every animation frame, because draw multiplies color by alpha.
            color = Color.Black;
            shadowOnDeath = false;
            formalName = "Chianti";

            // Goes into the inherited skills list, which the bullet and saw blade hit code also
            // consults for other skill names.
            skills.Add("TEH");
        }

        public override void update(Level currLevel)
        {
            base.update(currLevel);
        }

        public override void onActorDeath()
        {

            Main.internalGame.currentLevel.animinis.Add(new ElectricityEffect(position + new Vector2(10,0), Color.Black * 0.35f));

            base.onActorDeath();
        }

        public override void draw()
        {
            
            // Lower-cased so the switch matches whatever casing the state was set with.
            animationState = animationState.ToLower();
            if (alive)
            {
                switch (animationState)
                {
                    case "idle":

                        Animation.drawAnimatedSprite(Main.snatcherIdle, idleFrames, (animationSpeed / idleFrames), position, facing, color * alpha, 1, ref currentFrame, 0.0f, layer);
                      
                        break;
                    case "move":

                        Animation.drawAnimatedSprite(Main.snatcherMove, moveFrames, (animationSpeed / moveFrames), position, facing, color * alpha, 1, ref currentFrame, 0.0f, layer);
                       

                        break;
                }
            }
            else
            {
                // color * 0 is fully transparent, so no corpse is visible, though base.draw still
                // runs afterward.
                Main.spriteBatch.Draw
                    (Main.banditDead, this.position,
                    null, this.color * 0, 0f, //rotation of sprite
                    Vector2.Zero, 1.0f,
                    SpriteEffects.None, this.layer);
            }

            base.draw();
        }
    }
}
