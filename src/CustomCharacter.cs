/*
 * A player character whose idle and move sheets are loaded from user-chosen files into static
 * fields shared by every instance. Each construction frees the previous textures before loading
 * the new ones. It has 5 health and takes its display name from the static name field at
 * construction time. On death it spawns ten gibs and then runs the base death handling. Drawing
 * picks the sheet by lower-cased animation state, or a gib sprite when dead.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    public class CustomCharacter : Player
    {
        public CustomCharacter()
            : base()
        {
            defaultMovementSpeed = movementSpeed;
            animationSpeed = 25;
            idleFrames = 3;
            moveFrames = 4;
            actorType = ACTORTYPE.Humanoid;
            health = 5;
            maxHealth = health;
            gibOnDeath = true;
            // name is static and read only here, so it has to be set before construction for this
            // character to carry it.
            this.formalName = name;

            // The textures are static, so every new CustomCharacter reloads them from file and
            // frees the ones loaded before.
            if (idleAnim != null) idleAnim.Dispose();
            if (moveAnim != null) moveAnim.Dispose();
            idleAnim = Main.getTextureFromFileAt(Characters.customCharIdleFileLocation);
            moveAnim = Main.getTextureFromFileAt(Characters.customCharMoveFileLocation);
        }

        /// <summary>
        /// These are replaced by each new instance, so every CustomCharacter draws whichever
        /// textures were loaded last.
        /// </summary>
        public static Texture2D idleAnim;
        public static Texture2D moveAnim;

        public static bool customMoveComplete = false;
        public static bool customIdleComplete = false;
        public static string name = "";

        public override void update(Level currLevel)
        {
            base.update(currLevel);
        }

        public override void onActorDeath()
        {
            this.gibbed = true;
            // The gibbed flag is set before the gibs are spawned and before base.onActorDeath
            // runs.
            for (int i = 0; i < 10; i++)
            {
                // i / 2f gives angles 0, 0.5, 1.0 … 4.5 radians across the ten gibs. Each gib gets
                // a random speed in [0, 1).
                currentLevel.gameObjects.Add(new Gib(this.position, i / 2f, (float)Main.r.NextDouble()));
            }
            base.onActorDeath();
        }

        public override void draw()
        {
            animationState = animationState.ToLower();
            if (alive)
            {
                switch (animationState)
                {
                    case "idle":
                        // The same integer division as in the stock character applies: 25 / 3 = 8
                        // per idle frame and 25 / 4 = 6 per move frame.
                        Animation.drawAnimatedSprite(idleAnim, idleFrames, animationSpeed / idleFrames, this.position, this.facing, this.color * alpha, 1f, ref currentFrame, 0, layer);
                        break;
                    case "move":
                        Animation.drawAnimatedSprite(moveAnim, moveFrames, animationSpeed / moveFrames, this.position, this.facing, this.color * alpha, 1f, ref currentFrame, 0, layer);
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
