/*
 * Shared base for every game character: it holds position, velocity, health, status effects, ammo
 * pools and weapon slots, and runs the per-frame rules common to all actors. Each frame, update
 * clamps speed and counters, ticks poison, calls onActorDeath once when health reaches zero,
 * applies friction and recomputes the draw layer from the bottom-center point. draw ticks burning
 * damage and spreads fire to nearby actors while drawing the flame and poison overlays. The center
 * and corner points are read here but never assigned, so they hold whatever subclasses last wrote.
 */
using System;

namespace Quararo
{
    public abstract class Actor
    {
        public enum ACTORTYPE
        {
            Humanoid,
            Non_Humanoid,
        }
        public enum ABILITY_TYPE
        {
            none,
            dash,
        }
        public bool drawShadow = true;
        public Level currentLevel;
        public ACTORTYPE actorType;
        public bool shadowOnDeath = true;
        public float movementSpeed;
        public float defaultMovementSpeed;
        public string formalName;
        public string description;
        public bool alerted = false;
        public string animationState = "idle";
        /// <summary>
        /// Frame counter shared by the fire and poison overlays; both pass it by ref, so they
        /// advance the same value.
        /// </summary>
        public int flameFrame = 0;
        /// <summary>
        /// Burn ticks left. draw removes one per damage tick and zeroes it when the actor dies.
        /// </summary>
        public int fireStack = 0;
        public float health;
        public float maxHealth;
        public bool takesDamage = true;
        public Microsoft.Xna.Framework.Vector2 position;
        public Microsoft.Xna.Framework.Vector2 velocity;
        public int facing;
        public int currentFrame = 0;
        public int animationSpeed;
        public int idleFrames;
        public int moveFrames;
        public float damageTint;
        public Microsoft.Xna.Framework.Vector2 ActorCenter;
        public Microsoft.Xna.Framework.Vector2 ActorBottomLeft;
        public Microsoft.Xna.Framework.Vector2 ActorBottomRight;
        public Microsoft.Xna.Framework.Vector2 ActorTopLeft;
        public Microsoft.Xna.Framework.Vector2 ActorTopRight;
        public Microsoft.Xna.Framework.Vector2 ActorCenterBottom;
        public bool gibOnDeath;
        public bool bulletStop = true;
        public int poisonStack = 0;
        public int liveTimer = 0;
        public int actTimer;
        public float layer;
        /// <summary>
        /// Frames of hurt reaction left; damage ticks set it to 10 and update counts it down and
        /// clamps it at 0.
        /// </summary>
        public int cryTimer;
        public Microsoft.Xna.Framework.Color bloodColor = Microsoft.Xna.Framework.Color.Red;
        public float projectileSpeed = 0;
        public float alpha = 1;
        public bool alive = true;
        public float inaccuracy;
        public Weapon currentWeapon;
        public int weaponIndex = 0;
        public Microsoft.Xna.Framework.Color color = Microsoft.Xna.Framework.Color.White;
        public Weapon[] weapons = new Weapon[2];
        /// <summary>
        /// Ammo pools per weapon type. update clamps each to 0..500 every frame, so overfill is cut
        /// to 500 and negatives become 0.
        /// </summary>
        public int AMMO_pistol = 80;
        public int AMMO_explosive = 10;
        public int AMMO_shells = 15;
        public int AMMO_rifle = 20;
        public float hitCircleRadius = 15;
        public float explosionRadius = 35;
        public bool gibbed;
        public bool canGib = true;
        public float aimAngle = 0;

        public Actor()
        {

        }

