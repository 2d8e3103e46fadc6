/*
 * Program entry point, plus a survival-mode game state whose overrides only forward to
 * InternalGame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Quararo;
using System.Windows.Forms;

namespace Quararo
{
    public class InternalSurvivalMode : InternalGame
    {
        public InternalSurvivalMode(Player p) : base(p)
        {
        }
        public override void draw()
        {
            base.draw();
        }

        public override void update()
        {
            base.update();
        }
        public override void secondaryDraw()
        {
            base.secondaryDraw();
        }
    }
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The thread is STA because Main's file helpers show a WinForms OpenFileDialog, which
            // needs one; using disposes the game once Run returns.
            using (var game = new Main())
                game.Run();
        }
    }
}
