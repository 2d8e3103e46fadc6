/*
 * Abstract weapon state: stats, timing, placement and owner, with empty fire, update and draw
 * hooks; canFire reports whether fireTimer has run out.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace Quararo
{
      public abstract class Weapon
    {
          public enum WeaponTier
          {
              Standard, Unusual, Remarkable, Extraordinary, Unique
          }
          public WeaponTier weaponTier;
          public enum WeaponType
          {
              pistol, machinegun, shotgun, rifle, explosive, melee
          }
          public WeaponType weaponType;


        public string formalName = "Unnamed";

        public int STAT_FIRESPEED;
        public int STAT_ACCURACY;
        public int STAT_DAMAGE;
        public int STAT_RANGE;

        public string description = "Non Descript";

        public Texture2D texture;

        public int fireSpeed;
        /// <summary>
        /// Counts down in Gun.update and is reset to fireSpeed after a shot; 0 or below means the
        /// weapon is ready.
        /// </summary>
        public int fireTimer;

        public float layer;

        public float rotation;

        public Vector2 position;

        public float projectileSpeed;

        public bool automatic;

        public Vector2 actorsCenter;

        public float holdDistance;

        public float recoil;

        /// <summary>
        /// Null for weapons made by IdleWeapon.getRandomWeapon until a pickup assigns the player.
        /// </summary>
        public Actor owner;

        /// <summary>
        /// InternalGame divides the mouse offset by this value when placing the camera, so larger
        /// values lead less.
        /// </summary>
        public float viewDistance;

        /// <summary>
        /// Makes Gun.update's Ranger fire-speed cut apply only once.
        /// </summary>
        public bool fireSpeedSet;

        public Weapon(Actor owner)
        {
            this.owner = owner;
        }
        public virtual void fire(float inaccuracy)
        {

        }

        public virtual void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed) {
        }
        public virtual void draw()
        {
        }
        public virtual Texture2D getTexture()
        {
            return texture;
        }
        public bool canFire()
        {
            return fireTimer <= 0;
        }



      


    }
}
