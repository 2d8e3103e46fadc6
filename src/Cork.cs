/*
 * A gold pickup that scatters from its spawn point, rolls to the player and adds one gold on
 * contact. Each update decays its speed and, after 25 ticks, pulls it toward a nearby player. It
 * moves only over ground until that pull starts. It blinks after 200 ticks and is removed at 370.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace Quararo
{
public class Cork : GameObject
{
public float angle;
public float speed;
public Vector2 velocity;
public int life;
public bool blink;
public bool checkColision = true;
public Cork(Vector2 position) : base(position)
{
// Random heading of 0 to 9.99 radians and speed of 0 to 1.4.
angle = Main.r.Next(1000) / 100f;
speed = Main.r.Next(15) / 10f;
}
public override void update()
{
life++;
speed *= 0.9f;
Info.clamp(ref speed, 0, 404);
int attractionRange = Main.internalGame.currentLevel.enemiesAlive == 0 ? 300 : 50;
velocity = new Vector2((float)Math.Cos(this.angle) * this.speed,
(float)Math.Sin(this.angle) * this.speed);
//Rolling shenanigans
if (life > 25 && Vector2.Distance(Main.internalGame.player.ActorCenter, position) < attractionRange)
{
checkColision = false;
angle = Info.angleBetween(position, Main.internalGame.player.ActorCenter);
// Speed is range over distance, so it rises as the nugget nears: with range 300 at distance 150 it
// is 2. Once the pull starts, wall collision is skipped.
speed = attractionRange / Vector2.Distance(Main.internalGame.player.ActorCenter, position);
}
//Collection
if (Vector2.Distance(Main.internalGame.player.ActorCenter, position) < 5)
{
Main.internalGame.currentLevel.gameObjects.Remove(this);
Main.internalGame.player.currentGold++;
Sound.playSound(Main.wallImpactSfx, 1, 20);
Main.internalGame.player.lifeGold++;
}
//Colision
if (Main.internalGame.currentLevel.getTileAt(position.X + velocity.X, position.Y + velocity.Y) is Ground || checkColision == false)
{
if (Main.internalGame.player.alive)
position += velocity;
}
//Destroy the object
if (life > 200)
{
blink = true;
}
// Expiring without being collected clears the greedy flag.
if (life > 370)
{
Main.internalGame.currentLevel.gameObjects.Remove(this);
Main.internalGame.currentLevel.pointHolder.greedy = false;
}
base.update();
}
public override void draw()
{
float alpha = 1;
if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y + Info.tileSize) is Wall
&& (Main.internalGame.currentLevel.getTileAt(position.X, position.Y + Info.tileSize) as Wall).extended == true)
{
alpha = 0.3f;
}
// While blinking, the nugget is drawn on two of every three ticks and ignores the wall fade.
if (blink == true && life % 3 != 0)
{
Main.spriteBatch.Draw(Main.nugget, position, null, Color.White, angle, Vector2.Zero, 1, SpriteEffects.None, 0);
}
if (blink == false)
{
Main.spriteBatch.Draw(Main.nugget, position, null, Color.White * alpha, angle, Vector2.Zero, 1, SpriteEffects.None, 0);
}
base.draw();
}
public override void activate()
{
base.activate();
}
}
}
