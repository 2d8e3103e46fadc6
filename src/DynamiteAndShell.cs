/*
 * Two projectile types that move by adding velocity scaled by a shrinking fallOff on each update,
 * so both slow down on their own. DynamiteProjectile spins down, then burns its fuse and explodes.
 * If a player threw it, it explodes at once on reaching a live enemy. Shell damages the first live
 * enemy it reaches and fades out as its speed drops. Both bounce off walls: they test the tile one
 * velocity step ahead on each axis and flip that velocity component when it is a Wall.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace Quararo
{
    class DynamiteProjectile : Projectile
    {
        public EXPLOSIVE_TYPE type;
        public int sparkFrame;
        public bool explodeOnWallContact;
        /// <summary>
        /// Spin per update. It starts at 0.3 and drops by 0.006 each update, reaching zero after
        /// about 50 updates; the fuse only burns once it is zero.
        /// </summary>
        public float rotationSpeed = 0.3f;

        public DynamiteProjectile(float angle, Vector2 position, float speed, Actor owner, float damage, bool explodeOnWallContact)
            : base(angle, position, speed, owner, damage)
        {
            this.explodeOnWallContact = explodeOnWallContact;
            // Random slide factor from 0.45 to 0.54.
            fallOff = Main.r.Next(10) / 100f + 0.45f;
            rotation = Main.r.Next(10);
            fuse = 50;
            explosive = true;
            // Throw strength grows with the distance from the owner's center to the world mouse
            // position: a cursor 152 units away doubles the base velocity, and one 38 units away
            // halves it.
            velocity *= (Vector2.Distance(owner.ActorCenter, Main.worldMousePos) / 76);
        }

        public override void update(Level level)
        {
            base.update(level);

            rotation += rotationSpeed;
            rotationSpeed -= 0.006f;
            // fallOff loses 0.01 per update and is clamped at zero, so a stick starting between
            // 0.45 and 0.54 stops moving after 45 to 54 updates.
            fallOff -= 0.01f;
            Info.clamp(ref rotationSpeed, 0, 404);
            Info.clamp(ref fallOff, 0, 404);


            // This runs before the fuse check, so touching an enemy sets fuse to zero and the
            // explosion happens in this same update.
            checkActors();

            if (rotationSpeed == 0) { fuse--; }
            move();

            // Explodes when the fuse has run out, or when the position is inside a Wall tile and
            // the projectile was built with explodeOnWallContact.
            if (fuse <= 0 || level.getTileAt(position.X, position.Y) as Wall != null && explodeOnWallContact)
            {
                level.animinis.Add(new BulletDestroy(position + new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)), Color.White));

                // The camera kick points along the angle from the projectile to the player and
                // scales as 2000 divided by the distance to the player's position, so a blast 200
                // units away moves the camera by 10 and a nearer one by more.
                Camera2D.cameraPos += new Vector2((float)Math.Cos(Info.angleBetween(position, Main.internalGame.player.ActorCenter)), (float)Math.Sin(Info.angleBetween(position, Main.internalGame.player.ActorCenter))) * (2000 / Vector2.Distance(position, Main.internalGame.currentLevel.player.position));
                Sound.playSound(Main.explosionSfx, 0.5f, 0, 1f);
                Sound.playSound(Main.explosionSfx, 0.5f, 0, 1f);
                // The explosion sits an eighth of the stick texture width and half its height from
                // the position and uses the owner's explosionRadius; the projectile then removes
                // itself from the level.
                level.explosions.Add(new Explosion(position + new Vector2(Main.stick.Width / 8, Main.stick.Height / 2), ref owner.currentLevel, owner.explosionRadius));
                level.projectiles.Remove(this);
            }

            // Only the forward probes flip a velocity component; the probes one step behind just
            // refresh angle from the current velocity.
            if (Main.internalGame.currentLevel.getTileAt(position.X + velocity.X, position.Y) as Wall != null)
            {
                velocity.X = -velocity.X;
                angle = Info.angleBetween(position, position + velocity);
            }

            if (Main.internalGame.currentLevel.getTileAt(position.X - velocity.X, position.Y) as Wall != null)
            {
                angle = Info.angleBetween(position, position + velocity);
            }

            if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y + velocity.Y) as Wall != null)
            {
                angle = Info.angleBetween(position, position + velocity);
                velocity.Y = -velocity.Y;
            }

            if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y - velocity.Y) as Wall != null)
            {
                angle = Info.angleBetween(position, position + velocity);
            }
        }

        public override void draw()
        {
            float tempAlpha = 1f;

            // The stick is drawn at 40% opacity when the tile one tileSize below it is a Wall
            // flagged as extended.
            if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y + Info.tileSize) as Wall != null && ((Wall)Main.internalGame.currentLevel.getTileAt(position.X, position.Y + Info.tileSize)).extended)
            { tempAlpha = 0.4f; }

            // sparkFrame is passed by reference so the spark animation frame carries over between
            // draws.
            Animation.drawAnimatedSprite(Main.stick, 4, 2, position + new Vector2(-(float)Math.Cos(rotation), -(float)Math.Sin(rotation)), 1, Color.White * tempAlpha, 0.8f, ref sparkFrame, rotation, new Vector2(6, 11));
        }

        public void move()
        {
            position += velocity * fallOff;
        }

        /// <summary>
        /// Scans every actor and zeroes the fuse when a living Enemy's center is within its
        /// hitCircleRadius of the projectile. This only applies to dynamite owned by a Player, and
        /// it deals no damage itself.
        /// </summary>
        public void checkActors()
        {
            Level level = owner.currentLevel;
            for (int i = 0; i < level.actors.Count; i++)
            {
                if (level.actors[i] as Enemy != null && owner as Player != null && level.actors[i].alive && Vector2.Distance(level.actors[i].ActorCenter, position) < level.actors[i].hitCircleRadius)
                {
                    fuse = 0;
                }
            }
        }

        public enum EXPLOSIVE_TYPE
        {
            dynamite,
        }
    }

    class Shell : Projectile
    {
        public Shell(float angle, Vector2 position, float speed, Actor owner, float damage) :
            base(angle, position, speed, owner, damage)
        {
            // fallOff starts at 0.6 and update removes 0.006 per call, while speed loses 0.2 per
            // call. A shell fired at speed 10 starts fading after about 35 updates and is removed
            // after about 50.
            fallOff = 0.6f;
        }

        public override void update(Level level)
        {
            base.update(level);

            fallOff -= 0.006f;
            speed -= 0.2f;

            if (speed <= 3)
            {
                // Opacity keeps 75% per update once speed is 3 or less, so after four updates it
                // is near 32%.
                alpha *= 0.75f;
            }

            if (speed <= 0)
            {
                // A shell that runs out of speed without hitting anything clears the level's
                // perfectAccuracy flag.
                Main.internalGame.currentLevel.projectiles.Remove(this);
                Main.internalGame.currentLevel.perfectAccuracy = false;
            }

            checkActors();

            if (Main.internalGame.currentLevel.getTileAt(position.X + velocity.X, position.Y) as Wall != null)
            {
                velocity.X = -velocity.X;
                angle = Info.angleBetween(position, position + velocity);
                Main.internalGame.currentLevel.animinis.Add(new BulletDestroy(position, Color.White));

            }

            if (Main.internalGame.currentLevel.getTileAt(position.X - velocity.X, position.Y) as Wall != null)
            {
                angle = Info.angleBetween(position, position + velocity);
                Main.internalGame.currentLevel.animinis.Add(new BulletDestroy(position, Color.White));

            }

            if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y + velocity.Y) as Wall != null)
            {
                angle = Info.angleBetween(position, position + velocity);
                velocity.Y = -velocity.Y;
                Main.internalGame.currentLevel.animinis.Add(new BulletDestroy(position, Color.White));


            }

            if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y - velocity.Y) as Wall != null)
            {
                angle = Info.angleBetween(position, position + velocity);
                Main.internalGame.currentLevel.animinis.Add(new BulletDestroy(position, Color.White));

            }

            move();
        }

        public override void draw()
        {
            Main.spriteBatch.Draw(Main.bullet, position, null, tint * alpha, angle, new Vector2(Main.bullet.Width / 2, Main.bullet.Height / 2), 1, SpriteEffects.None, 0.1f);
        }

        public void move()
        {
            position += velocity * fallOff;
        }

        public void checkActors()
        {
            Level level = owner.currentLevel;
            // The loop stops as soon as usable is cleared, so a shell hits at most one actor.
            for (int i = 0; i < level.actors.Count && usable; i++)
            {
                if (level.actors[i].takesDamage && level.actors[i] as Enemy != null && owner as Player != null && level.actors[i].alive && Vector2.Distance(level.actors[i].ActorCenter, position) < level.actors[i].hitCircleRadius)
                {
                    // The damage taken and the number shown by the Riser are both the shell's
                    // damage plus the player's additionalDamage.
                    level.actors[i].health -= damage + Main.internalGame.player.additionalDamage;
                    level.pointHolder.enemyHits++;
                    level.actors[i].cryTimer = 10;
                    level.animinis.Add(new Riser(position, "" + (damage + Main.internalGame.player.additionalDamage), 0.2f, Color.White));
                    level.animinis.Add(new BulletDestroy(position, Color.Red));
                    // Knockback follows the flight angle and is scaled by speed times 100, so a
                    // shell still at speed 4 adds 400 to the enemy's velocity.
                    level.actors[i].velocity += new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * (speed * 100);
                    Sound.playSound(Main.bloodSfx, 50);
                    Sound.playSound(Main.wallImpactSfx, 10);
                    level.projectiles.Remove(this);
                    usable = false;
                    // The enclosing test already requires a Player owner, so this cast holds. With
                    // the TP skill there is a 30% chance to set poisonStack to 1.
                    if (((Player)owner).skills.Contains("TP") && Info.percentChance(30)) { level.actors[i].poisonStack = 1; }

                    // Gibbing needs a gibbable enemy killed by this hit and a shell speed of at
                    // least 6. It then happens on a 90% roll, or always when the player has the
                    // EAG skill.
                    if (level.actors[i].canGib && speed >= 6 && level.actors[i].health <= 0)
                    {
                        if (Main.r.Next(100) < 90 || Main.internalGame.player.skills.Contains("EAG"))
                        {
                            level.actors[i].gibbed = true;
                            // Spawns 10 to 19 gibs plus the player's additionalGibs, each thrown
                            // at the shell's speed within Info.randomCone of its angle.
                            int gibCount = Main.r.Next(10) + 10 + Main.internalGame.player.additionalGibs;
                            Sound.playSound(Main.splatSfx, 10);

                            Main.internalGame.currentLevel.animinis.Add(new Riser(position, Info.getGibText(), 0.4f, Color.White));

                            for (int j = 0; j < gibCount; j++)
                            {
                                float randomAngle = angle + Info.randomCone(1.0471976f);
                                Main.internalGame.currentLevel.gameObjects.Add(new Gib(position, randomAngle, speed));
                            }
                        }
                    }
                }
            }
        }
    }
}