        public virtual void update(Level currLevel)
        {
            liveTimer++;
            currentLevel = currLevel;
            cryTimer--;
            // Speed is capped before friction is applied further down, so friction acts on the
            // capped velocity.
            clampSpeed();
            actTimer++;
            Info.clamp(ref cryTimer, 0, 404);
            // Health is clamped before the death check, so overkill leaves exactly 0 and healing
            // cannot exceed maxHealth.
            Info.clamp(ref health, 0, maxHealth);
            Info.clamp(ref AMMO_explosive, 0, 500);
            Info.clamp(ref AMMO_pistol, 0, 500);
            Info.clamp(ref AMMO_rifle, 0, 500);
            Info.clamp(ref AMMO_shells, 0, 500);
            // The alive guard makes onActorDeath run once per death. Raising health above zero
            // sets alive back to true, which allows it to run again.
            if (health <= 0 && alive)
            {
                onActorDeath();
            }
            if (health > 0)
            {
                alive = true;
            }
            if (poisonStack > 0)
            {
                // Poison deals 1 damage and removes one stack whenever the global timer is a
                // multiple of 200, so 3 stacks cost 3 health over about 600 ticks; a dead actor
                // keeps its stacks.
                if (Main.timer % 200 == 0)
                {
                    if (alive)
                    {
                        Main.internalGame.currentLevel.pointHolder.madChemist = true;
                        health--;
                        poisonStack--;
                        cryTimer = 10;
                        Main.internalGame.currentLevel.animinis.Add(new Riser(position, "1", 0.2f, Microsoft.Xna.Framework.Color.YellowGreen));

                    }
                }
            }
            // Living actors slow by Info.friction each frame, while corpses use a fixed 0.96, so
            // knocked-back bodies keep sliding for a while.
            if (alive)
            {
                velocity *= Info.friction;
            }
            else
            {
                velocity *= 0.96f;
            }
            // Depth falls as the actor moves down the map: in a level 800 pixels tall, a bottom
            // point at y=400 gives 1 - 0.5 - 0.01 = 0.49. For non-negative Y the value stays at or
            // below 0.99, so only the clamp's lower bound of 0 takes effect.
            layer = 1f - (ActorCenterBottom.Y) / (currentLevel.tiles.GetLength(1) * Info.tileSize) - 0.01f;
            Info.clamp(ref layer, 0, 404);
            // Standing on a gray-tinted tile turns the actor gray, and nothing here turns it back.
            // Any exception from the tile lookup is ignored and leaves color unchanged.
            try
            {
                if (currentLevel.getTileAt(ActorCenterBottom.X, ActorCenterBottom.Y).c.Equals(Microsoft.Xna.Framework.Color.Gray))
                {
                    color = Microsoft.Xna.Framework.Color.Gray;
                }
            }
            catch (Exception)
            {
                
                
            }
        }
        public virtual void draw()
        {
            // Burning is ticked in draw rather than in update, so it only progresses on frames
            // where draw runs.
            if (fireStack > 0)
            {
                if (alive)
                {
                    Main.internalGame.currentLevel.pointHolder.pyromaniac = true;
                    Animation.drawAnimatedSprite(Main.fireAnim, 4, 5, position + new Microsoft.Xna.Framework.Vector2(1, 3), facing, Microsoft.Xna.Framework.Color.White, 0.9f, ref flameFrame, 0, layer - 0.005f);
                    color = Microsoft.Xna.Framework.Color.Gray;

                    // While burning, every frame sets fireStack to exactly 1 (not added to) on
                    // each other actor within 10 units.
                    for (int i = 0; i < Main.internalGame.currentLevel.actors.Count; i++)
                    {
                        if (!Main.internalGame.currentLevel.actors[i].Equals(this) && Microsoft.Xna.Framework.Vector2.Distance(Main.internalGame.currentLevel.actors[i].position, position) < 10)
                        {
                            Main.internalGame.currentLevel.actors[i].fireStack = 1;
                        }
                    }
                    // Uses the same every-200-ticks timing as poison: 1 damage and one stack per
                    // tick.
                    if (Main.timer % 200 == 0)
                    {
                        health--;
                        fireStack--;
                        cryTimer = 10;
                        Main.internalGame.currentLevel.animinis.Add(new Riser(position, "1", 0.2f, Microsoft.Xna.Framework.Color.Orange));

                    }
                }
            }
            // Death clears burning but leaves poisonStack untouched.
            if (!alive)
            {
                fireStack = 0;
            }
            if (poisonStack > 0)
            {
                if (alive)
                {
                    Animation.drawAnimatedSprite(Main.bubbles, 4, 10, position + new Microsoft.Xna.Framework.Vector2(1, 0), facing, Microsoft.Xna.Framework.Color.LightGreen, 1, ref flameFrame, 0, layer - 0.005f);
                }
                
            }
            
        }

        /// <summary>
        /// Marks the actor dead so update stops calling this method. It also sets a kill-mid-dash
        /// score flag if the player's dashingTimer is nonzero, leaves a cloud at the center, and
        /// gives humanoids a 10-in-1000 (1%) chance to drop a health pack.
        /// </summary>
        public virtual void onActorDeath()
        {
            alive = false;
            if (Main.internalGame.player.dashingTimer != 0)
            {
                Main.internalGame.currentLevel.pointHolder.killMidDash = true;
            }

            Main.internalGame.currentLevel.animinis.Add(new Cloud(ActorCenter));
            if (Main.r.Next(1000) < 10)
            {
                if (actorType == ACTORTYPE.Humanoid)
                {
                    Main.internalGame.currentLevel.gameObjects.Add(new HealthPack(ActorCenter));
                }
            }
        }
        /// <summary>
        /// Caps each velocity component separately to ±movementSpeed, so (5, -3) with speed 2
        /// becomes (2, -2), and diagonal motion can reach about 1.41 times the speed. A player
        /// whose dashingTimer is nonzero is not capped, so a dash can exceed normal speed.
        /// </summary>
        void clampSpeed()
        {
            if (this is Player)
            {
                if (((Player)this).dashingTimer == 0)
                {
                    if (velocity.X > movementSpeed)
                    {
                        velocity.X = movementSpeed;
                    }
                    if (velocity.X < -movementSpeed)
                    {
                        velocity.X = -movementSpeed;
                    }
                    if (velocity.Y > movementSpeed)
                    {
                        velocity.Y = movementSpeed;
                    }
                    if (velocity.Y < -movementSpeed)
                    {
                        velocity.Y = -movementSpeed;
                    }
                }
            }
            else
            {
                if (velocity.X > movementSpeed)
                {
                    velocity.X = movementSpeed;
                }
                if (velocity.X < -movementSpeed)
                {
                    velocity.X = -movementSpeed;
                }
                if (velocity.Y > movementSpeed)
                {
                    velocity.Y = movementSpeed;
                }
                if (velocity.Y < -movementSpeed)
                {
                    velocity.Y = -movementSpeed;
                }
            }
        }


    }
}
