/*
 * Draws one frame of a horizontal sprite strip and advances a frame counter owned by the caller.
 * Every drawAnimatedSprite overload cuts the texture into equal-width frames and asks runAnimation
 * for the source rectangle, which can step the caller's counter through ref. It then draws with
 * the tint scaled by fade, flipping horizontally unless facing is 1. The overloads differ only in
 * which of rotation, origin and layer they pass on.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace Quararo
{
public static class Animation
{
public static void drawAnimatedSprite(Texture2D texture, int frames, int speed, Vector2 pos, int facing, Color tint, float fade, ref int CurrFrame)
{
Main.spriteBatch.Draw(texture, pos, runAnimation(texture, texture.Width / frames, texture.Height, speed, ref CurrFrame), tint * fade, 0, Vector2.Zero, 1, facing == 1 ? SpriteEffects.None : SpriteEffects.FlipHorizontally, 0);
}
public static void drawAnimatedSprite(Texture2D texture, int frames, int speed, Vector2 pos, int facing, Color tint, float fade, ref int CurrFrame, float rotation, Vector2 origin)
{
Main.spriteBatch.Draw(texture, pos, runAnimation(texture, texture.Width / frames, texture.Height, speed, ref CurrFrame), tint * fade, rotation, origin, 1, facing == 1 ? SpriteEffects.None : SpriteEffects.FlipHorizontally, 0);
}
public static void drawAnimatedSprite(Texture2D texture, int frames, int speed, Vector2 pos, int facing, Color tint, float fade, ref int CurrFrame, float rotation, float layer)
{
Main.spriteBatch.Draw(texture, pos, runAnimation(texture, texture.Width / frames, texture.Height, speed, ref CurrFrame), tint * fade, rotation, Vector2.Zero, 1, facing == 1 ? SpriteEffects.None : SpriteEffects.FlipHorizontally, layer);
}
public static void drawAnimatedSprite(Texture2D texture, int frames, int speed, Vector2 pos, int facing, Color tint, float fade, ref int CurrFrame, float rotation, float layer, Vector2 origin)
{
Main.spriteBatch.Draw(texture, pos, runAnimation(texture, texture.Width / frames, texture.Height, speed, ref CurrFrame), tint * fade, rotation, origin, 1, facing == 1 ? SpriteEffects.None : SpriteEffects.FlipHorizontally, layer);
}
/// <summary>
/// Advances CurrFrame once every speed*2 ticks of Main.timer and wraps it to 0 at the frame count.
/// For example, a 96-wide texture with 32-wide frames and speed 8 steps every 16 ticks through 0,
/// 1, 2, 0. A speed of 0 makes the modulo divide by zero.
/// </summary>
private static Microsoft.Xna.Framework.Rectangle runAnimation(Texture2D texture, int widthOfFrame, int heightOfFrame, int speed, ref int CurrFrame)
{
speed *= 2;
Microsoft.Xna.Framework.Rectangle result = new Microsoft.Xna.Framework.Rectangle(0, 0, 0, 0);
if (Main.timer % speed == 0)
{
CurrFrame++;
}
if (CurrFrame >= texture.Width / widthOfFrame)
{
CurrFrame = 0;
}
// Y stays 0, so the frames must sit in a single row.
result.X = CurrFrame * widthOfFrame;
result.Width = widthOfFrame;
result.Height = heightOfFrame;
return result;
}
}
}
