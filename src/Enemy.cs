/*
 * Shared enemy behaviour layered on Actor. Each frame it runs the Actor update first. While AI is
 * enabled, it fires at the player once alerted, turns to face the player, and checks whether
 * nearby projectiles or an uncloaked player should alert it. On death it credits the kill, spawns
 * effects, and opens the exit and awards challenge bonuses when it is the last enemy left with
 * positive worth. It may also drop a weapon, rolls a cork drop from goldWorth, and gives the
 * player's trait passives a chance to fire. Most of the state it touches is global, in Main, Info
 * and Challenges.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    public abstract class Enemy : Actor
    {
        /// <summary>
        /// Target point for subclasses that walk; once the enemy is within 10 units of it, update
        /// restores movementSpeed to its default.
        /// </summary>
        public Vector2 destination;

        /// <summary>
        /// Drives the cork drop, and also acts as a switch: at zero or below the enemy never
        /// shoots, never drops weapons or corks, never opens the exit and never triggers passives.
        /// </summary>
        public int goldWorth;

        /*randomly either assigned gib1 or gib2*/
        public Texture2D gibTexture;

        public bool straightShot;
        public bool following = true;

        /// <summary>
        /// When false, shooting, facing, alerting and the speed reset are all skipped, but the
        /// Actor update and the impact sound still run.
        /// </summary>
        public bool aiEnabled = true;


        public Enemy(Vector2 pos)
            : base()
        {
            this.position = pos;

            // Next(2) yields 0 or 1, giving an even split between the two gib textures.
            if (Main.r.Next(2) == 0)
                gibTexture = Main.gib1;
            else
                gibTexture = Main.gib2;
        }


        public override void update(Level currLevel)
        {
            base.update(currLevel);
            if (aiEnabled)
            {
                if (alerted && alive)
                {
                    // One shot every 30 ticks of the global timer, aimed from this enemy's center
                    // at the player's center, with speed 6 and damage 1.
                    if (Main.timer % 30 == 0 && goldWorth > 0)
                        Main.internalGame.currentLevel.projectiles.Add(new LOSProjectile(Info.angleBetween(ActorCenter, Main.internalGame.player.ActorCenter),
                            ActorCenter, 6f, this, 1));
                    // Both tests are strict, so when the two centers share an X value the previous
                    // facing is kept.
                    if (Main.internalGame.player.ActorCenter.X > ActorCenter.X)
                        facing = 1;
                    if (Main.internalGame.player.ActorCenter.X < ActorCenter.X)
                        facing = -1;

                }

                // Runs whether or not the enemy is already alerted; it can only set alerted to
                // true, never clear it.
                alert();

                if (Vector2.Distance(position, destination) < 10)
                    movementSpeed = defaultMovementSpeed;
            }

            // While either velocity component lies outside roughly -0.8 to 0.8, as after a
            // knockback, an impact sound plays at most once per 10 live ticks, with its volume
            // computed from the distance to the player.
            if (!Info.between(velocity.X, -.8f, .8f) || !Info.between(velocity.Y, -.8f, .8f))
            {
                if (liveTimer % 10 == 0)
                    Sound.playSound(Main.wallImpactSfx, -.5f, 10, Info.volumeFromDistance(position, Main.internalGame.player.position, 150, .008f));
            }
        }


        public override void draw()
        {
            base.draw();
        }


        public override void onActorDeath()
        {
            // The whole handler is guarded by alive, so calling it on an enemy already marked dead
            // does nothing.
            if (alive)
            {
                Main.internalGame.player.killCount++;

                /*spawn a white cloud every time an enemy dies*/
                Main.internalGame.currentLevel.animinis.Add(new Cloud(this.ActorCenter));

                /*make a longshot notification if the killshot of the enemy was SUPER far away*/
                if (Vector2.Distance(ActorCenter, Main.internalGame.player.ActorCenter) > 225)
                {
                    // A kill counts as a longshot when the centers are more than 225 units apart;
                    // the flag is stored on the level's pointHolder.
                    Main.internalGame.currentLevel.animinis.Add(new Riser(Main.internalGame.player.position, "Longshot!", 1f, Color.White));
                    Main.internalGame.currentLevel.pointHolder.longShot = true;
                }
                // Scales whatever velocity the killing hit left behind, so a knocked-back body
                // flies ten times as fast.
                velocity *= 10;//add some pizzazz


                /*generate exit and level cleared at the final death of the level*/
                if (Main.internalGame.currentLevel.getAliveEnemies() == 1 && goldWorth > 0)
                {

                    // The alive count above is expected to be 1 because this enemy's own alive
                    // flag is still set while the handler runs. World index -2 is the one that
                    // awards the tri challenge.
                    if (Main.internalGame.worldIndex == -2)
                    {
                        Main.internalGame.activeDialogueBox = new DialogueBox("Congratulations! You've completed the Tri Boss Challenge!\n  You make everyone else look like an amatuer!"
                            , null, "Developer", 3);

                        Info.triChallengeCompleted = true;
                    }

                    // The exit appears where the last enemy died.
                    Main.internalGame.currentLevel.gameObjects.Add(new Exit(this.position));

                    Main.internalGame.currentLevel.animinis.Add(new Riser(position, "Level Cleared!", 1f, Color.White));
                    /*clear all projectiles so the player can leave*/
                    Main.internalGame.currentLevel.projectiles.Clear();

                    //lets just give the challenges right away i guess
                    if (Main.internalGame.currentLevel.perfectAccuracy && !Challenges.perfectAccuracyGoal)
                    {
                        // Setting the Challenges flag makes each bonus a one-time award. If both
                        // bonuses trigger on the same clear, the second dialogue box replaces the
                        // first.
                        Challenges.perfectAccuracyGoal = true;
                        Main.internalGame.currentLevel.player.lifeGold += 150;

                        Main.internalGame.activeDialogueBox = new DialogueBox("Perfect Accuracy Level Completion! +150 Corks", null, "[Dead Eye]", 2);
                    }

                    // The no-lights bonus is limited to non-boss levels from world index 2 on.
                    if (Main.internalGame.currentLevel.noLightsUsed && !Challenges.noLightsUsed && !(Main.internalGame.currentLevel is BossLevel) && Main.internalGame.worldIndex >= 2)
                    {
                        Main.internalGame.activeDialogueBox = new DialogueBox("No Lights Level Completion! +50 Corks", null, "[Nocturnal]", 2);

                        Challenges.noLightsUsed = true;
                        Main.internalGame.currentLevel.player.lifeGold += 50;
                    }
                }

                /*Spawn weapon*/
                if (actorType == ACTORTYPE.Humanoid && Info.percentChance(3) && !(currentLevel is TutorialLevel)
                    && goldWorth > 0)
                    Main.internalGame.currentLevel.gameObjects.Add(new IdleWeapon(IdleWeapon.getRandomWeapon(0), position));
                /*spawn gold from enemy death*/
                int goldSpawn;
                // Random.Next(min, maxExclusive) throws when min exceeds max. With goldWorth -100
                // the bounds are -50 and -99, so the catch gives 0. With goldWorth 10 in world 2,
                // the range 5..10 plus 2 gives 7 to 12 corks.
                try { goldSpawn = Main.r.Next(goldWorth / 2, goldWorth + 1) + Main.internalGame.worldIndex; }
                catch (Exception) { goldSpawn = 0; /*goldWorth is probably a negative number*/ }

                //TRAITS
                if (goldSpawn > 0)
                {
                    // Passives are only tried when some gold was rolled, and each also checks
                    // goldWorth itself.
                    CANNIBAL_PASSIVE();
                    BEAR_PASSIVE();
                }

                //spawn gold
                if (goldWorth > 0)
                    for (int i = 0; i < goldSpawn; i++)
                    {
                        // A zero-worth enemy in a later world can roll a positive goldSpawn from
                        // the world index alone, but the goldWorth test above keeps it from
                        // dropping anything.
                        currentLevel.gameObjects.Add(new Cork(ActorCenter));
                    }


                // The base death handling runs last, after all the level changes above.
                base.onActorDeath();
            }
        }


        //TRAITS
        public void CANNIBAL_PASSIVE()
        {
            // 3% chance per qualifying kill for a Cannibal player. The 1 health is only added when
            // below max, but both risers show regardless.
            if (Main.internalGame.player.alive && Main.internalGame.currentLevel.player is Cannibal && Info.percentChance(3) && goldWorth > 0)
            {
                if (Main.internalGame.player.health < Main.internalGame.player.maxHealth)
                    Main.internalGame.currentLevel.player.health += 1;

                Main.internalGame.currentLevel.animinis.Add(new Riser(ActorCenter, Main.skullIcon, .8f));
                Main.internalGame.currentLevel.animinis.Add(new Riser(Main.internalGame.player.position, "Cannibalize!", 1f, Color.YellowGreen));
            }
        }
        public void BEAR_PASSIVE()
        {
            // 8% chance per qualifying kill for a Bear player.
            if (Main.internalGame.player.alive && Main.internalGame.currentLevel.player is Bear && Info.percentChance(8) && goldWorth > 0)
            {
                AmmoBox.giveAmmo();
                Main.internalGame.currentLevel.animinis.Add(new Riser(Main.internalGame.player.position + new Vector2(0, 9), "Forage!", 1f, Color.YellowGreen));
            }
        }


        public void alert()
        {
            // Any projectile within 30 units of the center alerts the enemy, whoever owns it.
            for (int i = 0; i < currentLevel.projectiles.Count; i++)
            {
                if (Vector2.Distance(currentLevel.projectiles[i].position, ActorCenter) < 30)
                    alerted = true;
            }

            // The player alerts it from under 100 units, unless cloaked.
            if (Vector2.Distance(Main.internalGame.player.ActorCenter, ActorCenter) < 100)
            {
                if (!Main.internalGame.player.cloaked)
                    alerted = true;
            }
        }
    }
}
