/*
 * A single-shot pistol an actor carries. The constructor fixes its stats, update moves and turns
 * it to the owner's aim each tick, and draw renders it. fire spends one pistol round per trigger
 * pull and has a one-in-five chance of adding a second, wider bullet. Every pull is gated by
 * fireTimer, which fire resets to fireSpeed whether a round was fired or the gun clicked empty.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Quararo
{
    public class Derringer : Gun
    {
        public Derringer(Actor owner) : base(owner)
        {
            weaponTier = WeaponTier.Unusual;
            weaponType = WeaponType.pistol;
            // Ticks between trigger pulls. fire loads this into fireTimer after every pull,
            // including dry fires.
            fireSpeed = 10;
            automatic = false;
            holdDistance = 5f;
            recoil = 0.2f;
            viewDistance = 9.5f;
            formalName = "Derringer";
            description = "Double Shot";
            texture = Main.derrenger;
            STAT_FIRESPEED = 4;
            STAT_ACCURACY = 3;
            STAT_DAMAGE = 2;
            STAT_RANGE = 4;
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

            // The sprite turns around the grip point (2, 3). Flipping vertically while the owner
            // faces left keeps the rotated sprite upright.
            Main.spriteBatch.Draw(Main.derrenger, position, null, owner.color * owner.alpha, rotation, new Vector2(2, 3), 1f, owner.facing == -1 ? SpriteEffects.FlipVertically : SpriteEffects.None, layer - 0.01f);
        }

        public override void fire(float inaccuracy)
        {
            if (fireTimer <= 0)
            {
                if (owner.AMMO_pistol != 0)
                {
                    Sound.playSound(Main.pistol2, 15);
                    owner.AMMO_pistol--;
                    Main.internalGame.currentLevel.animinis.Add(new GunFlash(actorsCenter + Info.PolarToVector2(Main.pistol.Width + holdDistance, rotation, 1, 1f)));

                    Main.internalGame.currentLevel.projectiles.Add(new Bullet(rotation + Info.randomCone(inaccuracy), position + Info.PolarToVector2(Main.pistol.Width, rotation, 1, 0.5f), projectileSpeed, owner, 1f));
                    // Both bullets come from the single round taken above. The bonus bullet's cone
                    // argument is inaccuracy + 0.2, so an inaccuracy of 0.2 gives it 0.4.
                    if (Main.r.Next(100) < 20)
                    {
                        Main.internalGame.currentLevel.projectiles.Add(new Bullet(rotation + Info.randomCone(inaccuracy + 0.2f), position + Info.PolarToVector2(Main.pistol.Width, rotation, 1, 0.5f), projectileSpeed, owner, 1f));
                        Main.internalGame.currentLevel.animinis.Add(new Riser(position, "Extra Shot", 0.3f, Color.White));
                    }

                    Camera2D.cameraPos += new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * 5;
                    // Recoil pushes the owner against the aim. At rotation 0 with recoil 0.2, the
                    // owner's X velocity drops by 0.2.
                    owner.velocity -= new Vector2((float)Math.Cos(rotation) * recoil, (float)Math.Sin(rotation) * recoil);
                    base.fire(inaccuracy);
                }
                else
                {
                    Sound.playSound(Main.dryFireSfx, 15);
                    Main.internalGame.currentLevel.pointHolder.outOfAmmo = true;
                }

                fireTimer = fireSpeed;
            }
        }
    }
}
