/*
 * One-shot area blast: the first update damages and ignites each live damageable actor within
 * radius, burns the player and resets the fuse of nearby projectiles. Draw then plays the sprite
 * sheet and removes the explosion from its level once the animation reaches frame 5.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Quararo
{
    public class Explosion
    {
        public Vector2 pos;
        public Vector2 centerPos;

        public bool hasDamaged = false;
        public Level level;
        public float radius;
        public int frame = 0;
        /// <summary>
        /// pos is the sprite's draw corner, offset from the blast point by a twelfth of the texture
        /// width and half its height; centerPos is what every range check uses.
        /// </summary>
        public Explosion(Vector2 position, ref Level level, float radius)
        {
            pos = position - new Vector2((Main.explosion.Width / 12), (Main.explosion.Height / 2));
            centerPos = position;
            this.radius = radius;
            this.level = level;
        }
        public void update()
        {
            // hasDamaged is set after this block, so damage, burning and fuse changes happen on
            // the first update only.
            if (!hasDamaged)
            {
                bool hitEnemy = false;
                for (int i = 0; i < level.actors.Count; i++)
                {
                    if (level.actors[i].takesDamage)
                        if (Vector2.Distance(level.actors[i].ActorCenter, centerPos) < radius)
                            if (level.actors[i].alive)
                            {
                                hitEnemy = true;
                                // Each hit costs 2 plus the player's additionalDamage and sets
                                // fireStack to 2.
                                level.actors[i].health -= 2 + Main.internalGame.player.additionalDamage;
                                level.pointHolder.enemyHits++;
                                level.actors[i].cryTimer = 10;
                                level.actors[i].fireStack = 2;
                                Main.internalGame.currentLevel.pointHolder.pyromaniac = true;
                                level.animinis.Add(new Riser(pos,
                                    (2 + Main.internalGame.player.additionalDamage).ToString(), 0.2f, Color.White));
                                if (level.actors[i].canGib)
                                {
                                    if (level.actors[i].health <= 0)
                                    {
                                        level.actors[i].gibbed = true;
                                        // Next(20) + 30 gives 30 to 49 gibs, scattered in a full
                                        // circle from the actor's center.
                                        int numGibs = Main.r.Next(20) + 30;
                                        for (int j = 0; j < numGibs; j++)
                                        {
                                            float randomCone = Info.randomCone((float)Math.PI*2);
                                            Main.internalGame.currentLevel.gameObjects.Add(new Gib(level.actors[i].ActorCenter, randomCone, 7));
                                        }
                                    }
                                }
                                Sound.playSound(Main.splatSfx, 10, 10, 0.3f);
                            }
                }
                // A blast that hits no actor breaks perfectAccuracy for the whole level.
                if (!hitEnemy)
                {
                    Main.internalGame.currentLevel.perfectAccuracy = false;
                }
                // The player loses no health here: the blast adds one fire stack and one damage
                // count, and the red riser shows 1.
                if (Vector2.Distance(Main.internalGame.player.ActorCenter, centerPos) < radius)
                {
                    Main.internalGame.player.fireStack ++;
                    Main.internalGame.currentLevel.pointHolder.damageCount++;
                    Main.internalGame.player.cryTimer = 10;
                    level.animinis.Add(new Riser(pos,
                        (1).ToString(), 0.2f, Color.Red));
                }
                for (int i = 0; i < level.projectiles.Count; i++)
                {
                    if (Vector2.Distance(level.projectiles[i].position, centerPos) < radius)
                    {
                        // Projectiles in range get fuse 15; what a fuse does is left to each
                        // projectile type.
                        level.projectiles[i].fuse = 15;
                    }
                }
            }
            hasDamaged = true;
        }
        public void draw()
        {
            float alph = 1;
            // Fades to 40% when the tile one tile below the center is an extended Wall.
            if (Main.internalGame.currentLevel.getTileAt(centerPos.X, centerPos.Y + Info.tileSize) is Wall)
                if (((Wall)Main.internalGame.currentLevel.getTileAt(centerPos.X, centerPos.Y + Info.tileSize)).extended)
                {
                    alph = 0.4f;
                }
            Animation.drawAnimatedSprite(Main.explosion, 6, 8, (pos - new Vector2(2, 5)), 1, Color.White * alph, 1f, ref frame);
            // Removal is done here in draw, so an explosion lasts as long as its animation,
            // however often update runs.
            if(frame == 5)
            {
                level.explosions.Remove(this);
            }
        }
    }
}
