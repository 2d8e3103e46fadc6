/*
 * Draws a fading cyan copy of the first frame of the idle sprite just above the player's layer,
 * and removes itself from the level once its fade drops below 0.1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo
{
	//afterimage for the player
	public class DashBlur:Animini
	{
		public float fade = .9f;
		public Color color = Color.Cyan;
		public DashBlur(Vector2 pos):base(pos)
		{
		}
		public override void draw (){
			Main.spriteBatch.Draw(Main.cryIdle, position, new Rectangle(0,0,Main.cryIdle.Width/3,Main.cryIdle.Height), Color.Lerp(color,Color.White,fade)*fade, 0f, Vector2.Zero, 1, SpriteEffects.None, Main.internalGame.player.layer+.001f);
			base.draw ();
		}
		public override void update ()
		{
			// Starting from .9, fade goes to .54, .324, .194, .117 and then .07, so the afterimage
			// lasts five updates before it is removed.
			fade *= .6f;
			if (fade < .1f) {
				Main.internalGame.currentLevel.animinis.Remove (this);
			}
			base.update ();
		}

	}
}
