/*
 * Global switches for the player's active powers, kept as static fields so any code can read them;
 * clear sets all eight back to false.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Quararo
{
    static public class Power
    {
        public static bool moreMaxAmmo;
        public static bool quickerMovement;
        public static bool moreHP;
        public static bool nightVision;
        public static bool killsRegenAmmo;
        public static bool killsRegenHealth;
        public static bool moreDamage;
        public static bool touchingEnemyHurts;

        /// <summary>
        /// A flag added above must also be reset here, or it will survive a clear.
        /// </summary>
        public static void clear()
        {
            moreMaxAmmo = false;
            quickerMovement = false;
            moreHP = false;
            nightVision = false;
            killsRegenAmmo = false;
            killsRegenHealth = false;
            moreDamage = false;
            touchingEnemyHurts = false;
        }



    }
}
