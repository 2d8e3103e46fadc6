/*
 * Defines a player bullet that moves by its velocity, ends on walls and damages overlapping
 * enemies, plus an enemy rifle that fires a separate EnemyProjectile type. RifleBullet.update runs
 * the base update, then the wall test, then move, then the actor check only while still usable, so
 * a bullet that hits a wall this tick deals no damage. Hits read the owner's level and the
 * player's bonus damage, gib bonus and skills, and a kill may burst into gibs. EnemyRifle starts
 * with a random fire timer and pushes its owner back by its recoil on every shot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace Quararo
{
    class RifleBullet : Projectile
    {
        
        /// <summary>
        /// Set on the first enemy hit; if the bullet later ends in a wall while this is still
        /// false, it counts as a miss and clears perfectAccuracy.
        /// </summary>
        public bool damageDone = false;

        public RifleBullet(float angle, Vector2 position, float speed, Actor owner, float damage) : base(angle, position, speed, owner, damage)
        {
            
        }
        public override void update(Level level)
        {
            base.update(level);


            // The wall tile is sampled 14 units below the bullet's position, not at the position
            // itself.
            if (level.getTileAt(position.X, position.Y + 14f) is Wall)
            {
                // Cleared before removal so the actor check below is skipped this tick, even
                // though move still runs.
                usable = false;
                level.animinis.Add(new BulletDestroy(position + new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)), Color.White));
                Sound.playSound(Main.wallImpactSfx, 10);
                level.projectiles.Remove(this);
                if (!damageDone)
                {
                    level.animinis.Add(new Riser(position, "Miss", 0.2f, Color.White));
                    level.perfectAccuracy = false;
                }
            }

            move();
            if (usable)
                checkActors();
        }
        public override void draw()
        {
            Main.spriteBatch.Draw(Main.bullet, position, null, Color.White, angle, new Vector2(Main.bullet.Width / 2, Main.bullet.Height / 2),1, SpriteEffects.None, 0.1f);

            
        }
        public void move()
        {
            position += velocity;
        }

        public void checkActors()
        {
            Level level = owner.currentLevel;
            // The loop stops once usable goes false, so a bullet halted by a bulletStop actor
            // cannot hit another actor in the same tick.
            for (int i = 0; i < level.actors.Count && usable; i++)
            {
                // Only living, damageable Enemy actors inside their own hit circle radius are hit,
                // and only when the owner is a Player, which is what keeps the Player cast below
                // valid.
                if (level.actors[i].takesDamage && level.actors[i] is Enemy && owner is Player && level.actors[i].alive && Vector2.Distance(level.actors[i].ActorCenter, position) < level.actors[i].hitCircleRadius)
                {
                    
                    
                        // Example: damage 1 with additionalDamage 2 removes 3 health, and the
                        // riser below shows "3".
                        level.actors[i].health -= damage + Main.internalGame.player.additionalDamage;
                        level.actors[i].cryTimer = 10;

                        // Only the first enemy this bullet touches adds to enemyHits; an actor
                        // that does not stop bullets lets it on to deal damage again.
                        if (!damageDone)
                        {
                            level.pointHolder.enemyHits++;
                        }

                        damageDone = true;

                        level.animinis.Add(new Riser(position, "" + (damage + Main.internalGame.player.additionalDamage), 0.2f, Color.White));
                        level.animinis.Add(new BulletDestroy(position, Color.Red));
                        // Knockback follows the bullet heading, scaled by speed * 100; a speed of
                        // 0.05 adds a push of 5.
                        level.actors[i].velocity += new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * (speed * 100);
                        Sound.playSound(Main.bloodSfx, 50);
                        Sound.playSound(Main.wallImpactSfx, 10);

                        if (level.actors[i].bulletStop)
                        {
                            level.projectiles.Remove(this);
                            usable = false;
                        }

                        // With the TP skill, 30 percent of hits set a poison stack of 2.
                        if (((Player)owner).skills.Contains("TP") && Info.percentChance(30))
                        {
                            level.actors[i].poisonStack = 2;
                        }


                        if (level.actors[i].canGib)
                        {
                            if (level.actors[i].health <= 0)
                            {
                                // A dead, gibbable target bursts 80 percent of the time, or always
                                // with EAG, giving 10 to 19 gibs plus additionalGibs.
                                if (Main.r.Next(100) < 80 || Main.internalGame.player.skills.Contains("EAG"))
                                {
                                    Main.internalGame.currentLevel.animinis.Add(new Riser(position, Info.getGibText(), 0.4f, Color.White));
                                    level.actors[i].gibbed = true;
                                    int gibCount = Main.r.Next(10) + 10 + Main.internalGame.player.additionalGibs;
                                    Sound.playSound(Main.splatSfx, 10);

                                    for (int o = 0; o < gibCount; o++)
                                    {
                                        float gibAngle = angle + Info.randomCone(MathHelper.Pi / 3);
                                        Main.internalGame.currentLevel.gameObjects.Add(new Gib(position, gibAngle, speed));
                                    }
                                }
                            }
                        }
                    
                }
            }

        }
    }
    class EnemyRifle : Gun
    {
        public EnemyRifle(Actor owner) : base(owner)
        {

            weaponTier = Weapon.WeaponTier.Standard;
            weaponType = Weapon.WeaponType.rifle;
            fireSpeed = 410;
            automatic = false;
            holdDistance = -1;
            recoil = 0.3f;
            viewDistance = 8;

            // Starts fireTimer at a random value from 0 to 409, while fire resets it to the full
            // 410.
            fireTimer = Main.r.Next(fireSpeed);

            formalName = "Enemy_Rifle";

        }
        public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
        {
           
            // Places the gun at holdDistance (-1) along the aim angle from the actor centre, using
            // the polar helper's 1.0 and 0.3 factors.
            position = Info.PolarToVector2(holdDistance, aimAngle, 1.0f, 0.3f) + ActorCenter;

            this.projectileSpeed = projectileSpeed;
            rotation = aimAngle;

            base.update(ActorCenter, aimAngle, projectileSpeed);
        }

        public override void draw()
        {
            // The sprite flips vertically while the player is left of actorsCenter, and is drawn
            // at layer - 0.01.
            Main.spriteBatch.Draw(Main.autocannon, position, null, owner.color * owner.alpha, rotation, new Vector2(7,3), 1, Main.internalGame.player.position.X < actorsCenter.X ? SpriteEffects.FlipVertically : SpriteEffects.None, layer - 0.01f);
        }
        public override void fire(float inaccuracy)
        {
            // Volume falls off with the distance to the player over a range of 450 units.
            Sound.playSound(Main.pistolSfx, 1f, 20, Info.volumeFromDistance(position, Main.internalGame.player.position, 450));
            Main.internalGame.currentLevel.animinis.Add(new GunFlash(actorsCenter + Info.PolarToVector2(Main.autocannon.Width + holdDistance,rotation, 1, 1)));
            // Spawns the projectile one barrel length along rotation, at projectileSpeed / 1.2
            // with damage 1, its angle spread by the inaccuracy cone.
            Main.internalGame.currentLevel.projectiles.Add(new EnemyProjectile(rotation + Info.randomCone(inaccuracy), position + Info.PolarToVector2(Main.autocannon.Width, rotation, 1, 1), projectileSpeed / 1.2f, owner, 1f, Color.White));

            fireTimer = fireSpeed;

            // Recoil pushes the owner opposite the shot; with recoil 0.3 and rotation 0,
            // velocity.X drops by 0.3.
            owner.velocity -= new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * recoil;
        }

    }



}
