/*
 * An enemy with 35 health that patrols a rectangle around its spawn point, moving to the next
 * corner every 601 updates, while firing fireballs and throwing a boomerang. It is shielded while
 * it holds its boomerang, or once it has taken five hits since the last corner change. A shield
 * absorbs player projectiles; otherwise each hit costs it 1 health. While alive, update runs
 * checkProjectiles, sets the shield flag, handles fireballs and the boomerang, picks the corner
 * destination and steps toward it. Finally it sets ActorCenter and calls the Enemy base update.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    /// <summary>
    /// Wonkey is a demonic entity that has a boomerang and can throw fireballs.
    /// </summary>
    public class Wonkey : Enemy
    {
        public String attackType = "";
        public bool walking = false;
        public int animFrame = 0;//for simplicity
        /// <summary>
        /// These are hits taken while exposed. At 5 the shield returns until a corner change clears
        /// the count.
        /// </summary>
        public int damagesTaken = 0;
        public bool hasBoomerang = true;
        /// <summary>
        /// This counts updates spent holding the boomerang; a throw needs it above 200 and
        /// liveTimer above 300.
        /// </summary>
        public int boomerangHoldTimer = 0;
        /// <summary>
        /// This counts updates since a throw; above 500 the boomerang is restored even if never
        /// caught.
        /// </summary>
        public int lostTimer = 0;
        public Vector2 TL, TR, BR, BL;
        public int cornerTimer = 0;
        /// <summary>
        /// −1 stands for the top-left leg; 1, 2 and 3 are the top-right, bottom-right and
        /// bottom-left legs.
        /// </summary>
        public int corner = -1;
        /// <summary>
        /// The shield angle advances only in draw, by 0.09 radians per draw call.
        /// </summary>
        private float shieldSpinTimer = 0;
        private bool shielded = false;
        public Wonkey(Vector2 pos)
            : base(pos)
        {
            health = 35;
            maxHealth = health;
            goldWorth = (int)maxHealth;
            hitCircleRadius = 15;
            actorType = ACTORTYPE.Humanoid;
            destination = pos;
            actTimer = Main.r.Next(1, 1000);
            movementSpeed = 1.2f;
            alerted = true;
            shadowOnDeath = true;
            walking = false;
            // The rectangle is 300 wide and 280 tall, with its top edge at the spawn point. A
            // spawn at (500, 200) gives TL (350, 200), TR (650, 200), BR (650, 480) and BL (350,
            // 480).
            TL = position - new Vector2(150, 0);
            TR = position + new Vector2(150, 0);
            BR = position + new Vector2(150, 280);
            BL = position - new Vector2(150, -280);
        }
        public override void draw()
        {
            base.draw();

            // The depth falls from 1 toward 0 as the point 40 units below position moves down the
            // level.
            layer = 1 - ((position.Y + 40) / (Main.internalGame.currentLevel.tiles.GetLength(1) * Info.tileSize));

            if (alive)
            {
                if (walking == true)
                {
                    Animation.drawAnimatedSprite(Main.wonkeyMove, 4, 10, position, facing, Color.White, 1, ref animFrame, 0, layer);
                    if(cryTimer > 0)
                    {
                        // The cry overlay reuses animFrame so that it lines up with the body frame
                        // beneath it.
                        Animation.drawAnimatedSprite(Main.cryMove, 4, 10, position, facing, Color.White, 1, ref animFrame, 0, layer);
                    }
                }
                else
                {
                    Animation.drawAnimatedSprite(Main.wonkeyIdle, 3, 15, position, facing, Color.White, 1, ref animFrame, 0, layer);
                    if (cryTimer > 0)
                    {
                        Animation.drawAnimatedSprite(Main.cryIdle, 3, 10, position, facing, Color.White, 1, ref animFrame, 0, layer);
                    }
                }

                if (hasBoomerang)
                {
                    // animFrame is added to y, so the held boomerang moves up and down with the
                    // frame index.
                    Main.spriteBatch.Draw(Main.boomerang, position + new Vector2(15, animFrame), null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, layer + 0.01f);
                }

                if (shielded)
                {
                    shieldSpinTimer += 0.09f;
                    // The shield sprite circles at radius 10 around the body at 30% strength.
                    Main.spriteBatch.Draw(Main.shield, position + new Vector2(3,3) + Info.PolarToVector2(10, shieldSpinTimer, 1, 0.5f), Color.White * 0.3f);
                }
            }
            else
            {
                Main.spriteBatch.Draw(Main.wonkeyDead, position, null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, layer);
            }


            //Shadow
            Main.spriteBatch.Draw(Main.shadow, position + new Vector2(2, 0), null, Color.Black * 0.5f, 0, Vector2.Zero, 1, SpriteEffects.None, layer + 0.001f);
            
        }
        /// <summary>
        /// Scans every level projectile once per update. Any Boomerang with negative speed that
        /// comes within hitCircleRadius of the body point (position + (8, 16)) is caught and
        /// removed. A player-owned projectile in reach either costs 1 health while the Wonkey is
        /// exposed, or is absorbed. Rifle bullets are never removed here, and explosive ones stay
        /// in the list when they do damage.
        /// </summary>
        public void checkProjectiles()
        {
            for(int i = 0; i < Main.internalGame.currentLevel.projectiles.Count; i++)
            {
                if(Main.internalGame.currentLevel.projectiles[i] is Boomerang)
                {
                    if(Main.internalGame.currentLevel.projectiles[i].speed < 0)
                    {
                        if(Vector2.Distance(position + new Vector2(8, 16), Main.internalGame.currentLevel.projectiles[i].position) < hitCircleRadius)
                        {
                            hasBoomerang = true;
                            lostTimer = 0;
                            // Removing at i shifts the next projectile into slot i, so i steps back
                            // to check it this frame.
                            Main.internalGame.currentLevel.projectiles.RemoveAt(i);
                            // This is the same index step-back as above, and it is needed after
                            // every RemoveAt in this loop.
                            i--;
                        }
                    }
                }
                else if(Main.internalGame.currentLevel.projectiles[i].owner is Player)
                {
                    if(Vector2.Distance(position + new Vector2(8, 16), Main.internalGame.currentLevel.projectiles[i].position) < hitCircleRadius)
                    {
                        // The fifth hit raises damagesTaken to 5, so later projectiles, even
                        // within this same scan, are absorbed.
                        if(!hasBoomerang && damagesTaken < 5)
                        {
                            damagesTaken++;
                            // Each exposed hit takes exactly 1 health, whatever the projectile's
                            // damage, so at most 5 per shield cycle.
                            health--;
                            cryTimer = 10;
                            Sound.playSound(Main.bodyHitSfx, 0f);
                            Main.internalGame.currentLevel.animinis.Add(new BulletDestroy(Main.internalGame.currentLevel.projectiles[i].position, Color.White));
                            if (!(Main.internalGame.currentLevel.projectiles[i] is RifleBullet) && !(Main.internalGame.currentLevel.projectiles[i].explosive))
                            {
                                Main.internalGame.currentLevel.projectiles.RemoveAt(i);
                                i--;
                            }
                        }
                        else
                        {
                            Sound.playSound(Main.wallImpactSfx, 1f);
                            Main.internalGame.currentLevel.animinis.Add(new Riser(position + new Vector2(Main.r.Next(30), 0),"Absorbed", 0.2f, Color.White));
                            if (!(Main.internalGame.currentLevel.projectiles[i] is RifleBullet))
                            {
                                Main.internalGame.currentLevel.projectiles.RemoveAt(i);
                                i--;
                            }
                        }
                    }
                }
            }
        }
        public override void update(Level currLevel)
        {
            // Health is clamped at zero before the alive check and before base.update.
            if(health <= 0)
            {
                health = 0;
            }
            if (alive)
            {
                cornerTimer++;
                //projectile check
                checkProjectiles();

                //shielded
                if(!hasBoomerang && damagesTaken < 5)
                {
                    // The same exposed test as in checkProjectiles; shielded is read by draw to
                    // show the orbiting shield.
                    shielded = false;
                }
                else
                {
                    shielded = true;
                }

                //fireball
                if(Vector2.Distance(position, Main.internalGame.player.position) > 200)
                {
                    // Beyond 200 units, a fireball goes out every 25 ticks of Main.timer. It aims
                    // at the player's position plus 8 updates of their velocity, a (10, 25) offset
                    // and a jitter of −10..9 on each axis.
                    if (Main.timer % 25 == 0)
                    {
                        Main.internalGame.currentLevel.projectiles.Add(new TrapCannonFireball(0, position, 0, null, Main.internalGame.player.position + 
                            new Vector2(Main.r.Next(-10, 10), Main.r.Next(-10, 10)) + Main.internalGame.player.velocity * 8 + new Vector2(10, 25)));
                    }
                }

                //boomerang
                if (hasBoomerang)
                {
                    boomerangHoldTimer++;
                    if (boomerangHoldTimer > 200)
                    {
                        // Until liveTimer passes 300, the hold timer keeps climbing past 200, so
                        // the first throw happens on the first update that passes both checks.
                        if (liveTimer > 300)
                        {
                            boomerangHoldTimer = 0;
                            hasBoomerang = false;
                            Sound.playSound(Main.wooshsfx, 1, 0, 1);
                            float boomerangSpeed = 1.65f;//fast boomerang
                            Main.internalGame.currentLevel.projectiles.Add(new Boomerang(Info.angleBetween(position,Main.internalGame.player.position), position + new Vector2(8, 16), boomerangSpeed, this, 1, Color.White));
                            // Below half health (health under 17.5) it throws three boomerangs,
                            // the extra two 0.37 radians either side of the aim. Catching any one
                            // of them sets hasBoomerang and removes only that one.
                            if (health < (maxHealth / 2f))//trible attack
                            {
                                Main.internalGame.currentLevel.projectiles.Add(new Boomerang((Info.angleBetween(position, Main.internalGame.player.position)) - 0.37f, position + new Vector2(8, 16), boomerangSpeed, this, 1, Color.White));
                                Main.internalGame.currentLevel.projectiles.Add(new Boomerang((Info.angleBetween(position,Main.internalGame.player.position)) + 0.37f, position + new Vector2(8,16), boomerangSpeed, this, 1, Color.White));
                            }
                        }
                    }
                }
                else
                {
                    lostTimer++;
                }
                // A boomerang never caught comes back after 500 updates away, even while the
                // thrown projectile is still in the level.
                if(lostTimer > 500)
                {
                    hasBoomerang = true;
                    lostTimer = 0;
                }

                if(cornerTimer > 600)
                {
                    // cornerTimer passes 600 only on the update that switches corner, so the hit
                    // count is cleared once per leg.
                    damagesTaken = 0;
                }

                //corner movement
                if (corner == -1)
                {
                    destination = TL;
                    if(cornerTimer > 600)
                    {
                        corner = 1;
                        cornerTimer = 0;
                    }
                }
                if (corner == 1)//top right
                {
                    destination = TR;
                    if (cornerTimer > 600)
                    {
                        corner = 2;
                        cornerTimer = 0;
                    }
                }
                if (corner == 2)//bottom right
                {
                    destination = BR;
                    if (cornerTimer > 600)
                    {
                        corner = 3;
                        cornerTimer = 0;
                    }
                }
                if (corner == 3)//bottom left
                {
                    destination = BL;
                    if (cornerTimer > 600)
                    {
                        corner = -1;
                        cornerTimer = 0;
                    }
                }

                //ACTING
                walking = false;

                // The Wonkey faces the player whatever direction it is walking.
                if (position.X > Main.internalGame.player.position.X)
                {
                    facing = -1;
                }
                else
                {
                    facing = 1;
                }

                // The arrival radius is 20 units. Inside it the Wonkey stands still with walking
                // false, and the close-range fireball below is skipped.
                if (Vector2.Distance(position, destination) > 20)
                {
                    if (Vector2.Distance(position, Main.internalGame.player.position) < 150)
                    {
                        // Within 150 units, and while still on its way, it fires every 28 ticks
                        // with a longer lead of 20 updates of player velocity and a jitter of
                        // −50..49.
                        if (Main.timer % 28 == 0)
                        {
                            Main.internalGame.currentLevel.projectiles.Add(new TrapCannonFireball(0, position, 0, null, Main.internalGame.player.position + 
                                Main.internalGame.player.velocity * 20 + new Vector2(Main.r.Next(-50, 50), Main.r.Next(-50, 50)) + new Vector2(10, 25)));
                        }
                    }
                    // Each axis is stepped by movementSpeed (1.2) on its own, so a diagonal move
                    // covers about 1.7 units per update.
                    if (position.X > destination.X)
                    {
                        position.X -= movementSpeed;
                        walking = true;
                    }
                    if (position.X < destination.X)
                    {
                        position.X += movementSpeed;
                        walking = true;
                    }
                    if (position.Y < destination.Y)
                    {
                        position.Y += movementSpeed;
                        walking = true;
                    }
                    if (position.Y > destination.Y)
                    {
                        position.Y -= movementSpeed;
                        walking = true;
                    }
                }
            }

           
            // ActorCenter is set to the same body point that checkProjectiles tests, even after
            // death.
            ActorCenter = position + new Vector2(8, 16);
            base.update(currLevel);
        }

        public override void onActorDeath()
        {
            Main.internalGame.currentLevel.animinis.Add(new Cloud(position));

            // movementSpeed is already 0 when base.onActorDeath runs.
            movementSpeed = 0.0f;
            base.onActorDeath();
        }
    }

}
