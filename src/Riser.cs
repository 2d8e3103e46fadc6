/*
 * A floating label or icon that rises a quarter pixel and fades by 0.01 alpha per update. It
 * removes itself from the level's effect list once alpha drops below zero, which takes about 31
 * updates when it starts at 0.3.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;

namespace Quararo
{
    public class Riser : Animini
    {
        public string s;
        Texture2D texture;
        public Color c;
        public Riser(Vector2 position, Texture2D texture, float alpha) : base(position)
        {
            this.alpha = alpha;
            this.texture = texture;
        }

        public Riser(Vector2 position, string text, float alpha, Color c) : base(position)
        {
            this.alpha = alpha;
            this.s = text;
            this.c = c;
        }

        public override void draw()
        {
            if(texture != null)
            {
                Main.spriteBatch.Draw(texture, position, Color.White * alpha);
            }
            if(s != null)
            {
                // Text is centered horizontally on position by shifting it left by half its
                // measured width. Texture and text draw independently, so either or both may show.
                Main.spriteBatch.DrawString(Main.smallFont, s, position - new Vector2(Main.smallFont.MeasureString(s).X / 2, 0), c * alpha);
            }
            base.draw();
        }

        public override void update()
        {
            alpha -= 0.01f;
            position.Y -= 0.25f;
            if(alpha < 0)
            {
                Main.internalGame.currentLevel.animinis.Remove(this);
            }
            base.update();
        }
    }
}
