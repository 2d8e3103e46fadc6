/*
 * Holds the selected character name, the unlock flags and the custom character settings as static
 * state, and turns the selected name into a Player. getNewChar constructs a new object on every
 * call, so each caller gets its own instance.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo
{
    public static class Characters
    {
        /// <summary>
        /// Must exactly match one of the case labels in getNewChar, including case. Any other
        /// value, including the initial empty string, yields a Bandit.
        /// </summary>
        public static string CURRENTCHARACTER = "";

        /// <summary>
        /// Not set or read by getNewChar; the "Custom" case builds a fresh CustomCharacter instead.
        /// </summary>
        public static Player customCharacter1;

        public static Player getNewChar()
        {
            // This default Bandit covers unmatched names. The "Bandit" case replaces it with
            // another new Bandit.
            Player player = new Bandit();

            switch (CURRENTCHARACTER)
            {
                case "Bandit":
                    player = new Bandit();
                    break;
                case "Bear":
                    player = new Bear();
                    break;
                case "Cannibal":
                    player = new Cannibal();
                    break;
                case "Cosmonaut":
                    player = new Cosmonaut();
                    break;
                case "Custom":
                    player = new CustomCharacter();
                    break;
                case "Inventor":
                    player = new Inventor();
                    break;
                case "Ninja":
                    player = new Ninja();
                    break;
                case "Ranger":
                    player = new Ranger();
                    break;
                case "Sharpshooter":
                    player = new Sharpshooter();
                    break;
                case "Streaker":
                    player = new Streaker();
                    break;
                case "Diver":
                    player = new Diver();
                    break;
                // The label "Shadow" maps to the ShadowPerson class.
                case "Shadow":
                    player = new ShadowPerson();
                    break;
            }
            return player;
        }

        /// <summary>
        /// The unlock flags start false. getNewChar does not check them, so it returns a character
        /// whether or not its flag is set.
        /// </summary>
        public static bool cosmonautUnlocked = false;
        public static bool customCharUnlocked = false;
        public static bool streakerUnlocked = false;
        public static bool inventorUnlocked = false;
        public static bool bearUnlocked = false;
        public static bool diverUnlocked = false;
        public static bool ninjaUnlocked = false;
        public static bool reaperUnlocked = false;
        public static bool shadowPersonUnlocked = false;

        /// <summary>
        /// Both file locations stay empty until assigned elsewhere, and nothing in this class reads
        /// them.
        /// </summary>
        public static string customCharIdleFileLocation = "";
        public static string customCharMoveFileLocation = "";
        public static bool customCharSetup = false;
    }
}
