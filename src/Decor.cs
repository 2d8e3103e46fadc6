/*
 * Background decoration drawn at a fixed far layer and mirrored on about half of the instances.
 * Each update grays its tint once the tile under its position is gray, and nothing here sets the
 * tint back.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
	public class Decor:GameObject
	{
		public Texture2D texture;
		public bool flipped;
		public Color tint = Color.White;
		public Decor(Vector2 pos,Texture2D texture):base(pos)
		{
			layer = .99f;
			this.texture = texture;
			if(Info.percentChance (50))
				flipped = true;
		}

		public override void activate ()
		{
			base.activate ();
		}

		public override void draw ()
		{
			Main.spriteBatch.Draw (texture, position, null, tint, 0f , Vector2.Zero, 1, flipped ? SpriteEffects.FlipHorizontally : SpriteEffects.None , layer);
			base.draw ();
		}
		public override void update ()
		{
			// The tile is looked up at the sprite's top-left position only.
			if (Main.internalGame.currentLevel.getTileAt (position.X, position.Y).c == Color.Gray) {
				tint = Color.Gray;
			}
			base.update ();
		}
	}
}
