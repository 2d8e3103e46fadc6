/*
 * A short dust puff that starts at 0.65 alpha, fades by 0.08 per tick and removes itself when its
 * animation reaches frame 2.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace Quararo
{
public class DustTrail : Animini
{
public Vector2 basePos;
public DustTrail(Vector2 pos) : base(pos)
{
alpha = 0.65f;
basePos = pos;
// Centers one of the three frames horizontally on pos.
position = pos - new Vector2(Main.dustTrail.Width / 3 / 2, Main.dustTrail.Height / 2 + 2);
}
public override void update()
{
alpha -= 0.08f;
if (frame == 2)
{
Main.internalGame.currentLevel.animinis.Remove(this);
}
base.update();
}
public override void draw()
{
Animation.drawAnimatedSprite(Main.dustTrail, 3, 7, position, 1, Color.Wheat, alpha, ref frame, 0, layer);
}
}
}
