/*
 * Plays a one-shot tinted electricity animation at a point, drawn through a helper that takes the
 * frame counter by reference, and removes itself from the current level's animation list once that
 * counter reaches 7.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
namespace Quararo
{
    public class ElectricityEffect : Animini
    {
        Color c;
        public ElectricityEffect(Vector2 pos, Color c) : base(pos)
        {
            this.c = c;


            // Centering uses the bulletDestroy texture's size, with its width divided by 3 before
            // halving, rather than the electricity texture drawn later.
            position = pos - new Vector2(Main.bulletDestroy.Width / 3 / 2, Main.bulletDestroy.Height / 2);
        }

        public override void update()
        {
            if (frame == 7)
            {
                Main.internalGame.currentLevel.animinis.Remove(this);
            }


            base.update();
        }




        public override void draw()
        {
            Animation.drawAnimatedSprite(Main.electricityEffect, 8, 3, position - new Vector2(3, 14), 1, c, 0.9f, ref frame);
        }
    }
}
