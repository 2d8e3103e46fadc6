/*
 * Defines a walkable floor tile that draws at layer 1.0, using sand in desert levels and dirt in
 * cellar levels, and draws no top layer.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    public class Ground : Tile
    {
        public Ground()
        {
            walkable = true;
        }


        public override void drawBase(Vector2 pos, Level.LEVELTYPE type)
        {
            layer = 1.0f;
            base.drawBase(pos, type);
            // Other level types draw only what base.drawBase draws.
            switch (type)
            {
                case Level.LEVELTYPE.desert:
                    Main.spriteBatch.Draw(Main.sand, pos, null, c , rotation, Vector2.Zero, 1.0f, SpriteEffects.None, layer);
                    break;
                case Level.LEVELTYPE.cellar:
                    Main.spriteBatch.Draw(Main.dirt, pos, null, c, rotation, Vector2.Zero, 1.0f, SpriteEffects.None, layer);
                    break;
                default:
                    break;

            }

        }
        /// <summary>
        /// Left empty: floor tiles draw no top layer.
        /// </summary>
        public override void drawTop(Vector2 pos, Level.LEVELTYPE type)
        {

        }

    }
}
