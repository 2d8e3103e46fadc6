/*
 * A game state with no behavior of its own: the constructor is empty, and update, draw and
 * secondaryDraw each just call the GameState base version.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Windows.Forms;
#endregion

namespace Quararo
{
    public class ChallengesMenu : GameState
    {
        public ChallengesMenu()
        {

        }

        public override void update()
        {
            base.update();
        }

        public override void draw()
        {
            base.draw();
        }

        public override void secondaryDraw()
        {
            base.secondaryDraw();
        }
    }
}
