/*
 * Holds five static challenge flags shared across the game, each starting false; this class never
 * changes them.
 */
namespace Quararo
{
    public static class Challenges
    {
        public static bool perfectAccuracyGoal = false;
        public static bool noLightsUsed = false;
        public static bool clearedUnderTime = false;
        public static bool kill500Enemies = false;
        public static bool pickup10HealthItems = false;
    }
}
