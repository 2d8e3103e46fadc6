/*
 * Runs a scripted ending room with no map coordinates. The first update builds a dark cellar,
 * disarms the player, and places a box, a light and two blue fire pits. While entered is true a
 * timer counts up; at 50 it unlocks a character, sets completion flags, adds an exit and sends a
 * walker toward the box. The camera follows that walker until it is within 20 units of its
 * destination, then two dialogue lines follow in turn. The player's cloakTimer is set again on
 * every update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Quararo
{
    public class WineRoom : Level
    {
        public int enterTimer;
        public bool entered;
        public int diagIndex;
        public WineRoom() : base(-1, -1) { }

        public override void draw()
        {
            base.draw();
        }

        public override void drawActors()
        {
            base.drawActors();
        }

        public override void drawLevel()
        {
            base.drawLevel();
        }

        /// <summary>
        /// Guarded by initialized, so the per-frame call from update builds the room only once.
        /// </summary>
        public override void initialize()
        {
            if (!initialized)
            {
                Info.dark = true;
                LevelFactory.generateWineRoom(ref this.tiles);
                initialized = true;
                addOpenLocations();
                if (!extendInit)
                {
                    assignExtentions();
                }
                type = LEVELTYPE.cellar;
                // Both weapon slots become EmptyHand and lightsLeft is zeroed, so the player
                // enters unarmed.
                Main.internalGame.player.weapons[0] = new EmptyHand(Main.internalGame.player);
                Main.internalGame.player.weapons[1] = new EmptyHand(Main.internalGame.player);
                Main.internalGame.player.lightsLeft = 0;
                gameObjects.Add(new ItemBox(new Vector2(25.5f * Info.tileSize, 20 * Info.tileSize),true ));
                gameObjects.Add(new LightSource(new Vector2(26*Info.tileSize, 20 * Info.tileSize),LightSource.LightSourceType.luz));
                LightSource rightFirePit = new LightSource(new Vector2(27 * Info.tileSize, 20 * Info.tileSize), LightSource.LightSourceType.firepit);
                // Both fire pits start with lightAlpha 0 and the blue texture.
                rightFirePit.lightAlpha = 0;
                rightFirePit.texture = Main.firePitBlue;
                gameObjects.Add(rightFirePit);
                LightSource leftFirePit = new LightSource(new Vector2(24 * Info.tileSize, 20 * Info.tileSize), LightSource.LightSourceType.firepit);
                leftFirePit.lightAlpha = 0;
                leftFirePit.texture = Main.firePitBlue;
                gameObjects.Add(leftFirePit);
                
            }
        }

        public override void update(ref Player player_, Level.LEVELTYPE type)
        {
            base.update(ref player_, type);
            initialize();
            if (entered)
            {
                enterTimer++;
            }
            // enterTimer only rises while entered is true, so this block runs once, on the frame
            // it reaches exactly 50.
            if (enterTimer == 50)
            {
                Characters.shadowPersonUnlocked = true;
                pointHolder.gameComplete = true;
                pointHolder.greedy = false;
                pointHolder.sharpAim = false;
                // Starts at tile row 31 and is given a destination at row 20, just below the exit
                // at row 18.
                TutorialGiver tutorialGiver = new TutorialGiver(new Vector2(25 * Info.tileSize, 31 * Info.tileSize));
                tutorialGiver.destination = new Vector2(25 * Info.tileSize, 20 * Info.tileSize);
                tutorialGiver.started = true;
                tutorialGiver.liveTimer = 100;
                gameObjects.Add(new Exit(new Vector2(25.5f * Info.tileSize, 18 * Info.tileSize )));
                actors.Add(tutorialGiver);
            }
            // The first actor is cast to Enemy to read its destination, so whatever sits at index
            // 0 must be an Enemy.
            if (actors.Count > 0)
            {
                if (Vector2.Distance(actors[0].position, ((Enemy)actors[0]).destination) > 20)
                {
                    // Until it arrives, the camera tracks it and the player's speedHinderance is
                    // set to 1.
                    Camera2D.returnCamera(actors[0].position);
                    Main.internalGame.player.speedHinderance = 1;
                }
                else
                {
                    if (Main.internalGame.activeDialogueBox == null)
                    {
                        // The check for 1 comes before the check for 0, so moving on from 0 does
                        // not also show line 1 in the same frame. Each line is shown once; the
                        // box closes itself on a new Enter press, and the next line follows.
                        if (diagIndex == 1)
                        {
                            Main.internalGame.activeDialogueBox = new DialogueBox("Why do you hesitate? Give me the bottle!", null, "Connoisseur", 4);
                            diagIndex = 2;
                        }
                        if (diagIndex == 0)
                        {
                            // Set when the first line is shown.
                            Info.gameComplete = true;
                          Main.internalGame.activeDialogueBox = new DialogueBox("Alas " + Main.internalGame.player.formalName + ", I am an old man without an heir. You may keep\nthis wine as a token of my gratitude. Many thanks, adventurer.", null, "Connoisseur", 4);
                            diagIndex = 1;
                        }
                    }
                }
             
            }
            // Reapplied on every update, so the cloak is topped up each frame in this room.
            Main.internalGame.player.cloakTimer = 1000;
        }

    }
}
