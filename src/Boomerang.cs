/*
 * A spinning thrown projectile that slows each tick; once its speed turns negative, its angle is
 * re-aimed at its owner every tick. update moves it, ends it on a wall tile while speed is below
 * 5, and calls checkActors while usable. checkActors handles two kinds of hit. When the owner is
 * the player, it damages enemies it touches. For any owner, it damages the player on contact
 * unless the player is in a 0.95 dash.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace Quararo
{
class Boomerang : Projectile
{
Color c;
public Boomerang(float angle, Vector2 position, float speed, Actor owner, float damage, Color c)
: base(angle, position, speed, owner, damage)
{
this.c = c;
if (Info.rainbowProjectiles == false)
{
lightColor = Color.LightBlue;
}
}
public override void update(Level level)
{
base.update(level);
move();
rotation += 0.1f;
if (level.getTileAt(position.X, position.Y) is Wall
&& this.speed < 5)
{
usable = false;
level.animinis.Add(new BulletDestroy(position + new Vector2((float)Math.Cos(this.angle), (float)Math.Sin(this.angle)), Color.White));
level.projectiles.Remove(this);
Main.internalGame.currentLevel.pointHolder.agile = true;
}
// Together with the 0.1 above, the spin per tick is 0.1 + |speed|/15, which gives 0.3 at speed 3.
rotation += Math.Abs(speed / 15);
if (usable == true)
{
checkActors();
}
// At 0.0085 per tick, a throw at speed 4 reaches zero after about 470 ticks.
speed -= 0.0085f;
if (speed < 0)
{
angle = Info.angleBetween(position, owner.position);
}
}
public override void draw()
{
float fade = 1;
if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y + Info.tileSize) is Wall
&& (Main.internalGame.currentLevel.getTileAt(position.X, position.Y + Info.tileSize) as Wall).extended == true)
{
fade = 0.3f;
}
Main.spriteBatch.Draw(Main.boomerang, position, null, c * fade, rotation, new Vector2(Main.boomerang.Width / 2, Main.boomerang.Height / 2), 1, SpriteEffects.None, 0.1f);
}
public void move()
{
position += velocity * speed * Info.timeScale;
}
public void checkActors()
{
Level level = owner.currentLevel;
if (owner is Player)
{
for (int i = 0; i < level.actors.Count; i++)
{
if (level.actors[i].takesDamage == true
&& level.actors[i] is Enemy
&& owner is Player
&& level.actors[i].alive == true
&& Vector2.Distance(level.actors[i].ActorCenter, position) < level.actors[i].hitCircleRadius)
{
// Enemy hits deal four times the base damage and push the enemy 5 units along the flight angle.
level.actors[i].health -= damage * 4;
level.pointHolder.enemyHits++;
level.actors[i].cryTimer = 10;
level.animinis.Add(new BulletDestroy(position, level.actors[i].bloodColor));
level.animinis.Add(new Riser(position, (damage * 4) + "", 0.2f, Color.Red));
level.actors[i].velocity += new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * 5;
Sound.playSound(Main.bloodSfx, 50);
Sound.playSound(Main.wallImpactSfx, 10);
if (level.actors[i].bulletStop == true)
{
level.projectiles.Remove(this);
}
if ((owner as Player).skills.Contains("TP") && Info.percentChance(30))
{
level.actors[i].poisonStack = 1;
}
if (level.actors[i].canGib == true
&& level.actors[i].health <= 0)
{
// Gibs need the enemy dead and either a 5% roll or the EAG skill. The count is 5 to 9 plus
// additionalGibs, each scattered within a cone around the flight angle.
if (Main.r.Next(100) < 5
|| Main.internalGame.player.skills.Contains("EAG"))
{
level.actors[i].gibbed = true;
int amount = (Main.r.Next(5) + 5) + Main.internalGame.player.additionalGibs;
Sound.playSound(Main.splatSfx, 10);
for (int j = 0; j < amount; j++)
{
float angleOffset = angle + Info.randomCone((float)Math.PI / 3);
Main.internalGame.currentLevel.gameObjects.Add(new Gib(position, angleOffset, speed));
}
}
}
}
}
}
if (Main.internalGame.player.alive == true)
{
// The hit is skipped only while dashing with dashSpeed exactly 0.95.
if (Main.internalGame.player.dashingTimer <= 0 || Main.internalGame.player.dashSpeed != 0.95f)
{
if (Vector2.Distance(Main.internalGame.player.ActorCenter, position) < Main.internalGame.player.hitCircleRadius)
{
// The hit spends the soul flame, which may restore one health, but the damage below is still
// applied.
if (Main.internalGame.player.soulFlame == true)
{
Main.internalGame.player.soulFlame = false;
if (Info.percentChance(Info.soulFlameChance) == true)
{
Main.internalGame.player.health++;
Sound.playSound(Main.fireLitSfx, 0);
Main.internalGame.currentLevel.animinis.Add(new Riser(position, "Soul Flame", 1, Color.White));
}
}
else
{
level.animinis.Add(new Riser(position, damage + "", 0.3f, Color.Red));
}
Main.internalGame.player.health -= damage;
Main.internalGame.currentLevel.pointHolder.damageCount++;
Info.guiHealthWhiteFade = 1;
Main.internalGame.player.cryTimer = 10;
level.animinis.Add(new BulletDestroy(position, Color.Red));
Sound.playSound(Main.wallImpactSfx, 50);
Sound.playSound(Main.bloodSfx, 50);
level.projectiles.Remove(this);
// The DSN skill gives a 20% chance to win back one health after the hit.
if (Main.internalGame.player.skills.Contains("DSN")
&& Main.r.Next(100) < 20)
{
Main.internalGame.player.health++;
Main.internalGame.currentLevel.animinis.Add(new Riser(position, "Absorb", 0.3f, Color.YellowGreen));
}
}
}
}
}
// ! IMPORTANT - ROBOT BANDIT GUN PASSIVE
public void ROBOBANDIT_PASSIVE()
{
// Reverses the direction of travel without changing speed.
velocity = -velocity;
}
}
}
