/*
 * A short impact effect: a four-frame sheet, tinted with the given colour, is drawn at a random
 * frame speed. It is taken out of the level's animini list once its frame counter reaches 3.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Quararo
{
    public class BulletDestroy : Animini
    {
        int speed;
        Color c;
        public BulletDestroy(Vector2 pos, Color c):base(pos)
        {
            this.c = c;
            // The sheet holds 4 frames side by side, so this centres a single frame on pos.
            this.position = pos - new Vector2((Main.bulletDestroy.Width/4)/2, Main.bulletDestroy.Height/2);
            // Random.Next(5, 7) yields only 5 or 6, so impacts differ slightly in how fast their
            // frames run.
            speed = Main.r.Next(5, 7);
        }

        public override void update()
        {
            if(frame >= 3)
            {
                Main.internalGame.currentLevel.animinis.Remove(this);
            }
            base.update();
        }

        public override void draw()
        {
            // frame is passed by ref, so the drawing call is where it can change; update reads it
            // to decide removal.
            Animation.drawAnimatedSprite(Main.bulletDestroy, 4, speed, position, 1, c ,0.5f, ref frame, 0, 0.1f);
        }
    }
}
