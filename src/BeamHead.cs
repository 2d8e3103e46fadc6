/*
 * Fires an instant beam: when updated, the projectile walks from its position along velocity one
 * step at a time until the sampled tile is a Wall, leaves BeamTrail particles along the way and
 * then removes itself from the current level's projectile list. It draws nothing itself, so the
 * trails are the only visible beam. checkActors applies a hit to any live enemy whose hit circle
 * contains the beam's position, but only when the owner is a Player. A hit deals damage and
 * knockback, plays sounds, poisons the enemy when the owner has TP, and may gib it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    internal class BeamHead : Projectile
    {
        public Color beamColor = Color.White;

        /// <summary>
        /// lightColor is always cyan whatever beamColor is passed; beamColor only tints the trails.
        /// </summary>
        public BeamHead(float angle, Vector2 position, float speed, Actor owner, float damage, Color beamColor) : base(angle, position, speed, owner, damage)
        {
            this.beamColor = beamColor;
            this.lightColor = Color.Cyan;
        }

        public override void update(Level level)
        {
            base.update(level);
            move();
        }

        public override void draw()
        {
        }

        public void move()
        {
            int i = 0;
            while (true)
            {
                // Step i samples position + velocity * i, and only these points are tested for
                // walls. With velocity (4,0) the samples sit at x+0, x+4 and x+8, and the extra
                // trails half a step either side land on x-2, x+2 and x+6, so neighbouring steps
                // share their half-step points.
                Vector2 collPos = position + velocity * i;
                if (Main.internalGame.currentLevel.getTileAt(collPos.X, collPos.Y) is Wall)
                {
                    break;
                }
                else
                {
                    Main.internalGame.currentLevel.animinis.Add(new BeamTrail(collPos, beamColor));
                    Main.internalGame.currentLevel.animinis.Add(new BeamTrail(collPos - velocity/2, beamColor));
                    Main.internalGame.currentLevel.animinis.Add(new BeamTrail(collPos + velocity/2, beamColor));
                    i++;
                }
            }
            Main.internalGame.currentLevel.projectiles.Remove(this);
        }

        public void checkActors()
        {

            Level level = owner.currentLevel;
            for (int i = 0; i < level.actors.Count; i++)
            {
                // Checking that the owner is a Player is what makes the cast to Player below
                // valid. Only the beam's own position is tested, not the trail points.
                if (level.actors[i].takesDamage && level.actors[i] is Enemy && owner is Player && level.actors[i].alive && Vector2.Distance(level.actors[i].ActorCenter, position) < level.actors[i].hitCircleRadius)
                {
                    level.actors[i].health -= damage;
                    level.actors[i].cryTimer = 10;
                    level.animinis.Add(new BulletDestroy(position, level.actors[i].bloodColor));
                    level.actors[i].velocity += new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * 5f;
                    Sound.playSound(Main.bloodSfx, 50);
                    Sound.playSound(Main.wallImpactSfx, 10);
                    // Removing the beam does not end the loop, so later actors in the list can
                    // still be hit in the same call.
                    if (level.actors[i].bulletStop)
                        level.projectiles.Remove(this);
                    if (((Player)owner).skills.Contains("TP"))
                    {
                        level.actors[i].poisonStack = 1;
                    }
                    if (level.actors[i].canGib && level.actors[i].health <= 0)
                    {
                        if (Main.r.Next(100) < 5 || Main.internalGame.player.skills.Contains("EAG"))
                        {
                            level.actors[i].gibbed = true;
                            int amount = Main.r.Next(5) + 5 + Main.internalGame.player.additionalGibs;
                            Sound.playSound(Main.splatSfx, 10);
                            for (int j = 0; j < amount; j++)
                            {
                                float impactAngle = angle + Info.randomCone((float)Math.PI / 3);
                                Main.internalGame.currentLevel.gameObjects.Add(new Gib(position, impactAngle, speed));
                            }
                        }
                    }

                }
            }
        }

    }
}
