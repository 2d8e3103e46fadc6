using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Quararo
{
    /// <summary>
    /// Shared ranged-weapon logic: fire-timer countdown and the chance of a refunded shot.
    /// </summary>
    public class Gun : Weapon
    {
        public Gun(Actor owner)
            : base(owner)
        {
            this.owner = owner;
        }
        public override void fire(float inaccuracy)
        {
            // With skill "ENA", each of the player's shots has a 10% chance to refund one round of
            // this gun's ammo type; machine guns use pistol ammo, and melee gets nothing.
            if (owner == Main.internalGame.player && Main.internalGame.player.skills.Contains("ENA"))
            {
                if (Info.percentChance(10))
                {
                    switch (weaponType)
                    {
                        case WeaponType.explosive: Main.internalGame.player.AMMO_explosive++; break;
                        case WeaponType.machinegun: Main.internalGame.player.AMMO_pistol += 1; break;
                        case WeaponType.pistol: Main.internalGame.player.AMMO_pistol += 1; break;
                        case WeaponType.rifle: Main.internalGame.player.AMMO_rifle++; break;
                        case WeaponType.shotgun: Main.internalGame.player.AMMO_shells++; break;
                    }
                    Main.internalGame.currentLevel.animinis.Add(new Riser(position, "Free Shot!", 1, Color.White));
                }
            }
        }
        public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
        {
            // A Ranger owner fires 15% faster, e.g. fireSpeed 9 becomes 7 after int truncation.
            if (owner is Ranger && !fireSpeedSet)
            {
                fireSpeed = (int)(fireSpeed * 0.85f);
                fireSpeedSet = true;
            }
            actorsCenter = ActorCenter;
            if (automatic || owner is Enemy)
            {
                // An automatic weapon's timer, and any enemy's, runs down only for the player or an
                // alerted enemy, so unalerted enemies stay loaded but idle; it stops at -1.
                if (((owner is Enemy && ((Enemy)owner).alerted) || owner is Player) && fireTimer >= 0)
                {
                    fireTimer--;
                }
            }
            else
            {
                // A semi-automatic gun is ready again as soon as the left button is released, so
                // its fire rate is bound by clicking, not fireSpeed.
                if (Main.ms.LeftButton.Equals(ButtonState.Released))
                {
                    fireTimer = 0;
                }
            }
            // Copies the owner's depth so the gun sorts with its holder.
            layer = owner.layer;
        }
        public override void draw()
        {
            
        }
    }
}
