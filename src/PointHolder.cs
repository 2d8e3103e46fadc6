/*
 * Collects per-level scoring flags and counters, set by gameplay code such as the knife's hits and
 * misses, and turns them into named bonuses with point values. getBonusNames and getBonusValues
 * test the same 32 conditions in the same order, so entry i of one list labels entry i of the
 * other. getTotal sums the values. Both list builders read Main.internalGame.currentLevel, so a
 * current level must exist when they are called.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Quararo
{
    //Player's point holder
    //Part of the point system
    public class PointHolder
    {
        public int points;
        public int enemyHits;
        public int curious;
        /// <summary>
        /// Starts true and the knife clears it on a swing that hits nothing, but the Sharp Aim
        /// bonus below reads the level's perfectAccuracy instead.
        /// </summary>
        public bool sharpAim = true;
        public bool brute;
        public int lightFooted;
        public bool consumer;
        public bool speedRunner;
        public bool skinOfYourTeeth;
        public bool claustrophobia;
        public bool patron;
        public int illuminator;
        public bool dissapointment;
        public bool resourceful;
        /// <summary>
        /// hoarder and greedy start true, so both bonuses are listed unless gameplay code clears
        /// them during the level.
        /// </summary>
        public bool hoarder = true;
        public bool greedy = true;
        public int weaponHandler;
        public bool levelUp;
        public bool batterUp;
        public bool killMidDash;
        public bool lightProtector;
        public bool tookNoDamage = true;
        public bool longShot;
        public bool clearWithoutTakingDamage = true;
        public bool bossClear;
        public bool healthPack;
        public int timeBonus;
        public bool pyromaniac;
        public bool madChemist;
        public bool agile;
        public bool gameComplete;
        public bool luckyShotRevival;
        public bool suicide;
        public bool outOfAmmo;
        /// <summary>
        /// Drives two exclusive entries: for any non-negative count exactly one of No Damage Taken
        /// or Damage Taken xN appears.
        /// </summary>
        public int damageCount;

        public List<string> bonusNames = new List<string>();
        public List<short> bonusAmounts = new List<short>();

        public PointHolder()
        { }

        //Get the names of the bonuses taken
        public List<string> getBonusNames()
        {
            List<string> tempList = new List<string>();

            // Every condition here must stay in step with getBonusValues; adding, removing or
            // reordering one without the other shifts each later name onto the wrong value.
            if (enemyHits > 0)
                tempList.Add("Enemy Hits x" + enemyHits);
            if (curious > 0)
                tempList.Add("Curious x" + curious);
            // Sharp Aim comes from the level's perfectAccuracy, not from the sharpAim field.
            if (Main.internalGame.currentLevel.perfectAccuracy)
                tempList.Add("Sharp Aim");
            if (brute)
                tempList.Add("Brute");
            // lightFooted and weaponHandler need a threshold (8 and 3) and add one flat entry,
            // unlike enemyHits, curious and illuminator, whose count goes into the name.
            if (lightFooted >= 8)
                tempList.Add("Light Footed");
            if (consumer)
                tempList.Add("Consumer");
            if (speedRunner)
                tempList.Add("Speed Runner");
            if (skinOfYourTeeth)
                tempList.Add("Skin Of Your Teeth");
            if (claustrophobia)
                tempList.Add("Claustrophobia");
            if (patron)
                tempList.Add("Patron");
            if (illuminator > 0)
                tempList.Add("Illuminator x" + illuminator);
            if (hoarder)
                tempList.Add("Hoarder");
            if (dissapointment)
                tempList.Add("Dissapointment");
            if (resourceful)
                tempList.Add("Resouceful");
            if (greedy)
                tempList.Add("Greedy");
            if (weaponHandler >= 3)
                tempList.Add("Weapon Handler");
            if (levelUp)
                tempList.Add("Skillful");
            if (batterUp)
                tempList.Add("Batter Up");
            if (killMidDash)
                tempList.Add("Swift Kill");
            if (lightProtector)
                tempList.Add("Light Protector");
            if (damageCount == 0)
                tempList.Add("No Damage Taken");
            if (longShot)
                tempList.Add("Longshot");
            if (bossClear)
                tempList.Add("Boss Slain");
            if (healthPack)
                tempList.Add("Practitioner");
            if (timeBonus > 0)
                tempList.Add("Time Bonus");
            if (pyromaniac)
                tempList.Add("Pyromaniac");
            if (madChemist)
                tempList.Add("Mad Chemist");
            if (agile)
                tempList.Add("Agile");
            if (gameComplete)
                tempList.Add("Game Completion");

            // Penalty entries come last and carry negative values in getBonusValues.
            if (suicide)
                tempList.Add("Suicide");
            if (outOfAmmo)
                tempList.Add("Ran Dry");
            if (damageCount>0)
                tempList.Add("Damage Taken x" + damageCount);

            return tempList;
        }

        //Get the point values of the bonuses
        public List<int> getBonusValues()
        {
            List<int> tempList = new List<int>();

            // Counted bonuses scale with their count, e.g. 4 enemy hits give 500 and 3 illuminator
            // give 150.
            if (enemyHits > 0)
                tempList.Add(125 * enemyHits);
            if (curious > 0)
                tempList.Add(100 * curious);
            if (Main.internalGame.currentLevel.perfectAccuracy)
                tempList.Add(5000);
            if (brute)
                tempList.Add(500);
            if (lightFooted >= 8)
                tempList.Add(250);
            if (consumer)
                tempList.Add(200);
            if (speedRunner)
                tempList.Add(1500);
            if (skinOfYourTeeth)
                tempList.Add(1500);
            if (claustrophobia)
                tempList.Add(500);
            if (patron)
                tempList.Add(1000);
            if (illuminator > 0)
                tempList.Add(50 * illuminator);
            if (hoarder)
                tempList.Add(1500);
            if (dissapointment)
                tempList.Add(1000);
            if (resourceful)
                tempList.Add(200);
            if (greedy)
                tempList.Add(400);
            if (weaponHandler >= 3)
                tempList.Add(200);
            if (levelUp)
                tempList.Add(2500);
            if (batterUp)
                tempList.Add(1500);
            if (killMidDash)
                tempList.Add(1500);
            if (lightProtector)
                tempList.Add(500);
            // Exclusive with the final penalty: damageCount 0 earns 3500, while 3 gives -600
            // instead.
            if (damageCount == 0)
                tempList.Add(3500);
            if (longShot)
                tempList.Add(1000);
            if (bossClear)
                tempList.Add(4000);
            if (healthPack)
                tempList.Add(1000);
            // timeBonus only gates the entry; the amount comes from the level's timeBonus.
            if (timeBonus > 0)
                tempList.Add(Main.internalGame.currentLevel.timeBonus);
            if (pyromaniac)
                tempList.Add(150);
            if (madChemist)
                tempList.Add(100);
            if (agile)
                tempList.Add(30);
            if (gameComplete)
                tempList.Add(50000);
            // Negative entries reduce getTotal and can push it below zero when penalties outweigh
            // bonuses.
            if (suicide)
                tempList.Add(-500);
            if (outOfAmmo)
                tempList.Add(-500);
            if (damageCount > 0)
                tempList.Add(-200 * damageCount);

            return tempList;
        }

        //Get the total point amongst all the bonuses
        public int getTotal()
        {
            // Adds up the value list as rebuilt on this call, e.g. 4 enemy hits (500) plus default
            // hoarder (1500), greedy (400) and no damage (3500), with nothing else earned, give
            // 5900.
            int tempVal = 0;

            foreach (int i in getBonusValues())
                tempVal += i;

            return tempVal;
        }
    }
}
