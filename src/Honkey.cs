/*
 * Runs a boss whose movement, phases and attacks are driven from draw, while update only resolves
 * player projectiles against it. Each draw pulls the player down when they stand above its
 * threshold, lobs periodic fireballs, animates it, and moves between an idle phase of horizontal
 * drifting and a charge phase. In the charge phase it tracks the player and builds laserCharge
 * until it fires two beams and two spin flames and drops back to idle. Hits taken while idle lower
 * health and raise hitCount, and enough hits or enough time switches it to charge.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    class Honkey : Enemy
    {
        public int AnimFrame, chargeTimer;
        public float laserCharge;

        /// <summary>
        /// phaseTimer counts idle draws, and hitCount counts hits taken while idle. Both feed the
        /// switch to charge, and hitCount is cleared when a charge fires.
        /// </summary>
        public int phaseTimer, hitCount;
        public float shieldSpinTimer;
        public bool shielded;
        public float flameRotation;
        public string attackType = "idle";
        public int deathFrame;
        public Honkey(Vector2 pos) : base(pos)
        {
            health = 40;
            maxHealth = health;
            goldWorth = (int)maxHealth;
            hitCircleRadius = 15f;

            actorType = ACTORTYPE.Humanoid;
            

            destination = pos;
            actTimer = Main.r.Next(1, 1000);
        }

        public override void draw()
        {
            ActorCenter = position;
            Main.internalGame.player.lightsLeft = 0;
            // If the player's Y is less than 40 below the boss's Y, or above it, the player gets
            // +5 Y velocity on every draw. Within 60, a fireball aimed at an offset from the
            // player's position is added on each 100th global timer tick.
            if (Main.internalGame.player.position.Y < position.Y+40)
            {
                Main.internalGame.player.velocity.Y += 5f;
            }
            if (Main.internalGame.player.position.Y < position.Y+60)
            {
                if (Main.timer % 100 == 0)
                {
                    Main.internalGame.currentLevel.projectiles.Add(new TrapCannonFireball(0, position, 0, null, Main.internalGame.player.position + new Vector2(10f, 25f)));

                }
            }



            if (health > 0)
            {
                Animation.drawAnimatedSprite(Main.honkeyMove, 4, 10, position, facing, Color.White * 0.75f,1f, ref AnimFrame);

                if (cryTimer > 0)
                {
                    Animation.drawAnimatedSprite(Main.HonkeyHurt, 4, 10, position, facing, Color.White, 1f, ref AnimFrame);
                }
            }
            else
            {
                // The death animation advances its own deathFrame. When it reaches frame 3 the
                // boss removes itself from the level's actors, and clouds spawn within ±1/8 of the
                // HonkeyHurt width and ±1/2 of its height until then.
                Animation.drawAnimatedSprite(Main.HonkyDeath, 4, 10, position, facing, Color.White * 0.75f, 1f, ref deathFrame);
                if (deathFrame == 3)
                {
                    Main.internalGame.currentLevel.actors.Remove(this);
                }
                if (Main.timer % 1 == 0)
                    Main.internalGame.currentLevel.animinis.Add(new Cloud(position + new Vector2(Main.r.Next(-Main.HonkeyHurt.Width / 8, Main.HonkeyHurt.Width / 8), Main.r.Next(-Main.HonkeyHurt.Height/2, Main.HonkeyHurt.Height/2))));
            }
            
            if (attackType.Equals("idle"))
            {
                shielded = false;
                // After 200 live ticks, every 50 actTimer ticks a new target X is picked from 25
                // tiles minus 110 to 25 tiles plus 159 pixels.
                if (liveTimer > 200)
                {
                    if (actTimer % 50 == 0)
                    {
                        destination.X = Main.r.Next(25*Info.tileSize-110, 25 * Info.tileSize+160);
                    }
                }
                if (Vector2.Distance(position, destination) > 10)
                {
                    // The speed is 1/50 of the remaining distance on both axes, but it is applied
                    // only on X, so it eases in: 100 units away gives 2 per draw.
                    movementSpeed = Vector2.Distance(position, destination) / 50f;
                    if (position.X > destination.X)
                    {
                        position.X -= movementSpeed;
                    }
                    if (position.X < destination.X)
                    {
                        position.X += movementSpeed;
                    }
                }
                phaseTimer++;

                // The charge phase starts after more than 250 idle draws or after 8 hits (hitCount
                // > 7).
                if (phaseTimer > 250 || hitCount > 7)
                {
                    attackType = "charge";
                    phaseTimer = 0;
                }
            }

            if (attackType.Equals("charge"))
            {
                shielded = true;
                destination.X = Main.internalGame.player.position.X - 10;
                // Closing at 1/8 of the distance per draw keeps it close to the player: 80 units
                // away gives 10 per draw.
                movementSpeed = Vector2.Distance(position, destination) / 8f;

                if (position.X > destination.X)
                {
                    position.X -= movementSpeed;
                }
                if (position.X < destination.X)
                {
                    position.X += movementSpeed;
                }


                // The side flames spin faster as laserCharge grows, and above 80 they jitter by -1
                // or 0 pixels on each axis because Next's upper bound is exclusive.
                flameRotation += laserCharge / 100f;
                Main.spriteBatch.Draw(Main.spinFlame, position - new Vector2(5, -19) + ((laserCharge > 80)? new Vector2(Main.r.Next(-1, 1), Main.r.Next(-1, 1)) : Vector2.Zero), null, Color.LightCyan * (laserCharge/100f), flameRotation, new Vector2(Main.spinFlame.Width / 2, Main.spinFlame.Height/2), 1f, SpriteEffects.None, 0.1f);
                Main.spriteBatch.Draw(Main.spinFlame, position + new Vector2(44, 19) + ((laserCharge > 80) ? new Vector2(Main.r.Next(-1, 1), Main.r.Next(-1, 1)) : Vector2.Zero), null, Color.LightCyan * (laserCharge / 100f), -flameRotation, new Vector2(Main.spinFlame.Width / 2, Main.spinFlame.Height / 2), 1f, SpriteEffects.None, 0.1f);

                // The charge rises 0.25 per draw, or 0.45 below a quarter of max health, so it
                // passes 100 after about 400 draws, or about 223.
                laserCharge += 0.25f;
                if (health < maxHealth/4)
                {
                    laserCharge += 0.2f;

                }
                // Two laser-sight projectiles pointing down (π/2) are added on every charging
                // draw, with their fade set by laserCharge/100.
                Main.internalGame.currentLevel.projectiles.Add(new LaserSightHead(MathHelper.PiOver2, position - new Vector2(5, -19), 1f, this, 0, laserCharge/100f));
                Main.internalGame.currentLevel.projectiles.Add(new LaserSightHead(MathHelper.PiOver2, position + new Vector2(44, 19), 1f, this, 0, laserCharge / 100f));
                // Past 100 it resets the charge and hitCount, shakes the camera, fires two
                // downward beams from the flame points, throws spin flames left and right inside a
                // π/5 cone, and returns to idle.
                if (laserCharge > 100)
                {
                    hitCount = 0;
                    laserCharge = 0;
                    Camera2D.cameraPos += new Vector2(Main.r.Next(-20, 20), Main.r.Next(-20, 20));
                    Sound.playSound(Main.beamSfx, 0f, 10, 0.8f);
                    Main.internalGame.currentLevel.projectiles.Add(new BeamHead(MathHelper.PiOver2, position - new Vector2(5, -19), 1f, this, 0, Color.Cyan));
                    Main.internalGame.currentLevel.projectiles.Add(new BeamHead(MathHelper.PiOver2, position + new Vector2(44, 19), 1f, this, 0, Color.Cyan));
                    attackType = "idle";
                    Main.internalGame.currentLevel.projectiles.Add(new SpinFlame(MathHelper.Pi + Info.randomCone(MathHelper.Pi / 5f), position - new Vector2(15, -10), 2.5f, this, 1));
                    Main.internalGame.currentLevel.projectiles.Add(new SpinFlame(Info.randomCone(MathHelper.Pi / 5f), position + new Vector2(40, 10), 2.5f, this, 1));
                }
            }

            if (shielded)
            {
                shieldSpinTimer += 0.09f;
                Main.spriteBatch.Draw(Main.shield, position + new Vector2(13, 3) + Info.PolarToVector2(10, shieldSpinTimer, 1.3f, 0.5f), Color.White * 0.3f);
            }

            base.draw();
        }

        public override void onActorDeath()
        {
            // Setting bossClear on the level's point holder marks the boss as beaten.
            Main.internalGame.currentLevel.pointHolder.bossClear = true;
            Main.internalGame.currentLevel.animinis.Add(new Riser(position + new Vector2(Main.r.Next(30), 0), "DEFEATED", 0.2f, Color.White));
            base.onActorDeath();
        }
        public override void update(Level currLevel)
        {
            for (int i = 0; i < Main.internalGame.currentLevel.projectiles.Count; i++)
            {
                if (Main.internalGame.currentLevel.projectiles[i].owner is Player)
                {
                    // Hits are tested against a point offset (20, 15) from position, with a radius
                    // of twice hitCircleRadius, which is 30 with the constructor's 15.
                    if (Vector2.Distance(position + new Vector2(20, 15), Main.internalGame.currentLevel.projectiles[i].position) < hitCircleRadius*2)
                    {
                        if (attackType.Equals("idle"))
                        {
                            health--;
                            cryTimer = 10;
                            hitCount++;
                            // Each idle hit adds 200 to liveTimer, so the liveTimer > 200
                            // retargeting in draw is active after the first hit.
                            liveTimer += 200;
                            Main.internalGame.currentLevel.animinis.Add(new BulletDestroy(Main.internalGame.currentLevel.projectiles[i].position, Color.White));
                            // While idle, rifle bullets and explosive projectiles stay in the list
                            // after damaging it, and other projectiles are removed.
                            if (!(Main.internalGame.currentLevel.projectiles[i] is RifleBullet))
                            {
                                if (!Main.internalGame.currentLevel.projectiles[i].explosive)
                                {
                                    // After RemoveAt(i) the next projectile shifts into index i,
                                    // so i steps back to check it this pass.
                                    Main.internalGame.currentLevel.projectiles.RemoveAt(i);
                                    i--;
                                }
                            }
                        }
                        else
                        {
                            // While charging, hits deal no damage and show "Absorbed". Every
                            // projectile that is not a rifle bullet is removed, explosive or not.
                            Sound.playSound(Main.wallImpactSfx, 1f);
                            Main.internalGame.currentLevel.animinis.Add(new Riser(position + new Vector2(Main.r.Next(30), 0), "Absorbed", 0.2f, Color.White));
                            if (!(Main.internalGame.currentLevel.projectiles[i] is RifleBullet))
                            {
                                
                                    Main.internalGame.currentLevel.projectiles.RemoveAt(i);
                                    i--;
                            }
                        }
                    }
                }
            }
            base.update(currLevel);
        }
    }
}
