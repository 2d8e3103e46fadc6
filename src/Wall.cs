/*
 * A non-walkable tile drawn in two passes: drawBase draws the wall's front face for desert and
 * cellar levels, and drawTop draws its cap above that face. The depth layer is computed on the
 * first drawBase call and reused by drawTop, so drawTop depends on drawBase having run first for
 * that tile.
 */
namespace Quararo
{
    public class Wall : Tile
    {
        public bool init;
        public bool decor;

        public Wall()
        {
            walkable = false;
            // About 30% of walls get the decorated face, which only cellar levels use.
            if (Info.percentChance(30))
            {
                decor = true;
            }
        }
        public override void drawBase(Microsoft.Xna.Framework.Vector2 pos, Level.LEVELTYPE type)
        {
            if (!init)
            {
                // Depth uses the point 32 pixels below pos, on the same 1 - y / levelHeight scale
                // as actors. It is cached, so positions passed in later do not change it.
                layer = 1f - (pos.Y + 32) / (Main.internalGame.currentLevel.tiles.GetLength(1) * Info.tileSize);
                init = true;
            }
            base.drawBase(pos, type);
            // Level types other than desert and cellar draw no face beyond the base tile.
            switch (type)
            {
                case Level.LEVELTYPE.desert:
                    Main.spriteBatch.Draw(Main.desertWallSide1, pos, null, c, rotation, Microsoft.Xna.Framework.Vector2.Zero, 1f, Microsoft.Xna.Framework.Graphics.SpriteEffects.None, layer);
                    break;
                case Level.LEVELTYPE.cellar:
                    Main.spriteBatch.Draw(decor ? Main.minesWallSide1Dec : Main.minesWallSide1, pos, null, c, rotation, Microsoft.Xna.Framework.Vector2.Zero, 1f, Microsoft.Xna.Framework.Graphics.SpriteEffects.None, layer);
                    break;
            }
        }
        public override void drawTop(Microsoft.Xna.Framework.Vector2 pos, Level.LEVELTYPE type)
        {
            switch (type)
            {
                case Level.LEVELTYPE.desert:
                    // The cap is raised by its height minus one, so it overlaps the face by one
                    // pixel, and is drawn at layer - 0.2. An extended wall adds a second cap 10
                    // pixels lower at layer - 0.1.
                    Main.spriteBatch.Draw(Main.desertWallTop1, pos - new Microsoft.Xna.Framework.Vector2(0, Main.desertWallTop1.Height - 1), null, c, rotation, Microsoft.Xna.Framework.Vector2.Zero, 1f, Microsoft.Xna.Framework.Graphics.SpriteEffects.None, layer - 0.2f);
                    if (extended) Main.spriteBatch.Draw(Main.desertWallTop1, pos - new Microsoft.Xna.Framework.Vector2(0, Main.desertWallTop1.Height - 1) + new Microsoft.Xna.Framework.Vector2(0, 10), null, c, rotation, Microsoft.Xna.Framework.Vector2.Zero, 1f, Microsoft.Xna.Framework.Graphics.SpriteEffects.None, layer - 0.1f);
                    break;
                case Level.LEVELTYPE.cellar:
                    // The cellar cap uses the desert cap's height for its raise, so both level
                    // types place caps at the same offset.
                    Main.spriteBatch.Draw(Main.minesWallTop1, pos - new Microsoft.Xna.Framework.Vector2(0, Main.desertWallTop1.Height - 1), null, c, rotation, Microsoft.Xna.Framework.Vector2.Zero, 1f, Microsoft.Xna.Framework.Graphics.SpriteEffects.None, layer - 0.2f);
                    if (extended) Main.spriteBatch.Draw(Main.minesWallTop1, pos - new Microsoft.Xna.Framework.Vector2(0, Main.desertWallTop1.Height - 1) + new Microsoft.Xna.Framework.Vector2(0, 10), null, c, rotation, Microsoft.Xna.Framework.Vector2.Zero, 1f, Microsoft.Xna.Framework.Graphics.SpriteEffects.None, layer - 0.1f);
                    break;
            }
        }
    }
}
