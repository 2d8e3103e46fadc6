/*
 * Floor spike trap driven by a single countdown, openingSet, where 150 means idle. When the player
 * comes within 1.25 tiles and is not cloaked, activate starts the count, and each update lowers
 * it. The spikes show low, then high, then low. At exactly 100 they strike once, hurting the
 * player and every level actor whose bottom center is within 0.75 tiles of the tile center. Below
 * -200 the count resets to idle, ready to trigger again.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo{
	public class SpikeTrap:GameObject
	{
		public int openingSet = 150;

		public SpikeTrap(Vector2 pos):base(pos){

		}
		public override void activate ()
		{
			// Only an idle trap starts a cycle; triggers while the count runs are ignored.
			if (openingSet == 150) {
				openingSet --;
			}
			base.activate ();
		}
		public override void draw ()
		{
			Main.spriteBatch.Draw (Main.dirtSpike, position, null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, .99f);
			// 149 to 101 draws low spikes, 100 to 51 high, 50 to 47 low again, and 46 or less only
			// the dirt base.
			if(openingSet<150){
				if(openingSet>100){//low
					Main.spriteBatch.Draw (Main.spikeLow, position, null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, .98f);
				}else if(openingSet>50){//high
					Main.spriteBatch.Draw (Main.spikeHigh, position, null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, .98f);
				}else if(openingSet>46){//low
					Main.spriteBatch.Draw (Main.spikeLow, position, null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, .98f);
				}
			}
			base.draw ();
		}
		public override void update ()
		{
			// The count passes 100 on exactly one update, so each cycle plays the sound and deals
			// damage once.
			if(openingSet == 100){
				Sound.playSound (Main.spikeSfx, 50);
				if (Vector2.Distance (Main.internalGame.player.ActorCenterBottom, position + new Vector2 (Info.tileSize / 2)) < Info.tileSize * .75f) {
					Main.internalGame.player.health -= 1;
					Main.internalGame.player.cryTimer = 10;
				}
				for(int i = 0; i < Main.internalGame.currentLevel.actors.Count; i ++){
					if (Vector2.Distance (Main.internalGame.currentLevel.actors[i].ActorCenterBottom, position + new Vector2 (Info.tileSize / 2)) < Info.tileSize * .75f) {
						Main.internalGame.currentLevel.actors[i].health -= 1;
						Main.internalGame.currentLevel.actors[i].cryTimer = 10;
					}
				}
			}
			if (openingSet < 150) {
				openingSet--;
			}
			// A full cycle runs about 350 updates, from 149 down to -201, before the trap rearms.
			if (openingSet < -200) {
				openingSet = 150;
			}
			if (Vector2.Distance (Main.internalGame.player.ActorCenterBottom, position + new Vector2 (Info.tileSize / 2)) < Info.tileSize * 1.25f && !Main.internalGame.player.cloaked) {//player is in trigger range
				activate ();
			}

			base.update ();
		}
	}
}
