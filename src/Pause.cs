/*
 * Pause screen that takes the place of the running game state and draws only its own menu. Esc
 * resumes the same InternalGame. The first Enter press turns on a quit confirmation, and a second
 * Enter goes to the menu, stopping the music and closing any open dialogue box.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace Quararo
{
	public class Pause : GameState
	{
		/// <summary>
		/// False shows the pause menu and true shows the quit confirmation. Nothing in this class
		/// resets it, so Esc from the confirmation resumes the game directly.
		/// </summary>
		public bool certify;
		public Pause ()
		{
		}
		public override void update ()
		{
			Main.secondaryDrawOnly = true;//app will not draw base game state (saves resouces)
			if (Main.ks.IsKeyDown (Keys.Escape) && Main.oks.IsKeyUp (Keys.Escape)) {
				// Reuses the existing game object, so play continues exactly where it stopped.
				Main.gameState = Main.internalGame;
				Main.secondaryDrawOnly = false;
			}
			// This check runs before the one that sets certify, so the Enter press that asks for
			// confirmation cannot also quit in the same frame.
			if (certify && Main.ks.IsKeyDown (Keys.Enter) && Main.oks.IsKeyUp (Keys.Enter)) {
				Main.gameState = new MenuState ();
				Main.currentMusicSfxI.Stop ();
				// Clears any open dialogue box before the menu takes over.
				Main.internalGame.activeDialogueBox = null;
				Main.secondaryDrawOnly = false;
			}
			if (!certify && Main.ks.IsKeyDown (Keys.Enter) && Main.oks.IsKeyUp (Keys.Enter)) {
				certify = true;
			}
			base.update ();
		}
		public override void draw ()
		{
			base.draw ();
		}
		public override void secondaryDraw ()
		{
			Main.spriteBatch.Begin ();
			// Both screens are centered horizontally. The menu sits just above and below
			// mid-screen, and the confirmation starts at mid-screen height.
			if (!certify) {
				string paused = "PAUSED";
				Main.spriteBatch.DrawString (Main.bigFont, paused, new Vector2 (Main.graphics.PreferredBackBufferWidth / 2 - Main.bigFont.MeasureString (paused).X / 2, Main.graphics.PreferredBackBufferHeight / 2 - Main.bigFont.MeasureString (paused).Y * 3), Color.GreenYellow);
				string exit = "  [Esc] Return to Game\n\n[Enter] Exit to Main Menu";
				Main.spriteBatch.DrawString (Main.bigFont, exit, new Vector2 (Main.graphics.PreferredBackBufferWidth / 2 - Main.bigFont.MeasureString (exit).X / 2, Main.graphics.PreferredBackBufferHeight / 2 + Main.bigFont.MeasureString (exit).Y), Color.WhiteSmoke);
			} else {
				string certifyquit = "Are you sure you want to quit?\n    (Progress will be lost)\n\n          [Enter] Yes\n           [Esc]  No";
				Main.spriteBatch.DrawString (Main.bigFont, certifyquit, new Vector2 (Main.graphics.PreferredBackBufferWidth / 2 - Main.bigFont.MeasureString (certifyquit).X / 2, Main.graphics.PreferredBackBufferHeight / 2), Color.WhiteSmoke);
			}
			Main.spriteBatch.End ();
			base.secondaryDraw ();
		}
	}
}
