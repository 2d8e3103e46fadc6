/*
 * An enemy that chases a point just ahead of the player, jumps to a new spot after it takes enough
 * hits, and spawns GhostChild actors on a timer. Creating it clears the level's game objects
 * (unless worldIndex is -2) and sets the player's lightsLeft to 0. Each update aims at the player,
 * counts hits from player projectiles in checkProjectiles, and may jump. It then walks toward the
 * player, and once within reach it sets the player's fireStack and removes the ghosts. draw reads
 * the walking flag and the cryTimer set by those steps to pick a sprite strip.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    public class Bonkey : Enemy
    {
        /// <summary>
        /// Cleared at the start of each alive update and set while moving; draw uses it to pick the
        /// move or idle strip.
        /// </summary>
        public bool walking = false;
        public int animFrame = 0;
        /// <summary>
        /// Hits since the last jump, compared against damageUntilTeleport and reset to 0 when a
        /// jump triggers.
        /// </summary>
        public int damagesTaken = 0;
        public int constTeleCount = 0;

        public string attackType = "";

        /// <summary>
        /// Hits needed per jump; it drops by one after each jump, so the first five jumps take
        /// 5+4+3+2+1 = 15 hits. At 0 the check damagesTaken &gt;= 0 passes every frame, so the
        /// enemy jumps each frame until constantTeleportTimer runs out.
        /// </summary>
        public int damageUntilTeleport = 5;
        /// <summary>
        /// Counts down one per frame only while damageUntilTeleport is 0. From 350 it takes 351
        /// frames to go below 0, after which the hit threshold returns to 2 and this timer becomes
        /// health * 20.
        /// </summary>
        public int constantTeleportTimer = 350;

        public Bonkey(Vector2 pos) : base(pos)
        {
            health = 45; maxHealth = health;
            // Gold reward equals max health, so 45.
            goldWorth = (int)maxHealth;

            hitCircleRadius = 15;

            actorType = ACTORTYPE.Humanoid;

            destination = pos;

            // A random start for actTimer, which the ghost spawn check reads at multiples of 70.
            actTimer = Main.r.Next(1, 1000);

            movementSpeed = 0.73f;

            alerted = true;

            shadowOnDeath = true;

            // worldIndex -2 also gates ghost spawning in update.
            if (Main.internalGame.worldIndex != -2)
            {
                Main.internalGame.currentLevel.gameObjects.Clear();
            }

            Main.internalGame.player.lightsLeft = 0;
        }

        public override void draw()
        {
                base.draw();

                // Depth comes from the foot line (Y + 40) as a fraction of the level height in
                // pixels. For example, with a level 800 px tall and Y = 360, layer = 1 - 400/800 =
                // 0.5.
                layer = 1 - ((position.Y + 40) / (Main.internalGame.currentLevel.tiles.GetLength(1) * Info.tileSize));

                if (alive)
                {
                    if (walking)
                    {
                        // cryTimer is set to 10 on each hit, so the hurt strips show for a short
                        // while after damage.
                        if (cryTimer > 0)
                        {
                            Animation.drawAnimatedSprite(Main.bHurtMove, 5, 10, position, facing, Color.White, 1, ref animFrame, 0, layer);
                        }
                        else
                        {
                            Animation.drawAnimatedSprite(Main.bonkeyMove, 5, 10, position, facing, Color.White, 1, ref animFrame, 0, layer);
                        }
                    }
                    else
                    {
                        if (cryTimer > 0)
                        {
                            Animation.drawAnimatedSprite(Main.bHurtIdle, 3, 10, position, facing, Color.White, 1, ref animFrame, 0, layer);
                        }
                        else
                        {
                            Animation.drawAnimatedSprite(Main.bonkeyIdle, 3, 15, position, facing, Color.White, 1, ref animFrame, 0, layer);
                        }
                    }
                }
                else
                {
                    // The dead body is a single still image, drawn at the same depth the live
                    // sprite would use.
                    Main.spriteBatch.Draw(Main.bonkeyDead, position, null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, layer);
                }
                // The shadow sits 0.001 off the body's depth so it always sorts apart from the
                // body.
                Main.spriteBatch.Draw(Main.shadow, position + new Vector2(1, 2), null, Color.Black * 0.5f, 0, Vector2.Zero, 1, SpriteEffects.None, layer +0.001f);
        }

        public void checkProjectiles()
        {
            for (int p = 0; p < Main.internalGame.currentLevel.projectiles.Count; p++)
            {
                // Only player-owned projectiles count. A hit is a centre (position + (8,16))
                // within hitCircleRadius + 5 = 20 px of the projectile.
                if ((Main.internalGame.currentLevel.projectiles[p].owner is Player) && Vector2.Distance(position + new Vector2(8, 16), Main.internalGame.currentLevel.projectiles[p].position) < (hitCircleRadius + 5))
                {
                    damagesTaken++;
                    // Each hit takes exactly 1 health, whatever the projectile is.
                    health--;
                    cryTimer = 10;
                    Sound.playSound(Main.bodyHitSfx, 0);
                    Main.internalGame.currentLevel.animinis.Add(new BulletDestroy(Main.internalGame.currentLevel.projectiles[p].position, Color.White));

                    // Rifle bullets and explosive projectiles stay in the list, so they can count
                    // again on later frames while still within range.
                    if (!(Main.internalGame.currentLevel.projectiles[p] is RifleBullet) && !Main.internalGame.currentLevel.projectiles[p].explosive)
                    {
                        // Removing at p shifts the next projectile into slot p, so p steps back to
                        // check it this frame.
                        Main.internalGame.currentLevel.projectiles.RemoveAt(p);
                        p--;
                    }
                }
            }
        }

        public override void update(Level currLevel)
        {
            if (health <= 0)
                health = 0;

            // Cleared every frame before base.update, so fire never builds up on this enemy.
            fireStack = 0;
            if (alive)
            {
                // The target leads the player by twice their velocity scaled by their speed, so
                // the enemy heads to where the player is going.
                destination = Main.internalGame.player.position + Main.internalGame.player.velocity * Main.internalGame.player.movementSpeed * 2;

                walking = false;
                // Reset each frame, which overrides the 0.73 set in the constructor.
                movementSpeed = 0.8f;

                checkProjectiles();

                // Jumping and ghost spawning wait until liveTimer exceeds 10.
                if (liveTimer > 10)
                {
                    if (damagesTaken >= damageUntilTeleport)
                    {
                        damagesTaken = 0;

                        if (damageUntilTeleport > 0)
                            damageUntilTeleport--;

                        if (damageUntilTeleport == 0)
                        {
                            constantTeleportTimer--;
                        }

                        if (constantTeleportTimer < 0)
                        {
                            damageUntilTeleport = 2;
                            constantTeleportTimer = (int)health * 20;
                        }

                        // The upper bound is exclusive and shrinks with lost health. At full
                        // health the jump is 60 to 129 px; at 10 health (35 lost) it is 60 to 94.
                        // Since health stays between 0 and 45, the bound never drops below 85.
                        int distToTele = (Main.r.Next(60, 130 - (int)(maxHealth - health)));
                        // The jump lands behind the player's aim within a random cone of spread, on
                        // the same spot whose tile is checked.
                        float angleToTele = Main.internalGame.player.aimAngle + MathHelper.Pi + Info.randomCone(0.3926991f);
                        if (Main.internalGame.currentLevel.getTileAt(Main.internalGame.player.position + Info.PolarToVector2(distToTele,
                            angleToTele, 1, 1)) is Ground)
                        {
                            // At 1 health or less the jump is skipped, though the counters were
                            // still updated above.
                            if (health > 1)
                            {
                                Main.internalGame.currentLevel.animinis.Add(new ElectricityEffect(position, new Color(53, 53, 33) * 0.7f));
                                position = Main.internalGame.player.position + Info.PolarToVector2(distToTele,
                            angleToTele, 1, 1);
                            }
                        }
                        else
                        {
                            if (health > 1)
                            {
                                Main.internalGame.currentLevel.animinis.Add(new ElectricityEffect(position, new Color(53, 53, 33) * 0.7f));
                                // If the spot behind the player is not Ground, the enemy goes to
                                // an open location chosen by the level instead.
                                position = currentLevel.getOpenLocation();
                            }
                        }
                    }

                    // A ghost appears whenever actTimer is a multiple of 70 and health is above 0.
                    if (actTimer % 70 == 0 && health > 0 && Main.internalGame.worldIndex != -2)
                    {
                        Main.internalGame.currentLevel.actors.Add(new GhostChild(Main.internalGame.currentLevel.getOpenLocation()));
                    }
                }

                // X moves at full speed and Y at half speed, each axis on its own, so diagonal
                // paths bend. Movement stops within 20 px of the target.
                if (Vector2.Distance(position, destination) > 20)
                {
                    if (position.X > destination.X)
                    {
                        position.X -= movementSpeed;
                        walking = true;
                        facing = -1;
                    }
                    if (position.X < destination.X)
                    {
                        position.X += movementSpeed;
                        walking = true;
                        facing = 1;
                    }
                    if (position.Y < destination.Y)
                    {
                        position.Y += movementSpeed / 2;
                        walking = true;
                    }
                    if (position.Y > destination.Y)
                    {
                        position.Y -= movementSpeed / 2;
                        walking = true;
                    }
                }
                if (Vector2.Distance(position, destination) <= 20)
                {
                    // While within reach, this runs only on every 15th tick of Main.timer.
                    if (Main.timer % 15 == 0)
                    {
                        walking = false;

                        // It only lights a player who is not already burning, and in that case it
                        // also clears all GhostChild actors.
                        if (Main.internalGame.player.fireStack == 0)
                        {
                            Main.internalGame.player.fireStack = 1;
                            Sound.playSound(Main.fireLitSfx, 0);
                            // Lighting the player removes the GhostChild actors; c steps back
                            // after each removal so the actor shifted into slot c is checked too.
                            for (int c = 0; c < currentLevel.actors.Count; c++)
                            {
                                if (currentLevel.actors[c] is GhostChild)
                                {
                                    currentLevel.actors.RemoveAt(c);
                                    c--;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // After death, ghosts are cleared each frame; c steps back after each removal so
                // none is skipped by the index shift.
                for (int c = 0; c < Main.internalGame.currentLevel.actors.Count; c++)
                {
                    if (Main.internalGame.currentLevel.actors[c] is GhostChild)
                    {
                        Main.internalGame.currentLevel.actors.RemoveAt(c);
                        c--;
                    }
                }
            }

            // Same (8,16) centre offset as the hit test; it is set before base.update reads the
            // actor.
            ActorCenter = position + new Vector2(8, 16);
            base.update(currLevel);
        }

        public override void onActorDeath()
        {
            Main.internalGame.currentLevel.animinis.Add(new Cloud(position));
            // Stops movement on death; the alive branch of update that would reset the speed no
            // longer runs.
            movementSpeed = 0;

            base.onActorDeath();
        }
    }
}
