/*
 * A rifle that draws a laser sight, zooms the camera on a still mouse and fires one fast bullet
 * per 180-tick cooldown. update refreshes its pose, shows the sight every third tick and drives
 * the zoom. fire spends rifle ammo, spawns the bullet and pushes the camera and the owner back.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace Quararo
{
public class Sniper : Gun
{
public int zoomCount = 0;
Vector2 zoomPos = Vector2.Zero;
public int zoomThreshold = 45;
public Sniper(Actor owner) : base(owner)
{
weaponTier = WeaponTier.Extraordinary;
weaponType = WeaponType.rifle;
fireSpeed = 180;
automatic = true;
holdDistance = -1;
recoil = 5;
viewDistance = 6;
formalName = "Sniper Rifle";
texture = Main.rifle;
description = "Scope + Laser Sight";
STAT_FIRESPEED = 2;
STAT_ACCURACY = 5;
STAT_DAMAGE = 5;
STAT_RANGE = 5;
}
public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
{
position = Info.PolarToVector2(holdDistance, aimAngle, 1, 0.5f) + ActorCenter - new Vector2(0, 2);
// Bullets travel at twice the speed passed in.
this.projectileSpeed = projectileSpeed * 2;
rotation = aimAngle;
if (Main.timer % 3 == 0)
{
Main.internalGame.currentLevel.projectiles.Add(new LaserSightHead(owner.aimAngle, position, 1, owner, 0, 0.5f));
}
Vector2 previousPosition = new Vector2(Main.oms.X, Main.oms.Y);
Vector2 currentPosition = new Vector2(Main.ms.X, Main.ms.Y);
// zoomPos tracks the mouse only below the threshold, so after 46 still ticks the camera jumps to
// where the mouse rested. Tick 45 itself neither updates nor zooms. Any mouse change or key press
// resets the count.
if (Main.ms.Equals(Main.oms))
{
zoomCount++;
if (zoomCount < zoomThreshold)
{
zoomPos = Main.worldMousePos;
}
}
else
{
zoomCount = 0;
}
if (Main.ks.GetPressedKeys().Length > 0)
{
zoomCount = 0;
}
if (zoomCount > zoomThreshold)
{
Camera2D.cameraPos = zoomPos;
// Zoom doubles the normal level: 12 versus 6 fullscreen, 6 versus 3 windowed.
Camera2D.cameraZoom = (Main.fullscreen == true) ? 12 : 6;
}
else
{
Camera2D.cameraZoom = (Main.fullscreen == true) ? 6 : 3;
}
base.update(ActorCenter, aimAngle, projectileSpeed);
}
public override void draw()
{
Main.spriteBatch.Draw(Main.sniper, position, null, owner.color * owner.alpha, rotation, new Vector2(7, 3), 1, owner.facing == -1 ? SpriteEffects.FlipVertically : SpriteEffects.None, layer - 0.01f);
}
public override void fire(float inaccuracy)
{
if (fireTimer <= 0)
{
if (owner.AMMO_rifle != 0)
{
Sound.playSound(Main.rifle2Sfx, 20);
owner.AMMO_rifle--;
Main.internalGame.currentLevel.animinis.Add(new GunFlash(actorsCenter + Info.PolarToVector2(Main.pistol.Width + holdDistance, rotation, 1, 1)));
Main.internalGame.currentLevel.projectiles.Add(new RifleBullet(rotation, position + Info.PolarToVector2(Main.pistol.Width, rotation, 1, 0.5f), projectileSpeed, owner, 3));
Camera2D.cameraPos += new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * 6;
owner.velocity -= new Vector2((float)Math.Cos(rotation) * recoil, (float)Math.Sin(rotation) * recoil);
base.fire(inaccuracy);
}
else
{
Sound.playSound(Main.dryFireSfx, 15);
Main.internalGame.currentLevel.pointHolder.outOfAmmo = true;
}
// The cooldown restarts even on a dry fire.
fireTimer = fireSpeed;
}
}
}
}
