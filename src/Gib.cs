/*
 * A flying body chunk that is spawned with a direction and speed and picks one of five textures.
 * It glides while its speed and a fall-off multiplier decay, bounces off walls one axis at a time,
 * and settles once fall-off reaches zero. Its draw depth follows the bottom edge of its texture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace Quararo
{
    public class Gib : GameObject
    {
        public float angle, rotation, speed, fallOff, damage;
        public Level level;
        public Vector2 velocity;
        public Actor owner;
        public Texture2D texture;
        public float alpha = 1;

        public Gib(Vector2 pos, float angle, float speed) : base(pos)
        {
            this.angle = angle;
            this.fallOff = 0.6f;
            // A fixed random tilt between 0 and 1 radian, used as the draw rotation.
            this.rotation = (float)Main.r.NextDouble();
            // The stored speed is randomised to between 0 and twice the argument. The initial
            // velocity below uses the unrandomised argument, and update rebuilds velocity from the
            // stored speed on its first call.
            this.speed = (float)Main.r.NextDouble() * speed * 2f;
            this.velocity = Vector2.Normalize(new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle))) * speed;
            switch (Main.r.Next(5))
            {
                case 0:
                    this.texture = Main.gibA;
                    break;
                case 1:
                    this.texture = Main.gibB;
                    break;
                case 2:
                    this.texture = Main.gibC;
                    break;
                case 3:
                    this.texture = Main.gibD;
                    break;
                case 4:
                    this.texture = Main.gibE;
                    break;
            }
        }

        public override void update()
        {
            // Fall-off drops from 0.6 by 0.02 per update and reaches 0 after about 30 updates.
            // move scales by it, so the gib stops there whatever its speed.
            fallOff -= 0.02f;
            speed -= 0.3f;
            Info.clamp(ref fallOff, 0, 404);
            Info.clamp(ref speed, 0, 404);
            velocity = Vector2.Normalize(new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle))) * speed;
            // This probes one step ahead on X. A wall there mirrors horizontal velocity and
            // re-derives angle, so the velocity rebuilt on the next update keeps the bounce.
            if (Main.internalGame.currentLevel.getTileAt(position.X + velocity.X, position.Y) is Wall)
            {
                velocity.X = -velocity.X;
                angle = Info.angleBetween(position, position + velocity);
            }
            if (Main.internalGame.currentLevel.getTileAt(position.X - velocity.X, position.Y) is Wall)
            {
                angle = Info.angleBetween(position, position + velocity);
            }
            if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y + velocity.Y) is Wall)
            {
                angle = Info.angleBetween(position, position + velocity);
                velocity.Y = -velocity.Y;
            }
            if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y - velocity.Y) is Wall)
            {
                angle = Info.angleBetween(position, position + velocity);
            }
            move();

            // Depth is taken at the texture's bottom edge instead of at position.Y alone.
            layer = 1 - (position.Y + texture.Height) / (Main.internalGame.currentLevel.tiles.GetLength(1) * Info.tileSize) - .01f;
            base.update();

        }

        public void move()
        {
                position += (velocity) * fallOff * Info.timeScale;
        }

        public override void draw()
        {
            Main.spriteBatch.Draw(texture, position, null, Color.White, rotation, centerPos, 1, SpriteEffects.None, layer);
            base.draw();
        }

    }
}
