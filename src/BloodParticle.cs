/*
 * Simulates one blood gib that picks one of five gib textures at random, slides along an angle at
 * a decaying speed, stops against walls and draws as a faint maroon sprite. Each update lowers
 * speed and the fallOff multiplier, rebuilds velocity from angle and speed, and probes the current
 * level's tiles on each axis. It then moves by velocity times fallOff and sets its draw depth from
 * its vertical position in the level.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    public class BloodParticle : GameObject
    {
        public float angle, rotation, speed, fallOff, damage;
        public Level level;
        public Actor owner;
        public Vector2 velocity;
        public Texture2D texture;
        public float alpha = 1f;

        public BloodParticle(Vector2 pos, float angle, float speed) : base(pos)
        {
            this.angle = angle;
            fallOff = 0.6f;
            rotation = (float)Main.r.NextDouble();
            // The starting speed is random in [0, 2·speed), so an argument of 3 gives 0 to 6. The
            // velocity set on the next line is replaced on the first update, which rebuilds it
            // from this value.
            this.speed = ((float)Main.r.NextDouble()) * speed * 2;
            velocity = Vector2.Normalize(new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle))) * speed;
            switch (Main.r.Next(5))
            {
                case 0:  texture = Main.gibA; break;
                case 1:  texture = Main.gibB; break;
                case 2:  texture = Main.gibC; break;
                case 3:  texture = Main.gibD; break;
                case 4:  texture = Main.gibE; break;
            }
        }

        public override void update()
        {
            // Both values lose a fixed amount each tick and are clamped at 0. fallOff starts at
            // 0.6, so after about 30 ticks move adds nothing and the gib comes to rest even if
            // speed is left.
            fallOff -= 0.02f;
            speed -= 0.3f;



            Info.clamp(ref fallOff, 0, 404);
            Info.clamp(ref speed, 0, 404);
            velocity = Vector2.Normalize(new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle))) * speed;


            // A wall ahead on X zeroes the X velocity, and the angle is then rebuilt from the
            // zeroed vector so that later ticks keep moving only along Y. The opposite-side probes
            // only rebuild the angle.
            if (Main.internalGame.currentLevel.getTileAt(position.X + velocity.X, position.Y) is Wall)
            {
                velocity.X = 0;
                angle = Info.angleBetween(position, position+velocity);
            }
            if (Main.internalGame.currentLevel.getTileAt(position.X - velocity.X, position.Y) is Wall)
            {
                angle = Info.angleBetween(position, position + velocity);
            }
            if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y + velocity.Y) is Wall)
            {
                angle = Info.angleBetween(position, position + velocity);
                velocity.Y = 0;
            }
            if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y - velocity.Y) is Wall)
            {
                angle = Info.angleBetween(position, position + velocity);
            }
            move();

            // Depth runs from 1 at the top of the level to 0 at the bottom, measured at the gib's
            // lower edge and minus 0.01. A level 1000 pixels tall with the lower edge at y 500
            // gives 1 - 0.5 - 0.01 = 0.49.
            layer = 1 - (position.Y + texture.Height) / (Main.internalGame.currentLevel.tiles.GetLength(1) * Info.tileSize) - 0.01f; ;

            base.update();
        }

        public void move()
        {
            position += velocity * fallOff;
        }

        public override void draw()
        {
            Main.spriteBatch.Draw(texture, position, null, Color.Maroon*0.34f, rotation, centerPos, 1f, SpriteEffects.None, layer);
            base.draw();
        }
    }
}
