/*
 * Base for short-lived visual effects that hold position, rotation, alpha and light settings.
 * Subclasses override update and draw and then call these base versions.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo
{
    public abstract class Animini
    {
        public bool completed;
        public int frame, speed;
        public Vector2 position;
        public float roation, layer;
        public Color lightColor = Color.White;
        public float alpha = 1, lightSize = 50;
        public bool lighted = false;
        public Animini(Vector2 pos)
        {
            this.position = pos;
            // Depth falls as Y grows. In an 800-pixel-tall level, Y 400 gives 1 - 0.5 - 0.01 =
            // 0.49. update recomputes it each frame.
            layer = 1 - position.Y / (Main.internalGame.currentLevel.tiles.GetLength(1) * Info.tileSize) - 0.01f;
        }

        public virtual void update()
        {
            layer = 1 - position.Y / (Main.internalGame.currentLevel.tiles.GetLength(1) * Info.tileSize) - 0.01f;
        }

        public virtual void draw() { }
    }
}
