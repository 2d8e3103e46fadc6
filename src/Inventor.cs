/*
 * The playable character Luzon, with three health, a Teleport item and teleportsLeft starting at
 * 3, drawn from the inventor textures.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
namespace Quararo
{
public class Inventor : Player
{
public Inventor()
{
// Copies whatever movementSpeed the base constructor left as the default.
defaultMovementSpeed = movementSpeed;
animationSpeed = 25;
idleFrames = 3;
moveFrames = 4;
actorType = ACTORTYPE.Humanoid;
health = 3;
maxHealth = 3;
formalName = "Luzon";
items.Add("Teleport");
teleportsLeft = 3;
}
public override void update(Level currLevel)
{
base.update(currLevel);
}
public override void draw()
{
animationState = animationState.ToLower();
if (alive == true)
{
switch (animationState)
{
// Living sprites are tinted by color times alpha.
case "idle": Animation.drawAnimatedSprite(Main.inventorIdle, idleFrames, animationSpeed / idleFrames, position, facing, color * alpha, 1, ref currentFrame, 0, layer); break;
case "move": Animation.drawAnimatedSprite(Main.inventorMove, moveFrames, animationSpeed / moveFrames, position, facing, color * alpha, 1, ref currentFrame, 0, layer); break;
}
}
if (alive == false)
{
// The corpse ignores alpha and facing.
Main.spriteBatch.Draw(Main.inventorDead, position, null, color, 0, Vector2.Zero, 1, SpriteEffects.None, layer);
}
base.draw();
}
}
}
