/*
 * Arms an owner with trip mines. Each fire spends one explosive ammo and adds a TripMineInstance
 * to the level, then resets a cooldown of 100. update counts that cooldown down by one per call.
 * With no ammo left, fire flags outOfAmmo on the level's pointHolder instead.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    public class TripMineWeapon : Gun
    {
        public TripMineWeapon(Actor owner) : base(owner)
        {
            this.weaponTier = WeaponTier.Unusual;
            this.weaponType = WeaponType.explosive;
            this.fireSpeed = 100;
            this.automatic = true;
            this.holdDistance = 0f;
            this.recoil = 0.1f;
            this.viewDistance = 9.5f;
            this.texture = Main.dynamite;
            this.formalName = "Trip Mine";
            this.description = "Proximity Detonation";
            STAT_FIRESPEED = 2;
            STAT_ACCURACY = 1;
            STAT_DAMAGE = 5;
            STAT_RANGE = 1;
        }

        public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
        {
            this.position = ActorCenter;
            this.projectileSpeed = projectileSpeed;
            this.rotation = aimAngle;
            fireTimer--;
            base.update(ActorCenter, aimAngle, projectileSpeed);
        }

        public override void draw()
        {
            // The mine in hand shows only while ammo remains and fireTimer is below 0, but fire
            // accepts 0. After a shot it therefore stays hidden for 101 of this class's decrements
            // and can fire again after 100.
            if (owner.AMMO_explosive != 0 && fireTimer < 0)
                Main.spriteBatch.Draw(Main.tripMineFront, owner.ActorCenter, owner.color * owner.alpha);
        }

        public override void fire(float inaccuracy)
        {
            if (fireTimer <= 0)
            {
                if (owner.AMMO_explosive != 0)
                {
                    owner.AMMO_explosive--;
                    // The mine starts at the owner's ActorCenterBottom, offset by
                    // Info.PolarToVector2 along the aim. It heads along the aim, spread by
                    // Info.randomCone(inaccuracy).
                    Main.internalGame.currentLevel.projectiles.Add(new TripMineInstance(this.rotation + Info.randomCone(inaccuracy), owner.ActorCenterBottom + Info.PolarToVector2(0, rotation, 1, 0.5f), projectileSpeed, owner));
                    fireTimer = fireSpeed;
                    Camera2D.cameraPos += new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * 5;
                    // Recoil pushes the owner against the aim: aiming at angle 0 subtracts 0.1
                    // from its X velocity, while the camera shifts 5 toward the aim.
                    owner.velocity -= new Vector2((float)Math.Cos(rotation) * recoil, (float)Math.Sin(rotation) * recoil);
                    base.fire(inaccuracy);
                }
                else { Main.internalGame.currentLevel.pointHolder.outOfAmmo = true; }
            }
        }
    }
}
