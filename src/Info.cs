/*
 * Gathers game-wide settings, counters and progress flags in one static class, along with small
 * helpers: random numbers, angles, clamping, range tests, distance-based volume, and weapon-tier
 * labels and colours. The random helpers all draw from the shared Main.r generator. Fields such as
 * dark are written from other classes; BossLevel sets it, for example.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo
{
    public static class Info
    {
        public static int totalMoney = 0;

        /// <summary>
        /// Returns a random exclamation for a gib, with growl variants when the player is a Bear. n
        /// comes from Next(4), so it is 0 to 3.
        /// </summary>
        public static string getGibText()
        {
            int n = Main.r.Next(4);
            if (Main.internalGame.player is Bear)
            {
                switch(n)
                {
                    case 0:  return "Rawr!";
                    case 1:  return "Grrr!";
                    case 2:  return "Rawr!";
                    case 3:  return "Grr!";
                    case 4:  return "Raawr!";
                    case 5:  return "Rawr!";
                }
            }
            if (n == 0)
                return "Eww";
            else if (n == 1)
                return "Yucky";
            else if (n == 2)
                return "Gross";
            else if (n == 3)
                return "Bleuh";
            else if (n == 4)
                return "Grody";
            else if (n == 5)
                return "Icky";
            else
                return "Eww";
                
        }
        
        /// <summary>
        /// Converts polar to Cartesian with separate x and y scales, which traces an ellipse. For
        /// example, radius 10, angle 0 and xPercent 0.5 give (5, 0).
        /// </summary>
        public static Vector2 PolarToVector2(float radius, float angle, float xPercent, float yPercent)
        {
            return new Vector2(radius * (float)Math.Cos(angle) * xPercent, radius * (float)Math.Sin(angle) * yPercent);
        }

        /// <summary>
        /// Returns a random offset in [-n, n), quantized to steps of 0.00001; Next excludes its
        /// upper bound. For n = pi/3, m = 104719, so the result lies between -1.04719 and 1.04718.
        /// With n = 0 the result is 0; a negative n makes Next throw ArgumentOutOfRangeException.
        /// </summary>
        public static float randomCone(float n)
        {
            int precision = 100000;
            int m = (int)(n * precision);
            float random = Main.r.Next(-m, m);
            return random / precision;
        }

        /// <summary>
        /// The comparisons are strict, so a point on the rectangle's edge counts as outside.
        /// </summary>
        public static bool withinBox(Rectangle Rec, Vector2 pos)
        {
            return (pos.X > Rec.X) && (pos.X < Rec.X + Rec.Width) && (pos.Y > Rec.Y) && (pos.Y < Rec.Y + Rec.Height);
        }

        /// <summary>
        /// Returns the angle of the direction from vec1 toward vec2, with y pointing down as on
        /// screen, in the range pi/2 to 5pi/2. For example, with vec2 10 px right of vec1,
        /// Atan2(-10, 0) is -pi/2, so the result is 2pi, the same direction as 0.
        /// </summary>
        public static float angleBetween(Vector2 vec1, Vector2 vec2)
        {
            return (3.0f / 2.0f) * (float)Math.PI - (float)Math.Atan2((vec1.X - vec2.X), (vec1.Y - vec2.Y));
        }

        public static float angleBetween(Vector2 vec1, Vector2 vec2, float aim)
        {
            // The same angle turned by whole turns to lie within pi of aim, so it can be tested
            // against an arc around aim even where that arc crosses the wrap of the angle.
            return aim + MathHelper.WrapAngle(angleBetween(vec1, vec2) - aim);
        }

        /// <summary>
        /// The lower bound is applied first, then the upper. If lower exceeds upper, value ends at
        /// upper.
        /// </summary>
        public static void clamp(ref int value, int lowerBounds, int upperBounds)
        {
            if (value < lowerBounds)
                value = lowerBounds;
            if (value > upperBounds)
                value = upperBounds;
        }

        public static void clamp(ref float value, float lowerBounds, float upperBounds)
        {
            if (value < lowerBounds)
                value = lowerBounds;
            if (value > upperBounds)
                value = upperBounds;
        }

        /// <summary>
        /// Next(100) yields 0 to 99, so 0 never succeeds, 100 or more always succeeds, and 30
        /// succeeds in 30 of 100 values.
        /// </summary>
        public static bool percentChance(int percent)
        {
            return (Main.r.Next(100) < percent);
        }

        /// <summary>
        /// Both ends of the range are inclusive.
        /// </summary>
        public static bool between(int v, int l, int h)
        {
            return (v >= l && v <= h);
        }

        public static bool between(float v, float l, float h)
        {
            return (v >= l && v <= h);
        }

        /// <summary>
        /// Falls off linearly from 1 at the source to 0 at earShot; for example, distance 50 with
        /// earShot 200 gives 0.75. Here a distance of exactly 0 returns 0, while the other overload
        /// returns full volume.
        /// </summary>
        public static float volumeFromDistance(Vector2 pos1, Vector2 pos2, float earShot)
        {
            float distance = Vector2.Distance(pos1, pos2);
            if (distance != 0 && distance < earShot)
                return 1 - (distance / earShot);
            else
                return 0;
        }

        /// <summary>
        /// The same falloff scaled by baseVolume; distance 50, earShot 200 and baseVolume 0.4 give
        /// 0.3.
        /// </summary>
        public static float volumeFromDistance(Vector2 pos1, Vector2 pos2, float earShot, float baseVolume)
        {
            float distance = Vector2.Distance(pos1, pos2);
            if (distance < earShot)
                return (1 - (distance / earShot)) * baseVolume;
            else
                return 0;
        }

        /// <summary>
        /// Any value outside the five known tiers maps to "???".
        /// </summary>
        public static string weaponTierToString(Weapon.WeaponTier tier)
        {
            switch (tier)
            {
                case Weapon.WeaponTier.Standard: return "Standard";
                case Weapon.WeaponTier.Unusual: return "Unusual";
                case Weapon.WeaponTier.Remarkable: return "Remarkable";
                case Weapon.WeaponTier.Extraordinary: return "Extaordinary";
                case Weapon.WeaponTier.Unique: return "Unique";
                default: return "???";
            }
        }

        /// <summary>
        /// Any value outside the five known tiers maps to red.
        /// </summary>
        public static Color weaponTierToColor(Weapon.WeaponTier tier)
        {
            switch (tier)
            {
                case Weapon.WeaponTier.Standard: return Color.White;
                case Weapon.WeaponTier.Unusual: return Color.GreenYellow;
                case Weapon.WeaponTier.Remarkable: return Color.Cyan;
                case Weapon.WeaponTier.Extraordinary: return Color.Orange;
                case Weapon.WeaponTier.Unique: return Color.MediumPurple;
                default: return Color.Red;
            }
        }

        public static bool variable= false;

        public static bool ownsLantern = false;
        public static bool triChallengeCompleted = false;
        public static int winesCollected = 0;

        public static bool gameComplete = false;

        public static bool rainbowProjectiles = false;

        /// <summary>
        /// Computed once, when the class is first initialized, as half the preferred back buffer
        /// size. A later resolution change does not alter it unless it is reassigned.
        /// </summary>
        public static Vector2 screenSplit = new Vector2(Main.graphics.PreferredBackBufferWidth / 2, Main.graphics.PreferredBackBufferHeight /2);

        public static float friction = 0.9f;
        /// <summary>
        /// Tile edge length in pixels, used to turn tile coordinates into positions; tile 25 starts
        /// at 625.
        /// </summary>
        public static int tileSize = 25;

        public static int soulFlameChance = 0;
        public static int rangerFireSpeed = 15;

        public static List<Card> deck = new List<Card>();

        public static int highscore = 0;

        public static bool tutorialComplete = false;

        /// <summary>
        /// The \n breaks and leading spaces lay out each tip by hand over two lines.
        /// </summary>
        public static List<string> tips = new List<string>()
        {
            "Collect weapons of different ammo types \n  so you don't run completely out of ammo!","Don't be afraid to use all your torches, \n    they'll be replenished upon completing a level!" ,"Your score is a good indication of your progress \n  It can also be used to unlock extras","You'll remain cloaked when you spawn until you begin to fire","You can pick up a weapon you're already \n      holding to collect its ammo.","You can press Enter at the Main Menu to \nstart a new game", "Investing in 'Improved Dash' allows \nyou to dash through bullets", "Larger melee weapons can be used \nto reflect enemy projectiles", "Hold still with the sniper rifle \n        to zoom in","A light in the right place will \n        summon the Shopkeeper", "Hold Q to examine a weapon on the ground"
        };

        public static bool dark = true;

        public static float timeScale = 1.0f;
        public static float defaultTimeScale = 1.0f;
        public static float targetTimeScale = 1.0f;

        public static int globalAIBegin = 125;

        public static int cannibalChance = 20;

        public static bool gameVolume = true;
        public static bool musicVolume = true;
        public static float volumeLevel = 0.4f;

        public static int bulletLightSize = 90;

        public static Color playerLightColor = new Color(180, 230, 250);

        public static float guiHealthWhiteFade = 0;
            
    }
}
