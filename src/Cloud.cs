/*
 * A brief puff effect. It offsets itself from the given point, fades by 0.05 on every update, and
 * removes itself from the level's animini list when its frame reaches 4.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace Quararo
{
    public class Cloud : Animini
    {
        public Cloud(Vector2 pos): base(pos)
        {
            alpha = 0.8f;
            // The horizontal offset is half of one frame of the five-frame cloud sheet (Width / 5
            // / 2). The vertical offset uses the height of the dust-trail texture.
            position = pos - new Vector2(Main.cloud.Width / 5 / 2, Main.dustTrail.Height / 2 + 2);
        }
        public override void update()
        {
            alpha -= 0.05f;
            if (frame == 4)
            {
                Main.internalGame.currentLevel.animinis.Remove(this);
            }
            base.update();
        }
        public override void draw()
        {
            Animation.drawAnimatedSprite(Main.cloud, 5, 5, position, 1, Color.White, alpha, ref frame, 0, -0);
        }
    }
}
