/*
 * End-of-run screen shown after the player dies or finishes the game. While Main.secondaryDrawOnly
 * is set, it draws only through secondaryDraw. update handles the menu and retry keys and records
 * a new high score. secondaryDraw stacks centered text rows whose heights are multiples of each
 * string's measured height. World index -2 marks the boss challenge run: it changes the labels,
 * and a retry rebuilds that run with the Cannibal instead of taking a fresh character.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace Quararo
{
	public class DeathOverviewScene : GameState
	{
		private Player player;
		public bool newHighScore;
		public bool complete;

		public DeathOverviewScene (Player p,bool complete)
		{
			player = p;
			this.complete = complete;
		}

		public override void update ()
		{
			// Set every frame so the game loop draws only this screen; Esc clears it again before
			// returning to the menu.
			Main.secondaryDrawOnly = true;
			// The key must be down now and up in the previous keyboard state, so a held key acts
			// only once.
			if (Main.ks.IsKeyDown (Keys.Escape) && Main.oks.IsKeyUp (Keys.Escape)) {
				Main.gameState =new MenuState();
				Main.secondaryDrawOnly = false;
				Main.currentMusicSfxI.Stop ();
			}
			// Runs every frame, but raises the record only once. Afterwards the score equals the
			// high score, so newHighScore simply stays true.
			if (player.score > Info.highscore) {
				Info.highscore = player.score;
				newHighScore = true;
			}
			if (Main.ks.IsKeyDown(Keys.R) && Main.oks.IsKeyUp(Keys.R)){
				// A boss challenge retry rebuilds level 1 of world -2 with the Cannibal and the
				// MMA skill. Any other run starts a new game with the character from
				// Characters.getNewChar.
				if (Main.internalGame.worldIndex == -2) {
					Main.internalGame = new InternalGame (new Cannibal ());
					Main.internalGame.levelIndex = 1;
					Main.internalGame.worldIndex = -2;
					Main.gameState = new InternalLoadScreen (); //set load state to troll game. Loady load.
					Characters.CURRENTCHARACTER = "Cannibal";
					Main.internalGame.player.skills.Add ("MMA"); 
				} else {
					Main.internalGame = new InternalGame (Characters.getNewChar ()); //create new game "internal" class
					Main.gameState = new InternalLoadScreen (); //set load state to troll game. Loady load.
				}
			}
			base.update ();
		}
		public override void draw ()
		{
			base.draw ();
		}
		public override void secondaryDraw (){
			Main.spriteBatch.Begin ();//begin drawing to screen with clear
			string overview = "OVERVIEW";
			if(complete){
				overview = "GAME COMPLETE";
			}
			// x is half the back-buffer width minus half the measured width, which centers the
			// text; y is the string's own height times a row number.
			Main.spriteBatch.DrawString(Main.bigFont,overview,new Vector2(Main.graphics.PreferredBackBufferWidth/2-Main.bigFont.MeasureString(overview).X/2,Main.bigFont.MeasureString(overview).Y*5),Color.GreenYellow);
			// The level row and the boss-challenge row share row 7, and only one of them is drawn.
			if(Main.internalGame.worldIndex!=-2){
				string level = "Level: "+Main.internalGame.worldIndex+"-"+Main.internalGame.levelIndex;
				Main.spriteBatch.DrawString(Main.bigFont,level,new Vector2(Main.graphics.PreferredBackBufferWidth/2-Main.bigFont.MeasureString(level).X/2,Main.bigFont.MeasureString(level).Y*7),Color.White*.9f);
			}
			if (Main.internalGame.worldIndex == -2) {
				string boss = "Tri Boss Challenge Failed";
				Main.spriteBatch.DrawString(Main.bigFont,boss,new Vector2(Main.graphics.PreferredBackBufferWidth/2-Main.bigFont.MeasureString(boss).X/2,Main.bigFont.MeasureString(boss).Y*7),Color.White*.9f);
			}
			string gold = "Corks Collected: " + player.lifeGold;
			Main.spriteBatch.DrawString(Main.bigFont,gold,new Vector2(Main.graphics.PreferredBackBufferWidth/2-Main.bigFont.MeasureString(gold).X/2,Main.bigFont.MeasureString(gold).Y*8),Color.Yellow*.9f);
			string score = "Total Score: " + player.score;
			// A score that set a new record in update is drawn in cyan instead of green-yellow.
			if(newHighScore)
				Main.spriteBatch.DrawString(Main.bigFont,score,new Vector2(Main.graphics.PreferredBackBufferWidth/2-Main.bigFont.MeasureString(score).X/2,Main.bigFont.MeasureString(score).Y*9),Color.Cyan*.9f);
			else
				Main.spriteBatch.DrawString(Main.bigFont,score,new Vector2(Main.graphics.PreferredBackBufferWidth/2-Main.bigFont.MeasureString(score).X/2,Main.bigFont.MeasureString(score).Y*9),Color.GreenYellow*.9f);
			
			string kills = "Enemies Killed: "+player.killCount;
			if (Main.internalGame.worldIndex == -2) {
				kills = "Bosses Killed: " + player.killCount;
			}
			Main.spriteBatch.DrawString(Main.bigFont,kills,new Vector2(Main.graphics.PreferredBackBufferWidth/2-Main.bigFont.MeasureString(kills).X/2,Main.bigFont.MeasureString(kills).Y*10),Color.White*.9f);
			// Only the prompt depends on complete; update still handles R and Esc either way.
			if (!complete) {
				string retry = "Press [R] to Retry as Current Character\n     [Esc] to Return to Main Menu";
				// This prompt has two lines, so its measured height is doubled and Y*12 places it
				// about 24 single-line heights down.
				Main.spriteBatch.DrawString (Main.bigFont, retry, new Vector2 (Main.graphics.PreferredBackBufferWidth / 2 - Main.bigFont.MeasureString (retry).X / 2, Main.bigFont.MeasureString (retry).Y * 12), Color.Yellow*.9f);
			} else {
				string retry = "Press [Enter] to Progress";
				Main.spriteBatch.DrawString (Main.bigFont, retry, new Vector2 (Main.graphics.PreferredBackBufferWidth / 2 - Main.bigFont.MeasureString (retry).X / 2, Main.bigFont.MeasureString (retry).Y * 12), Color.Yellow*.9f);
				// The completion input is polled inside the draw; only a new Enter press moves on.
				if(Main.ks.IsKeyDown (Keys.Enter) && Main.oks.IsKeyUp (Keys.Enter)){
					Main.gameState = new Credits ();
				}
			}
			Main.spriteBatch.End ();
			base.secondaryDraw ();
		}
	}
}
