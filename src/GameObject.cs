/*
 * Base for objects placed in a level: it stores a position and a draw layer and offers empty
 * update, activate and draw hooks that subclasses override.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace Quararo
{
    public abstract class GameObject
    {
        internal Vector2 position;
        internal Vector2 centerPos;

        public float layer;

        public GameObject(Vector2 position)
        {
            this.position = position;
        }

        public virtual void update()
        {
        }
        public virtual void activate()
        {
        }
        public virtual void draw()
        {
        }
    }
}
