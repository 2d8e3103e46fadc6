/*
 * A placed trip mine handled as a stationary projectile. Each update advances lifeTimer and counts
 * down the fuse, and arms the mine after 50 updates. Once armed, the player can pick it up with E
 * when close. For a player-owned mine, a live enemy inside its own hit radius drops the fuse to 5.
 * When the fuse reaches 0, checkActors adds a flash and a camera kick, spawns three explosions and
 * removes the mine from the level's projectile list.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Quararo
{
    public class TripMineInstance : Projectile
    {
        /// <summary>
        /// While true, update skips move, so the mine stays where it is.
        /// </summary>
        public bool stuck;
        public float direction;
        public bool armed;
        /// <summary>
        /// Counts updates since creation and drives arming at 50.
        /// </summary>
        public int lifeTimer;

        /// <summary>
        /// Velocity is cleared after the base constructor runs, so the mine starts at rest.
        /// </summary>
        public TripMineInstance(float angle, Vector2 position, float speed, Actor owner)
            : base(angle, position, speed, owner, 0)
        {
            explosive = true;
            lightColor = Color.Red * 0.95f;
            // The fuse drops by one per update, so an untouched mine still explodes after 100000
            // updates.
            fuse = 100000;
            velocity = Vector2.Zero;
        }

        public override void draw()
        {
            // The mine is tinted grey until armed. It is drawn at 0.3 alpha when the tile one
            // tileSize below is an extended Wall.
            tint = armed ? Color.White : Color.Gray;
            float alpha = 1;
            if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y + Info.tileSize) is Wall && ((Wall)Main.internalGame.currentLevel.getTileAt(position.X, position.Y + Info.tileSize)).extended)
            {
                alpha = 0.3f;
            }
            Main.spriteBatch.Draw(Main.tripMineFront, position, null, tint * alpha, rotation, new Vector2(Main.bullet.Width / 2, Main.bullet.Height / 2), 1, SpriteEffects.None, layer);
            base.draw();
        }
        public override void update(Level level)
        {
            base.update(level);
            lifeTimer++;
            fuse--;
            // The equality test makes arming and its beep happen once.
            if (lifeTimer == 50)
            {
                armed = true;
                Sound.playSound(Main.beepSfx, -1, 0);
            }
            // Pickup needs the mine to be armed and within 8 units of the player's
            // ActorCenterBottom, with E held. E is not edge-checked here.
            if (armed && Vector2.Distance(position, Main.internalGame.player.ActorCenterBottom) < 8 &&
                Main.ks.IsKeyDown(Keys.E))
            {
                Main.internalGame.currentLevel.projectiles.Remove(this);
                Main.internalGame.currentLevel.player.AMMO_explosive++;
                Sound.playSound(Main.wallImpactSfx, 0);
            }
            Vector2 depthPoint = position + new Vector2(5, 2);
            if (!stuck)
            {
                move();
            }
            // Depth comes from the point (5, 2) below the position, as a fraction of the level's
            // pixel height. In a level 800 pixels tall, a depthPoint.Y of 400 gives layer 0.5.
            layer = 1-(depthPoint.Y / (Main.internalGame.currentLevel.tiles.GetLength(1) * Info.tileSize));
            checkActors();
        }

        /// <summary>
        /// Works on owner.currentLevel. Only a player-owned mine reacts to enemies. The fuse &gt;
        /// 20 test lets only the first contact shorten the fuse, so the beep is not repeated.
        /// </summary>
        public void checkActors()
        {
            Level level = owner.currentLevel;
            if (armed)
            {
                for (int i = 0; i < level.actors.Count; i++)
                {
                    if (level.actors[i] is Enemy && owner is Player && level.actors[i].alive)
                    {
                        if (Vector2.Distance(level.actors[i].ActorCenter, position) < level.actors[i].hitCircleRadius
                            && fuse > 20)
                        {
                            Sound.playSound(Main.beepSfx, 1, 0);
                            fuse = 5;
                        }
                    }
                }
            }
            if (fuse <= 0)
            {
                level.animinis.Add(new BulletDestroy(position + new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)), Color.White));
                // The kick points from the mine toward the player's center. Its size is 2000
                // divided by the distance to the player's position, so at 100 units the camera
                // moves 20 units.
                Camera2D.cameraPos += new Vector2((float)Math.Cos(Info.angleBetween(position, Main.internalGame.player.ActorCenter)), (float)Math.Sin(Info.angleBetween(position, Main.internalGame.player.ActorCenter))) * (2000/ Vector2.Distance(position, Main.internalGame.currentLevel.player.position));
                Sound.playSound(Main.explosionSfx, 0.5f, 20);
                // Three explosions are spawned: one offset from the stick texture's size, one
                // up-left and one up-right by 10 units, each using the owner's explosionRadius.
                level.explosions.Add(new Explosion(position + new Vector2(Main.stick.Width / 8, Main.stick.Height / 2), ref owner.currentLevel, owner.explosionRadius));
                level.explosions.Add(new Explosion(position - new Vector2(10, 10), ref owner.currentLevel, owner.explosionRadius));
                level.explosions.Add(new Explosion(position + new Vector2(10, -10), ref owner.currentLevel, owner.explosionRadius));
                level.projectiles.Remove(this);
            }
        }
        /// <summary>
        /// Friction scales velocity before it is applied, so a pushed mine slows geometrically.
        /// </summary>
        public void move()
        {
            velocity *= Info.friction;
            position += velocity;
        }
    }
}
