/*
 * An enemy that wanders and, once alerted with a clear line to the player, charges and fires a
 * beam. update runs think while the enemy is alive, moves only while no charge is held, and
 * recomputes the bounding points. think feeds the charge counter and shows a laser sight whose
 * strength grows with the charge. It stops tracking the player in the last 10 steps and fires a
 * BeamHead on reaching beamRelease, then starts a cooldown. move steers velocity toward
 * destination and applies it only over ground.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace Quararo
{
class BeamCaster : Enemy
{
public int chargeAmount;
/// <summary>
/// The charge needed to fire is static, so every instance shares it.
/// </summary>
public static int beamRelease = 150;
public int fireFrequency = 10;
public int chargeCoolDown = 120;
public BeamCaster(Vector2 pos) : base(pos)
{
movementSpeed = 0.6f;
defaultMovementSpeed = movementSpeed;
animationSpeed = 25;
idleFrames = 3;
moveFrames = 4;
health = 8;
maxHealth = health;
goldWorth = (int)maxHealth;
projectileSpeed = 0.5f;
inaccuracy = 0.2f;
actorType = ACTORTYPE.Humanoid;
currentWeapon = new LaserRifle(this);
destination = pos;
// Random starting values for fireTimer and actTimer put instances created together at different
// points in their cycles.
currentWeapon.fireTimer = Main.r.Next(currentWeapon.fireSpeed);
actTimer = Main.r.Next(1, 1000);
}
public override void update(Level currLevel)
{
base.update(currLevel);
if (alive == true)
{
think();
}
else
{
velocity *= 0.99f;
}
if (chargeAmount == 0)
{
move();
}
if (poisonStack > 0)
{
color = Color.Lerp(Color.LightGreen, Color.White, 0.4f);
}
// The bounds are measured from the frame width (texture width / idleFrames) and height of
// Main.banditPlayerIdle, offset by position.
ActorCenter = new Vector2(Main.banditPlayerIdle.Width / idleFrames / 2, Main.banditPlayerIdle.Height / 2 + 3) + position;
ActorBottomLeft = new Vector2(0, Main.banditPlayerIdle.Height) + position;
ActorBottomRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, Main.banditPlayerIdle.Height) + position;
ActorTopLeft = new Vector2(0, 0) + position;
ActorTopRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, 0) + position;
ActorCenterBottom = new Vector2(Main.banditPlayerIdle.Width / idleFrames / 2, Main.banditPlayerIdle.Height) + position;
}
public void think()
{
currentWeapon.update(ActorCenter, alerted ? Info.angleBetween(ActorCenter, Main.internalGame.player.ActorCenter) : 0, 2);
if (liveTimer > Info.globalAIBegin)
{
chargeCoolDown--;
}
// With beamRelease at 150, aim follows the player only while the charge is below 140, so the final
// steps lock the direction of the beam.
if (chargeAmount < beamRelease - 10)
{
aimAngle = Info.angleBetween(ActorCenter, currentLevel.player.ActorCenter);
}
if (chargeAmount > 0)
{
currentLevel.projectiles.Add(new LaserSightHead(aimAngle, ActorCenter, 1, this, 0, ((float)chargeAmount / beamRelease)));
}
// The charge drains by one every tick once the player is dead, and on even ticks while
// straightShot is false.
if(currentLevel.player.alive == false || straightShot == false && Main.timer % 2 == 0)
{
chargeAmount--;
}
// Keeps the charge within 0..151.
Info.clamp(ref chargeAmount, 0, beamRelease + 1);
try
{
if (alerted == true
&& Main.internalGame.currentLevel.player.alive == true)
{
// The charge grows only after chargeCoolDown drops below zero. It starts at 120 and counts down
// only once liveTimer passes Info.globalAIBegin.
if (straightShot == true && chargeCoolDown < 0)
{
chargeAmount++;
}
if (actTimer % 125 == 0)
{
destination = Main.internalGame.player.position + new Vector2(Main.r.Next(-200,200), Main.r.Next(-200,200));
}
// Firing also waits for the normal time scale, so a full charge is held while time is slowed.
if (straightShot == true
&& liveTimer > Info.globalAIBegin
&& chargeAmount >= beamRelease
&& Info.timeScale == Info.defaultTimeScale)
{
currentLevel.projectiles.Add(new BeamHead(aimAngle, ActorCenter, 6, this, 2, new Color(50, 252, 255)));
chargeAmount = 0;
chargeCoolDown = 150;
Sound.playSound(Main.beamSfx, 0, 10, Info.volumeFromDistance(ActorCenter, currentLevel.player.ActorCenter, 500));
}
}
else
{
// Idle wandering: every 150 actTimer ticks, pick a point within -10..9 pixels on each axis and
// accept it only if it is ground.
if (actTimer % 150 == 0)
{
Vector2 pos = position + new Vector2(Main.r.Next(-10,10),Main.r.Next(-10,10));
if (currentLevel.getTileAt(pos.X, pos.Y) is Ground)
{
destination = pos;
}
}
}
}
catch (Exception)
{
}
}
public override void onActorDeath()
{
Sound.playSound(Main.bodyHitSfx, 20);
base.onActorDeath();
}
public void move()
{
bool movin = false;
if (alive == true)
{
animationState = "idle";
// Until within 10 pixels, each axis adds movementSpeed/10, scaled by the time scale, toward
// destination: 0.06 per tick at speed 0.6.
if (Vector2.Distance(this.position, this.destination) >= 10)
{
if ((position.X) < (destination.X))
{
velocity.X += (movementSpeed / 10) * Info.timeScale;
movin = true;
if (Main.timer % 10 == 0)
{
currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
}
}
if ((position.X) > (destination.X))
{
velocity.X -= (movementSpeed / 10) * Info.timeScale;
movin = true;
if (Main.timer % 10 == 0)
{
currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
}
}
if ((position.Y) < (destination.Y))
{
velocity.Y += (movementSpeed / 10) * Info.timeScale;
movin = true;
if (Main.timer % 10 == 0)
{
currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
}
}
if ((position.Y) > (destination.Y))
{
velocity.Y -= (movementSpeed / 10) * Info.timeScale;
movin = true;
if (Main.timer % 10 == 0)
{
currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
}
}
}
}
animationState = "idle";
// Walls zero each blocked axis separately, so the actor can slide along them. The step is taken
// only when the tile 10 pixels below the new center is ground.
if (currentLevel.getTileAt(ActorCenter.X, ActorCenter.Y + velocity.Y) is Wall)
{
velocity.Y = 0;
}
if (currentLevel.getTileAt(ActorCenter.X + velocity.X, ActorCenter.Y) is Wall)
{
velocity.X = 0;
}
if (currentLevel.getTileAt(ActorCenter.X + velocity.X, ActorCenter.Y + velocity.Y + 10) is Ground)
{
position += velocity;
if (movin == true)
{
animationState = "move";
}
}
}
public override void draw()
{
animationState = animationState.ToLower();
// While charging, the idle frames are shown even when the enemy moves.
if (chargeAmount > 0)
{
animationState = "idle";
}
if (alive == true)
{
switch (animationState)
{
case "idle": Animation.drawAnimatedSprite(Main.beamCasterIdle, idleFrames, animationSpeed / idleFrames, position, facing, color, 1, ref currentFrame, 0, layer); break;
case "move": Animation.drawAnimatedSprite(Main.beamCasterMove, moveFrames, animationSpeed / moveFrames, position, facing, color, 1, ref currentFrame, 0, layer); break;
}
if (cryTimer > 0)
{
switch (animationState)
{
case "idle": Animation.drawAnimatedSprite(Main.cryIdle, idleFrames, animationSpeed / idleFrames, position, facing, Color.White * 0.9f, 1, ref currentFrame, 0, layer - 0.1f); break;
case "move": Animation.drawAnimatedSprite(Main.cryMove, moveFrames, animationSpeed / moveFrames, position, facing, Color.White * 0.9f, 1, ref currentFrame, 0, layer - 0.1f); break;
}
}
currentWeapon.draw();
}
if (alive == false)
{
// The corpse flips when facing is 1, the reverse of drawAnimatedSprite.
Main.spriteBatch.Draw(gibbed == false ? Main.beamCasterDead : gibTexture, position, null, color, 0, Vector2.Zero, 1, (facing == 1 ? SpriteEffects.FlipHorizontally : SpriteEffects.None), layer);
}
base.draw();
}
}
}
