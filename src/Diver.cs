/*
 * Defines a playable diver whose update gives it a passive reflect: an enemy projectile that comes
 * within hitCircleRadius + 5 of its center gets one 25% chance to turn back. draw picks the idle
 * or move strip from animationState, or a gib sprite once the diver is dead.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Quararo
{
    public class Diver : Player
    {
        public Diver()
        {
            // Set to 70% of whatever movementSpeed holds at construction.
            this.defaultMovementSpeed = this.movementSpeed * 0.7f;
            this.animationSpeed = 25;
            this.idleFrames = 3;
            this.moveFrames = 4;
            this.actorType = ACTORTYPE.Humanoid;
            this.health = 4;
            this.maxHealth = this.health;
            this.formalName = "Deep Sea Diver";
        }

        public override void update(Level currLevel)
        {
            base.update(currLevel);
            for (int i = 0; i < Main.internalGame.currentLevel.projectiles.Count; i++)
            {
                // diverMarked gives each projectile a single roll while it is near, not a new roll
                // every frame it stays in range.
                if ((Main.internalGame.currentLevel.projectiles[i].owner is Enemy) && (Vector2.Distance(Main.internalGame.currentLevel.projectiles[i].position, ActorCenter) < hitCircleRadius + 5)  && !Main.internalGame.currentLevel.projectiles[i].diverMarked)
                {
                    Main.internalGame.currentLevel.projectiles[i].diverMarked = true;
                    if (Info.percentChance(25))
                    {
                        Main.internalGame.currentLevel.animinis.Add(new Riser(Main.internalGame.player.position, "Reflected!", 1.0f, Color.White));
                        // The velocity is reversed and scaled by 1.5, and ownership passes to the
                        // player, so the projectile now counts as a player shot.
                        Main.internalGame.currentLevel.projectiles[i].velocity = -Main.internalGame.currentLevel.projectiles[i].velocity * 1.5f;
                        Main.internalGame.currentLevel.projectiles[i].owner = Main.internalGame.player;
                    }
                }
            }
        }
        public override void draw()
        {
            // Lowercased so the switch matches either case; any other state draws nothing here
            // before base.draw.
            animationState = animationState.ToLower();
            if (alive)
            {
                switch (animationState)
                {
                    case "idle":
                        Animation.drawAnimatedSprite(Main.diverIdle, idleFrames, animationSpeed / idleFrames, position, facing, color * alpha, 1, ref currentFrame,0,layer );
                        break;

                    case "move":
                        Animation.drawAnimatedSprite(Main.diverMove, moveFrames, animationSpeed / moveFrames, position, facing, color * alpha, 1, ref currentFrame,0, layer);
                        break;
                }
            }
            else
            {
                Main.spriteBatch.Draw(Main.gib1, position, null, color, 0f, Vector2.Zero, 1f, SpriteEffects.None, layer);
            }
            
            
            
            base.draw();
        }

    }
}
