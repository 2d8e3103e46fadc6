/*
 * Two short-lived particles. BeamTrail is a beam sprite that costs the player 1 health on each
 * update of overlap while it is still bright. After 10 updates it shrinks and fades by 10% per
 * update until it removes itself. LaserSightTrail is a one-update dot that removes itself on its
 * first update. Its colour and light are cyan when alphaFade is above 0.8, and a dimmed red
 * otherwise.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    public class BeamTrail : Animini
    {
        public Vector2 centerPos;
        public int lifeTimer = 0;
        public float fade = 0.9f;
        public Color color = Color.Cyan;
        public float size = 1;

        public BeamTrail(Vector2 pos, Color beamColor)
            : base(pos)
        {
            color = beamColor;
            centerPos = new Vector2(Main.beamHead.Width / 2, Main.beamHead.Height / 2);
        }

        public override void draw()
        {
            // The colour blends toward white by fade and is scaled by fade × 0.7. At the start
            // (fade 0.9) the beam is 90% white, and it takes on its own colour as it fades.
            Main.spriteBatch.Draw(Main.beamHead, new Rectangle((int)position.X, (int)position.Y, (int)(Main.beamHead.Width * size), (int)(Main.beamHead.Height * size)),
                null, Color.Lerp(color, Color.White, fade) * fade * 0.7f, 0, centerPos, SpriteEffects.None, layer);

            base.draw();
        }

        public override void update()
        {
            lifeTimer++;

            // Damage applies on every update of overlap, not once per beam. Standing in it through
            // the first 11 updates alone costs 11 health, since fade stays at 0.9 until the decay
            // starts.
            if (Vector2.Distance(Main.internalGame.player.ActorCenter, this.position + this.centerPos) < Main.internalGame.player.hitCircleRadius)
            {
                if (Main.internalGame.player.health > 0 && fade > 0.3f)
                {
                    Main.internalGame.currentLevel.pointHolder.damageCount += 1;
                    Main.internalGame.player.health -= 1;
                    Main.internalGame.currentLevel.animinis.Add(new Riser(position, ""+1, 0.3f, Color.Red));
                    Camera2D.cameraPos += new Vector2(Main.r.Next(-5, 5), Main.r.Next(-5, 5));
                }
            }

            if (lifeTimer > 10)
            {
                // size takes fade's value before fade drops again, so the sprite shrinks one step
                // behind the fade: 0.9, then 0.81, and so on.
                size = fade;
                fade *= 0.9f;
            }
            // fade falls below 0.1 after 22 decays (0.9^22 ≈ 0.098), so the beam is removed on its
            // 31st update.
            if (fade < 0.1f)
            {
                Main.internalGame.currentLevel.animinis.Remove(this);
            }

           

            base.update();
        }
    }
    public class LaserSightTrail : Animini
    {
        public Vector2 centerPos;
        public int lifeTimer = 0;
        public float fade = 0.9f;
        public Color color = Color.Cyan;
        public float size = 1;
        public float alphaFade;
        public LaserSightTrail(Vector2 pos, float alphaFade)
            : base(pos)
        {
            lighted = true;
            // alphaFade above 0.8 selects cyan and anything else red, in both cases lit at 30%
            // strength.
            this.lightColor = alphaFade > 0.8 ? Color.Cyan * 0.3f : Color.Red * 0.3f;
            this.lightSize = 15;
            centerPos = new Vector2(1, 1);
            this.alphaFade = alphaFade;
        }

        public override void draw()
        {
            Main.spriteBatch.Draw(Main.scopeParticle, this.position,
            null, alphaFade > 0.8 ? Color.Cyan : Color.Red * (alphaFade / 2f), 0, centerPos, 1, SpriteEffects.None, layer);

            base.draw();
        }

        public override void update()
        {
            lifeTimer++;

            // It removes itself on its first update, so each dot lasts a single update.
            Main.internalGame.currentLevel.animinis.Remove(this);

            base.update();
            
            // The depth runs from 1 at the level's top toward 0 at its bottom, minus 0.1. A dot
            // halfway down gets 1 − 0.5 − 0.1 = 0.4.
            layer = 1 - (position.Y / (Main.internalGame.currentLevel.tiles.GetLength(1) * Info.tileSize)) - 0.1f;
        }
    }
}
