/*
 * A one-shot muzzle flash. It centres the flash texture on the given point, draws at full opacity,
 * drops to half opacity on the next update, and removes itself from the level on the update after
 * that.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace Quararo
{
    class GunFlash : Animini
    {
        public GunFlash(Vector2 pos): base(pos)
        {
            position = pos - new Vector2(Main.gunflash.Width / 2, Main.gunflash.Height / 2);
            alpha = 1;
        }
        public override void update()
        {
            if (frame == 1)
            {
                alpha = 0.5f;
            }
            if (frame == 2)
            {
                Main.internalGame.currentLevel.animinis.Remove(this);
            }
            // frame is stepped here, one step per update, because draw uses a plain sprite draw
            // and no animation helper that would advance it.
            frame++;
            base.update();
        }
        public override void draw()
        {
            Main.spriteBatch.Draw(Main.gunflash, position, null, Color.White * alpha, 0, Vector2.Zero, 1, SpriteEffects.None, layer);
        }
    }
}
