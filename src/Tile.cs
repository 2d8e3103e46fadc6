/*
 * Abstract map tile holding its level, walkability, rotation, layer, a tint and an extended flag
 * that Explosion reads on Wall; drawBase and drawTop do nothing unless overridden.
 */
using Microsoft.Xna.Framework;
namespace Quararo
{
        public abstract class Tile
        {

            public Level currentLevel;
            public bool walkable = false;
            public float rotation = 0;
            public float layer = 0;
            public bool extended = true;
            public Color c = Color.White;
            public Tile(){}
            public virtual void drawBase(Vector2 pos, Level.LEVELTYPE type) { }
            public virtual void drawTop(Vector2 pos, Level.LEVELTYPE type) { }

        }
}
