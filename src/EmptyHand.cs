/*
 * The unarmed weapon keeps its position, rotation and projectile speed following the holder's aim
 * but draws nothing and fires nothing.
 */
using Microsoft.Xna.Framework;
namespace Quararo
{
public class EmptyHand : Gun
{
public EmptyHand(Actor owner) : base(owner)
{
viewDistance = 25;
formalName = "Unarmed";
texture = Main.gibA;
}
public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
{
position = Info.PolarToVector2(holdDistance, aimAngle, 1, 0.5f) + ActorCenter;
this.projectileSpeed = projectileSpeed;
rotation = aimAngle;
base.update(ActorCenter, aimAngle, projectileSpeed);
}
public override void draw()
{
}
public override void fire(float inaccuracy)
{
}
}
}
