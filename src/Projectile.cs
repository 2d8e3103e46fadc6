/*
 * Projectiles fired by actors. The abstract base stores motion, owner, damage and lighting,
 * removes a projectile that leaves the tile map, and sets its draw layer from its height on the
 * map. FlamethrowerFlameProjectile slows and fades each update, bounces off walls, and sets
 * player-owned flames burning enemies they touch. The level's projectiles list holds each one, and
 * removal from it plus usable = false ends its life.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Quararo
{
    public abstract class Projectile
    {
        public float angle;
        public float rotation;
        public Vector2 position;
        public float speed;
        public Color lightColor = Color.White;
        public float fallOff;
        public float damage;
        public Level level;
        public Actor owner;
        public float alpha = 1;
        public bool usable = true;
        /// <summary>
        /// Explosions in range set this to 15; projectile types that use a fuse read it.
        /// </summary>
        public int fuse = 0;
        public float layer = 0;
        public Vector2 velocity = Vector2.Zero;
        public bool lighted = true;
        public float lightfade = 0;
        public bool diverMarked = false;
        public Color tint = Color.White;
        public bool explosive = false;
        /// <summary>
        /// Palette for Info.rainbowProjectiles, picked at random for each projectile.
        /// </summary>
        public List<Color> colors = new List<Color>() { Color.Red, Color.Orange, Color.Yellow, Color.Green, Color.Cyan };

        public Projectile(float angle, Vector2 position, float speed, Actor owner, float damage)
        {
            this.angle = angle;
            this.position = position;
            this.speed = speed;
            this.owner = owner;
            this.damage = damage;
            // The cos/sin vector already has length 1, so velocity has magnitude speed along
            // angle. Later changes to speed do not touch velocity.
            this.velocity = Vector2.Normalize(new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle))) * speed;
            
            if (Info.rainbowProjectiles)
            {
                lightColor = colors[Main.r.Next(colors.Count)];
            }
            if(owner is Player)
            {
                // With the TP skill, 30% of the player's shots glow green, overriding any rainbow
                // color.
                if(Info.percentChance(30) && ((Player)owner).skills.Contains("TP"))
                {
                    lightColor = Color.Green;
                }
            }
        }
        public virtual void update(Level level)
        {
            // Leaving the map's pixel bounds, width in tiles × tileSize by height in tiles ×
            // tileSize, removes the projectile and marks it unusable. Subclasses still finish
            // their own update afterwards.
            if(position.X < 0 || position.X > Main.internalGame.currentLevel.tiles.GetLength(0) * Info.tileSize
                || position.Y < 0 || position.Y > Main.internalGame.currentLevel.tiles.GetLength(1) * Info.tileSize)
            {
                Main.internalGame.currentLevel.projectiles.Remove(this);
                usable = false;
            }
            // Layer runs from 1 at the top edge to 0 at the bottom: on a map 320 units tall, Y =
            // 80 gives 0.75.
            layer = 1 - (position.Y / ((Main.internalGame.currentLevel.tiles.GetLength(1) * Info.tileSize)));
        }
        public virtual void draw()
        {

        }
    }
    class FlamethrowerFlameProjectile : Projectile
    {
        int frame = 0;
        public FlamethrowerFlameProjectile(float angle, Vector2 position, float speed, Actor owner, float damage)
            : base(angle, position, speed, owner, damage)
        {
            // fallOff scales each move; it starts at 0.6 and loses 0.01 per update.
            fallOff = 0.6f;
            this.owner = owner;
        }
        public override void update(Level level)
        {
            base.update(level);
            // Speed only sets the flame's lifetime, since move uses velocity × fallOff. From speed
            // 8 the fade starts after 25 updates and removal comes after about 40, when fallOff is
            // near 0.2. That removal counts against perfectAccuracy.
            fallOff -= 0.01f;
            speed -= 0.2f;
            if (speed <= 3)
            {
                alpha *= 0.75f;
            }
            if (speed <= 0)
            {
                Main.internalGame.currentLevel.projectiles.Remove(this);
                Main.internalGame.currentLevel.perfectAccuracy = false;
            }
            checkActors();
            // A wall one velocity step ahead on X flips velocity.X, and one ahead on Y flips
            // velocity.Y, so flames bounce. The checks behind only recompute angle and spawn the
            // impact effect.
            if (Main.internalGame.currentLevel.getTileAt(position.X + velocity.X, position.Y) is Wall)
            {
                velocity.X = -velocity.X;
                angle = Info.angleBetween(position, position + velocity);
                Main.internalGame.currentLevel.animinis.Add(new BulletDestroy(position, Color.White));
            }
            if (Main.internalGame.currentLevel.getTileAt(position.X - velocity.X, position.Y) is Wall)
            {
                angle = Info.angleBetween(position, position + velocity);
                Main.internalGame.currentLevel.animinis.Add(new BulletDestroy(position, Color.White));
            }
            if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y + velocity.Y) is Wall)
            {
                angle = Info.angleBetween(position, position + velocity);
                velocity.Y = -velocity.Y;
                Main.internalGame.currentLevel.animinis.Add(new BulletDestroy(position, Color.White));
            }
            if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y - velocity.Y) is Wall)
            {
                angle = Info.angleBetween(position, position + velocity);
                Main.internalGame.currentLevel.animinis.Add(new BulletDestroy(position, Color.White));
            }
            move();
        }
        public override void draw()
        {
            Animation.drawAnimatedSprite(Main.flameAnim, 4, 10, (position - new Vector2(10, 10)), 1, Color.White, 1, ref frame, 0, 0.1f);
        }
        public void move()
        {
            position += velocity * fallOff;
        }
        public void checkActors()
        {
            // Uses the owner's current level, not the level passed to update.
            Level level = owner.currentLevel;
            // usable stops the loop once one enemy has consumed the flame.
            for (int i = 0; i < level.actors.Count && usable; i++)
            {
                if(level.actors[i].takesDamage)
                if(level.actors[i] is Enemy)
                if(owner is Player)
                if(level.actors[i].alive)
                if (Vector2.Distance(level.actors[i].ActorCenter, position) <  level.actors[i].hitCircleRadius)
                {
                    // Each overlapping update has a 10% chance to ignite. fireStack grows by
                    // damage plus additionalDamage while it is under 4, a further 5% roll removes
                    // 1 health from anything but a Wonkey, and the flame is consumed.
                    if (Info.percentChance(10))
                    {
                        if (Info.percentChance(5) && !(level.actors[i] is Wonkey))
                        {
                            level.actors[i].health--;
                        }
                        if (level.actors[i].fireStack < 4)
                        {
                            level.actors[i].fireStack += (int)(damage + Main.internalGame.player.additionalDamage);
                        }
                        level.pointHolder.enemyHits++;
                        level.actors[i].cryTimer = 10;
                        level.projectiles.Remove(this);
                        usable = false;
                    }
                    // Every overlap also pushes the enemy along the flame's angle by speed / 100,
                    // e.g. 0.05 at speed 5.
                    level.actors[i].velocity += new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * (speed/100);
                }
            }
        }


    }
}
