/*
 * Provides a lit, fading particle that also affects enemies. Each update it shrinks fade by 10%,
 * removes the particle once fade drops below 0.1 and tests every enemy against its position. It is
 * drawn as scopeParticle at double size in light green, with its alpha scaled by fade.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace Quararo
{
    public class LaserTrail : Animini
    {
        public Vector2 centerPos;
        public int lifeTimer;
        public float fade = 0.9f;
        public Color color = Color.Cyan;
        public float size = 1f;

        public LaserTrail(Vector2 pos) : base(pos)
        {
            this.lighted = true;
            this.lightColor = Color.White;
            // Origin is half of scopeParticle's size, so the particle is centred on its position.
            centerPos = new Vector2(Main.scopeParticle.Width / 2, Main.scopeParticle.Height / 2);
        }

        public override void draw()
        {
            Main.spriteBatch.Draw(Main.scopeParticle, new Rectangle((int)position.X, (int)position.Y, Main.scopeParticle.Width * 2, Main.scopeParticle.Height * 2), null, Color.LightGreen * 0.8f * fade, 0, centerPos, Microsoft.Xna.Framework.Graphics.SpriteEffects.None, layer);
            base.draw();
        }

        public override void update()
        {
            lifeTimer++;
            size = fade;
            // fade starts at 0.9, and after n updates it is 0.9 to the power n+1. Since 0.9^21 is
            // about 0.109 and 0.9^22 about 0.098, the particle is removed on its 21st update.
            fade *= 0.9f;
            if (fade < 0.1f)
                Main.internalGame.currentLevel.animinis.Remove(this);

            // Removal does not return early, so checkActors and base.update still run on that
            // final update.
            checkActors();
            base.update();
        }

        public void checkActors()
        {
            Level level = Main.internalGame.currentLevel;
            for (int i = 0; i < level.actors.Count; i++)
            {
                if (level.actors[i].takesDamage && level.actors[i] is Enemy && level.actors[i].alive && Vector2.Distance(level.actors[i].ActorCenter, position) < level.actors[i].hitCircleRadius)
                {
                    // The contact effects below repeat on every update that the enemy overlaps,
                    // but health drops by 1 only when Info.percentChance(1) returns true.
                    if (Info.percentChance(1))
                        level.actors[i].health -= 1;
                    level.actors[i].cryTimer = 10;
                    level.animinis.Add(new BulletDestroy(position, level.actors[i].bloodColor));
                    Sound.playSound(Main.bloodSfx, 50);
                    Sound.playSound(Main.wallImpactSfx, 10);
                    // The trail has no owner, so poison and gibbing follow the level's player's
                    // skills.
                    if (Main.internalGame.player.skills.Contains("TP"))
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
                                // Gibs scatter through a full circle, moving at the inherited
                                // speed.
                                float angle = Info.randomCone((float)Math.PI * 2);
                                Main.internalGame.currentLevel.gameObjects.Add(new Gib(position, angle, speed));
                            }
                        }
                    }

                }
            }
        }
    }
}
