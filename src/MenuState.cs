/*
 * Runs the title menu as a game state whose panels (main menu, options, locations and character
 * select) sit at fixed points in one world space, and moves between them by changing the point the
 * camera focuses on. Each update re-runs initialize and assignRECTS, maps the mouse into world
 * space and hit-tests every text button's rectangle. It records the hovered button in highlighted
 * and acts on clicks by moving the focus, flipping sound flags, or replacing Main.gameState and
 * Main.internalGame. draw paints the tiled ground, the light sources and the campfire figure.
 * secondaryDraw paints the labels, colouring the one update marked, and also hit-tests and
 * launches the three pages of four characters, which the arrow keys flip while the same keys cycle
 * the display weapon list in update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace Quararo
{
    /// <summary>
    /// The state's work is split across update, draw and secondaryDraw, which share the fields
    /// below. Button hover feeds the labels through highlighted, and the current panel is held in
    /// cameraFocus.
    /// </summary>
    public class MenuState : GameState
    {
        /// <summary>
        /// Starts as a Cannibal instance; no member shown here reassigns or reads it.
        /// </summary>
        public Player currentDisplayCharacter = new Cannibal();
        /// <summary>
        /// Set every update to displayWeapons[displayWeaponIndex], so it always mirrors the wrapped
        /// index rather than holding its own choice.
        /// </summary>
        public Weapon currentDisplayWeapon;
        /// <summary>
        /// Built once in initialize with five weapons; update indexes into it, so update must not
        /// read it before initialize has run.
        /// </summary>
        public List<Weapon> displayWeapons;
        /// <summary>
        /// Stepped by the Right and Left arrow keys and wrapped in update to stay within
        /// 0..displayWeapons.Count-1.
        /// </summary>
        public int displayWeaponIndex;
        static public List<string> idleChars = new List<string>() { "Cannibal", "Bandit", "Ranger", "Gib" };
        /// <summary>
        /// World-space points the camera is focused on for each panel. The button rectangles and
        /// light sources are laid out around these same coordinates.
        /// </summary>
        static public Vector2 mainMenuPos = new Vector2(360, 300);
        static public Vector2 optionsMenuPos = new Vector2(250, -250);
        static public Vector2 locationsMenuPos = new Vector2(700, -200);
        static public Vector2 characterSelectionMenuPos = new Vector2(-500, 550);
        /// <summary>
        /// The panel currently in view; update compares it by exact equality with the static
        /// positions above, which works because it is only ever assigned from them.
        /// </summary>
        Vector2 cameraFocus = mainMenuPos;
        /// <summary>
        /// Filled in initialize with six light sources. update and draw walk the list every frame,
        /// and a click near a source removes it.
        /// </summary>
        public List<GameObject> menuGameObjects = new List<GameObject>();
        /// <summary>
        /// Static, so it is shared by every MenuState. secondaryDraw clears it each frame and sets
        /// it to the hovered character row's key, which then picks the row colour and the ability
        /// quote.
        /// </summary>
        static public string characterSelected = "";
        public int characterSelectionIndex = 0;
        public int displayCharacterFrame = 0;
        public bool initialized = false;
        /// <summary>
        /// Static page of the character list, 0 to 2, kept across MenuState instances. It is
        /// changed only by edge-triggered arrow presses in secondaryDraw while the character panel
        /// is in focus.
        /// </summary>
        static public int characterPage = 0;

        /// <summary>
        /// Passed by ref to Animation.drawAnimatedSprite, which advances it between calls to
        /// animate the campfire figure.
        /// </summary>
        public int cannibalFrame = 0;
        /// <summary>
        /// Reset to 15 at the start of the character section of every secondaryDraw, so each row
        /// threshold of 3, 6, 9 and 12 passes when the rows are drawn.
        /// </summary>
        public int characterSupply = 0;
        /// <summary>
        /// Counts secondaryDraw calls; the menu labels are only drawn once it passes 5.
        /// </summary>
        public int drawTimer = 0;

        /// <summary>
        /// Reset to the pointer every update and switched to the hand whenever a button, light
        /// source or character row is hovered; secondaryDraw draws whichever texture it ends up as.
        /// </summary>
        public Texture2D currentCursor = Main.cursorPointer;
        /// <summary>
        /// Key of the button under the mouse this frame, or empty; it must match the strings
        /// compared in secondaryDraw exactly, or the label will not light up.
        /// </summary>
        public string highlighted = "";
        public static SoundEffectInstance fire;

        public MenuState()
        {
            // Clears Main.secondaryDrawOnly as soon as the menu state is created.
            Main.secondaryDrawOnly = false;
        }
        /// <summary>
        /// Runs at the top of every update. Zoom and music are reapplied each call, while the light
        /// sources, fire sound and weapon list are created only on the first call.
        /// </summary>
        public void initialize()
        {
            // Fullscreen uses twice the windowed zoom, 5 against 2.5.
            if (Main.fullscreen)
            {
                Camera2D.cameraZoom = 5;
            }
            else
            {
                Camera2D.cameraZoom = 2.5f;
            }
            // Selects the title track as the current music; update then calls Play on it whenever
            // both sound flags are on.
            Main.currentMusicSfxI = Main.titleMusicSfxI;

            // The flag keeps the six light sources and five weapons from being added again on
            // every frame.
            if (initialized == false)
            {
                fire = Main.fireRoar.CreateInstance();
                // Two campfires and torches near each panel position. For example, the campfire at
                // (300, 300) is 60 units from mainMenuPos (360, 300), inside the 75-unit range
                // update uses to start its fire sound.
                menuGameObjects.Add(new LightSource(new Vector2(300, 300), LightSource.LightSourceType.campfire));
                menuGameObjects.Add(new LightSource(new Vector2(550, 550), LightSource.LightSourceType.torch));
                menuGameObjects.Add(new LightSource(new Vector2(325, -250), LightSource.LightSourceType.torch));
                menuGameObjects.Add(new LightSource(new Vector2(750, -200), LightSource.LightSourceType.torch));
                menuGameObjects.Add(new LightSource(new Vector2(585, -550), LightSource.LightSourceType.campfire));
                menuGameObjects.Add(new LightSource(new Vector2(-415, 550), LightSource.LightSourceType.campfire));

                currentDisplayWeapon = new Pistol(new Ranger());
                // Each weapon is constructed with its own new Ranger as owner; the list order is
                // the order the arrow keys cycle through.
                displayWeapons = new List<Weapon> { new Pistol(new Ranger()), new AutoCannon(new Ranger()), new Shotgun(new Ranger()), new Rifle(new Ranger()), new Chaingun(new Ranger()) };

                initialized = true;
            }
        }
        /// <summary>
        /// Each button is a label string paired with a hit rectangle. assignRECTS rebuilds the
        /// rectangles every update from fixed world positions and the measured label size.
        /// </summary>
        public Rectangle NEWGAME_RECT;
        public string NEWGAME = "NEW GAME";

        public Rectangle TUTORIAL_RECT;
        public string TUTORIAL = "TUTORIAL";

        public Rectangle OPTIONS_RECT;
        public string OPTIONS = "OPTIONS";

        public Rectangle LOCATIONS_RECT;
        public string LOCATIONS = "LOCATIONS";


        public Rectangle QUIT_RECT;
        public string QUIT = "QUIT";

        public Rectangle LOCATIONS_BACK_RECT;
        public string LOCATIONS_BACK = "BACK";

        public Rectangle LOCATIONS_STORE_RECT;
        public string LOCATIONS_STORE = "STORE";

        public Rectangle LOCATIONS_TRIBOSS_RECT;
        public string LOCATIONS_TRIBOSS = "TRIBOSS";

        public Rectangle LOCATIONS_CREATION_RECT;
        public string LOCATIONS_CREATION = "CREATOR";

        public Rectangle LOCATIONS_SURVIVAL_RECT;
        public string LOCATIONS_SURVIVAL = "SURVIVAL";

        public Rectangle OPTIONS_BACK_RECT;
        public string OPTIONS_BACK = "BACK";

        public Rectangle VOLUME_RECT;
        /// <summary>
        /// The label names the action the next click will take, so it reads OFF while sounds are
        /// on; the volume click handler swaps it.
        /// </summary>
        public string VOLUME = "TOGGLE SOUNDS OFF";

        public Rectangle VOLUME_MUSIC_RECT;
        public string VOLUME_MUSIC = "TOGGLE MUSIC OFF";
        public Vector2 worldMousePos;


        /// <summary>
        /// Rebuilds every button rectangle in world coordinates, sizing each to its label in
        /// Main.smallFont. Because it runs every update, a label that changes, such as VOLUME, gets
        /// a matching hit box on the next frame.
        /// </summary>
        public void assignRECTS()
        {
            // The main-menu column at x 440 runs down y 230, 250, 270, 310 and 330, with OPTIONS
            // and QUIT assigned further below.
            NEWGAME_RECT = new Rectangle(440, 230, (int)Main.smallFont.MeasureString(NEWGAME).X, (int)Main.smallFont.MeasureString(NEWGAME).Y);
            TUTORIAL_RECT = new Rectangle(440, 250, (int)Main.smallFont.MeasureString(TUTORIAL).X, (int)Main.smallFont.MeasureString(TUTORIAL).Y);
            LOCATIONS_RECT = new Rectangle(440, 270, (int)Main.smallFont.MeasureString(LOCATIONS).X, (int)Main.smallFont.MeasureString(OPTIONS).Y);

            // The locations panel places BACK at (800, -140) and stacks TRIBOSS, CREATOR, STORE
            // and SURVIVAL at x 580 from y -240 to -180 in 20-unit steps.
            LOCATIONS_BACK_RECT = new Rectangle(800, -140, (int)Main.smallFont.MeasureString(LOCATIONS_BACK).X, (int)Main.smallFont.MeasureString(LOCATIONS_BACK).Y);
            LOCATIONS_STORE_RECT = new Rectangle(580, -200, (int)Main.smallFont.MeasureString(LOCATIONS_STORE).X, (int)Main.smallFont.MeasureString(LOCATIONS_STORE).Y);
            LOCATIONS_TRIBOSS_RECT = new Rectangle(580, -240, (int)Main.smallFont.MeasureString(LOCATIONS_TRIBOSS).X, (int)Main.smallFont.MeasureString(LOCATIONS_TRIBOSS).Y);
            LOCATIONS_CREATION_RECT = new Rectangle(580, -220, (int)Main.smallFont.MeasureString(LOCATIONS_CREATION).X, (int)Main.smallFont.MeasureString(LOCATIONS_CREATION).Y);
            LOCATIONS_SURVIVAL_RECT = new Rectangle(580, -180, (int)Main.smallFont.MeasureString(LOCATIONS_SURVIVAL).X, (int)Main.smallFont.MeasureString(LOCATIONS_SURVIVAL).Y);

            QUIT_RECT = new Rectangle(440, 330, (int)Main.smallFont.MeasureString(QUIT).X, (int)Main.smallFont.MeasureString(QUIT).Y);
            OPTIONS_RECT = new Rectangle(440, 310, (int)Main.smallFont.MeasureString(OPTIONS).X, (int)Main.smallFont.MeasureString(OPTIONS).Y);

            // Options panel: the two volume toggles at y -320 and -300 and BACK at y -200, all at
            // x 100.
            OPTIONS_BACK_RECT = new Rectangle(100, -200, (int)Main.smallFont.MeasureString(OPTIONS_BACK).X, (int)Main.smallFont.MeasureString(OPTIONS_BACK).Y);
            VOLUME_RECT = new Rectangle(100, -320, (int)Main.smallFont.MeasureString(VOLUME).X, (int)Main.smallFont.MeasureString(VOLUME).Y);
            VOLUME_MUSIC_RECT = new Rectangle(100, -300, (int)Main.smallFont.MeasureString(VOLUME_MUSIC).X, (int)Main.smallFont.MeasureString(VOLUME_MUSIC).Y);
        }
        /// <summary>
        /// Per-frame input handling. The steps run in order: focus reset, initialize, rectangles,
        /// music, weapon cycling, mouse mapping, object updates, then every button check. A later
        /// matching button overwrites highlighted and the cursor set by an earlier one.
        /// </summary>
        public override void update()
        {
            if (Main.ks.IsKeyDown(Keys.Escape) && Main.oks.IsKeyUp(Keys.Escape))
            {
                cameraFocus = mainMenuPos;
            }
            // initialize must run before anything below reads displayWeapons or the light sources.
            initialize();
            assignRECTS();

            // Play is called every frame while both flags are on.
            if (Info.gameVolume == true && Info.musicVolume == true)
            {
                Main.currentMusicSfxI.Play();
            }
            // Any open dialogue box is dropped while Enter is held or whenever the main panel is
            // in focus. A box raised from the locations or character panels therefore stays until
            // one of those happens.
            if (Main.ks.IsKeyDown(Keys.Enter) || cameraFocus == mainMenuPos)
            {
                Main.internalGame.activeDialogueBox = null;
            }
            // Edge-triggered: the key must be down now and up in the previous keyboard state, so
            // holding Right advances only one step.
            if (Main.ks.IsKeyDown(Keys.Right) && Main.oks.IsKeyUp(Keys.Right))
            {
                displayWeaponIndex++;
            }
            if (Main.ks.IsKeyDown(Keys.Left) && Main.oks.IsKeyUp(Keys.Left))
            {
                displayWeaponIndex--;
            }
            // Wraps both ways. With five weapons, Right from index 4 gives 5, which resets to 0;
            // Left from 0 gives -1, which becomes 4.
            if (displayWeaponIndex >= displayWeapons.Count())
            {
                displayWeaponIndex = 0;
            }
            if (displayWeaponIndex < 0)
            {
                displayWeaponIndex = displayWeapons.Count() - 1;
            }
            currentDisplayWeapon = displayWeapons[displayWeaponIndex];

            Console.WriteLine(worldMousePos);
            // Cleared before the button checks so a label stays highlighted only while the mouse
            // is over it in the current frame.
            highlighted = "";
            // Maps the screen mouse into world space by applying the inverse of the same camera
            // matrix draw and secondaryDraw use, so it can be compared directly with the
            // world-space button rectangles.
            worldMousePos = Vector2.Transform(Main.screenMousePos, Matrix.Invert(Camera2D.GetTransformation(Camera2D.cameraPos, Camera2D.cameraZoom, Camera2D.cameraRotation)));
            // The current focus point is passed to Camera2D every frame.
            Camera2D.returnCamera(cameraFocus);
            // Reset here; any hovered button or light source below switches it back to the hand.
            currentCursor = Main.cursorPointer;


            // Updates every menu object each frame, before the light-source sound and click pass
            // near the end of update.
            for (int i = 0; i < menuGameObjects.Count; i++)
            {
                menuGameObjects[i].update();
            }

            //if enter and in main menu then goto character select
            if (cameraFocus == mainMenuPos)
            {
                // Enter is edge-triggered here, so holding it does not repeat the tick sound or
                // re-set the focus.
                if (Main.ks.IsKeyDown(Keys.Enter) && Main.oks.IsKeyUp(Keys.Enter))
                {
                    Sound.playSound(Main.tickSfx, 20);
                    cameraFocus = characterSelectionMenuPos;
                }
            }

            //NEW GAME
            if (Info.withinBox(NEWGAME_RECT, (worldMousePos)) && Main.oms.LeftButton.Equals(ButtonState.Released))
            {
                currentCursor = Main.cursorHand;
                highlighted = "NEW GAME";
                // Click pattern used by every button: the left button is pressed now and was
                // released in the previous mouse state, so each physical click fires once.
                if (Main.ms.LeftButton.Equals(ButtonState.Pressed) && Main.oms.LeftButton.Equals(ButtonState.Released))
                {
                    Sound.playSound(Main.tickSfx, 20);
                    cameraFocus = characterSelectionMenuPos;
                }
            }
            //QUIT
            if (Info.withinBox(QUIT_RECT, (worldMousePos)) && Main.oms.LeftButton.Equals(ButtonState.Released))
            {
                currentCursor = Main.cursorHand;
                highlighted = "QUIT";
                if (Main.ms.LeftButton.Equals(ButtonState.Pressed) && Main.oms.LeftButton.Equals(ButtonState.Released))
                {
                    // Only raises Main.quitGame; whatever reads the flag performs the exit.
                    Main.quitGame = true;

                }
            }
            // The CREATOR entry in the locations panel opens the creation menu state.
            if (Info.withinBox(LOCATIONS_CREATION_RECT, worldMousePos) && Main.oms.LeftButton.Equals(ButtonState.Released))
            {
                currentCursor = Main.cursorHand;
                highlighted = "LOCATIONS_CREATION";
                if (Main.ms.LeftButton.Equals(ButtonState.Pressed) && Main.oms.LeftButton.Equals(ButtonState.Released))
                {
                    // When the custom character is locked, no state change happens; a
                    // two-argument-titled DialogueBox is opened on the current internal game
                    // instead.
                    if (Characters.customCharUnlocked == true)
                    {
                        Sound.playSound(Main.tickSfx, 20);
                        Main.gameState = new CreationMenu();
                    }
                    else
                    {
                        Main.internalGame.activeDialogueBox = new DialogueBox("You must purchase a Custom Character", null, "Creator", 2);
                    }


                }
            }
            // Starts the tutorial through the shared startTutorial helper, which replaces both
            // Main.internalGame and Main.gameState.
            if (Info.withinBox(TUTORIAL_RECT, worldMousePos) && Main.oms.LeftButton.Equals(ButtonState.Released))
            {
                currentCursor = Main.cursorHand;
                highlighted = "TUTORIAL";
                if (Main.ms.LeftButton.Equals(ButtonState.Pressed) && Main.oms.LeftButton.Equals(ButtonState.Released))
                {
                    Sound.playSound(Main.tickSfx, 20);
                    startTutorial();
                }
            }
            // STORE swaps the whole game state to a new Store.
            if (Info.withinBox(LOCATIONS_STORE_RECT, worldMousePos) && Main.oms.LeftButton.Equals(ButtonState.Released))
            {
                currentCursor = Main.cursorHand;
                highlighted = "LOCATIONS_STORE";
                if (Main.ms.LeftButton.Equals(ButtonState.Pressed) && Main.oms.LeftButton.Equals(ButtonState.Released))
                {
                    Sound.playSound(Main.tickSfx, 20);
                    Main.gameState = new Store();
                }
            }
            // Survival builds its game around the character returned by Characters.getNewChar,
            // then moves to the survival load screen.
            if (Info.withinBox(LOCATIONS_SURVIVAL_RECT, worldMousePos) && Main.oms.LeftButton.Equals(ButtonState.Released))
            {
                currentCursor = Main.cursorHand;
                highlighted = "LOCATIONS_SURVIVAL";
                if (Main.ms.LeftButton.Equals(ButtonState.Pressed) && Main.oms.LeftButton.Equals(ButtonState.Released))
                {
                    Sound.playSound(Main.tickSfx, 20);
                    Main.internalGame = new InternalSurvivalMode(Characters.getNewChar());
                    Main.gameState = new SurvivalLoadScreen();
                }
            }
            //TRIBOSS HERE
            if (Info.withinBox(LOCATIONS_TRIBOSS_RECT, worldMousePos) && Main.oms.LeftButton.Equals(ButtonState.Released) && Info.gameComplete)
            {
                // The TRIBOSS entry only reacts once Info.gameComplete is set, matching
                // secondaryDraw, which only draws its label in that case.
                currentCursor = Main.cursorHand;
                highlighted = "LOCATIONS_TRIBOSS";
                if (Main.ms.LeftButton.Equals(ButtonState.Pressed) && Main.oms.LeftButton.Equals(ButtonState.Released))
                {
                    // This launch always uses a Cannibal, sets levelIndex to 1 and worldIndex to
                    // -2 on the new game, and adds the "MMA" skill to its player after creation.
                    characterSelected = "Cannibal";
                    currentCursor = Main.cursorHand;
                    if (Main.ms.LeftButton.Equals(ButtonState.Pressed))
                    {
                        Main.internalGame = new InternalGame(new Cannibal());
                        Main.internalGame.levelIndex = 1;
                        Main.internalGame.worldIndex = -2;
                        Main.gameState = new InternalLoadScreen();
                        Characters.CURRENTCHARACTER = "Cannibal";
                        Main.internalGame.player.skills.Add("MMA");
                    }
                }
            }
            //LOCATIONS
            if (Info.withinBox(LOCATIONS_RECT, (worldMousePos)))
            {
                // LOCATIONS, LOCATIONS_BACK, OPTIONS and OPTIONS_BACK highlight without checking
                // the previous mouse state, unlike the other buttons, so they stay lit while the
                // button is held.
                currentCursor = Main.cursorHand;
                highlighted = "LOCATIONS";
                if (Main.ms.LeftButton.Equals(ButtonState.Pressed) && Main.oms.LeftButton.Equals(ButtonState.Released))
                {
                    Sound.playSound(Main.tickSfx, 20);
                    cameraFocus = locationsMenuPos;
                }
            }
            // BACK in the locations panel returns the focus to the main menu.
            if (Info.withinBox(LOCATIONS_BACK_RECT, (worldMousePos)))
            {
                currentCursor = Main.cursorHand;
                highlighted = "LOCATIONS_BACK";
                if (Main.ms.LeftButton.Equals(ButtonState.Pressed) && Main.oms.LeftButton.Equals(ButtonState.Released))
                {
                    Sound.playSound(Main.tickSfx, 20);
                    cameraFocus = mainMenuPos;
                }
            }
            //OPTIONS
            if (Info.withinBox(OPTIONS_RECT, (worldMousePos)))
            {
                // OPTIONS moves the camera focus to the options panel.
                currentCursor = Main.cursorHand;
                highlighted = "OPTIONS";
                if (Main.ms.LeftButton.Equals(ButtonState.Pressed) && Main.oms.LeftButton.Equals(ButtonState.Released))
                {
                    Sound.playSound(Main.tickSfx, 20);
                    cameraFocus = optionsMenuPos;
                }
            }
            // BACK in the options panel returns the focus to the main menu, the same as Escape.
            if (Info.withinBox(OPTIONS_BACK_RECT, (worldMousePos)))
            {
                currentCursor = Main.cursorHand;
                highlighted = "OPTIONS_BACK";
                if (Main.ms.LeftButton.Equals(ButtonState.Pressed) && Main.oms.LeftButton.Equals(ButtonState.Released))
                {
                    Sound.playSound(Main.tickSfx, 20);
                    cameraFocus = mainMenuPos;
                }
            }
            // Flips the global sound flag. Turning it on plays the reload sound as feedback;
            // turning it off changes the label to offer turning it back on.
            if (Info.withinBox(VOLUME_RECT, (worldMousePos)) && Main.oms.LeftButton.Equals(ButtonState.Released))
            {
                currentCursor = Main.cursorHand;
                highlighted = "VOLUME";
                if (Main.ms.LeftButton.Equals(ButtonState.Pressed) && Main.oms.LeftButton.Equals(ButtonState.Released))
                {
                    Info.gameVolume = !Info.gameVolume;
                    if (Info.gameVolume == false)
                    {
                        VOLUME = "TOGGLE SOUNDS ON";
                    }
                    else
                    {
                        Sound.playSound(Main.reloadSfx, 20);
                        VOLUME = "TOGGLE SOUNDS OFF";
                    }
                }
            }
            // Flips the music flag and pauses or resumes the current track in place, rather than
            // stopping it, so playback continues from where it paused.
            if (Info.withinBox(VOLUME_MUSIC_RECT, (worldMousePos)) && Main.oms.LeftButton.Equals(ButtonState.Released))
            {
                currentCursor = Main.cursorHand;
                highlighted = "VOLUME_MUSIC";
                if (Main.ms.LeftButton.Equals(ButtonState.Pressed) && Main.oms.LeftButton.Equals(ButtonState.Released))
                {
                    Info.musicVolume = !Info.musicVolume;
                    if (Info.musicVolume == false)
                    {
                        Main.currentMusicSfxI.Pause();
                        VOLUME_MUSIC = "TOGGLE MUSIC ON";
                    }
                    else
                    {
                        Main.currentMusicSfxI.Resume();
                        VOLUME_MUSIC = "TOGGLE MUSIC OFF";
                    }
                }
            }
            // Light-source pass. A source within 75 units of the focused panel point gets its fire
            // loop set to volume 0.19 and played when sounds are on.
            for (int i = 0; i < menuGameObjects.Count(); i++)
            {
                if (menuGameObjects[i] is LightSource)
                {
                    // Example: with focus at mainMenuPos (360, 300), the campfire at (300, 300) is
                    // 60 units away and plays, while the source at (550, 550) is about 315 away
                    // and does not.
                    if (Vector2.Distance(cameraFocus, menuGameObjects[i].position) < 75)
                    {
                        ((LightSource)menuGameObjects[i]).fire.Volume = 0.19f;
                        if (Info.gameVolume == true)
                        {
                            ((LightSource)menuGameObjects[i]).fire.Play();
                        }

                    }
                    // Hovering within 10 units of a source's centre shows the hand. Holding the
                    // left button removes the source from menuGameObjects, so it is no longer
                    // updated or drawn.
                    if (Vector2.Distance(worldMousePos, menuGameObjects[i].centerPos) < 10)
                    {
                        currentCursor = Main.cursorHand;
                        if (Main.ms.LeftButton.Equals(ButtonState.Pressed))
                        {
                            menuGameObjects.RemoveAt(i);
                            Sound.playSound(Main.wallImpactSfx, 0);
                        }
                    }
                }
            }
            // The base GameState update runs after all menu handling.
            base.update();
        }
        /// <summary>
        /// World-layer drawing under the same camera transform update inverts for the mouse, so the
        /// sprites line up with the hit boxes.
        /// </summary>
        public override void draw()
        {
            // BackToFront sorting with PointClamp sampling keeps the pixel art sharp; the batch is
            // ended before base.draw runs.
            Main.spriteBatch.Begin(SpriteSortMode.BackToFront, null, SamplerState.PointClamp, null, null, null, Camera2D.GetTransformation(Camera2D.cameraPos, Camera2D.cameraZoom, Camera2D.cameraRotation));

            // Lays a 6 by 6 grid of dirt tiles, indices -3 to 2 on each axis, so the ground spans
            // from -3 to +3 tile widths and heights around the origin.
            for (int p = 0 - 3; p < 3; p++)
            {
                for (int q = 0 - 3; q < 3; q++)
                {
                    Main.spriteBatch.Draw(Main.menuDirt, new Vector2(q * Main.menuDirt.Width, p * Main.menuDirt.Height), null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                }
            }
            for (int i = 0; i < menuGameObjects.Count(); i++)
            {
                menuGameObjects[i].draw();
            }

            // A faint shadow under the campfire figure at 20% opacity.
            Main.spriteBatch.Draw(Main.shadow, new Vector2(281, 289), Color.White * 0.2f);

            // After completion, the figure becomes a translucent mud-man animation with a wine
            // bottle; otherwise the opaque cannibal idle animation plays. Both advance the same
            // cannibalFrame counter.
            if (Info.gameComplete)
            {
                Main.spriteBatch.Draw(Main.wineBottle, new Vector2(275, 300), Color.White);
                Animation.drawAnimatedSprite(Main.mudManIdle, 3, 10, new Vector2(280, 290), 1, Color.White * 0.45f, 1, ref cannibalFrame);
            }
            else
            {
                Animation.drawAnimatedSprite(Main.cannibalIdle, 3, 10, new Vector2(280, 290), 1, Color.White * 1f, 1, ref cannibalFrame);
            }
            // Completing the tri challenge adds bones and a second shadow beside the fire.
            if (Info.triChallengeCompleted)
            {
                Main.spriteBatch.Draw(Main.shadow, new Vector2(320, 287), Color.White * 0.2f);
                Main.spriteBatch.Draw(Main.bones, new Vector2(315, 301), Color.White);
            }
            Main.spriteBatch.End();
            base.draw();
        }
        /// <summary>
        /// Draws the labels, the character list and the cursor. It also hit-tests and launches
        /// characters, and recomputes the custom character's setup flag, so this drawing pass
        /// changes game state too.
        /// </summary>
        public override void secondaryDraw()
        {
            Main.spriteBatch.Begin(SpriteSortMode.BackToFront, null, SamplerState.PointClamp, null, null, null, Camera2D.GetTransformation(Camera2D.cameraPos, Camera2D.cameraZoom, Camera2D.cameraRotation));
            // Incremented before the check, so labels first appear on the sixth call and stay for
            // every call after that.
            drawTimer++;
            if (drawTimer > 5)
            {
                // Panel titles are drawn at fixed offsets from the panel positions so they move
                // with them.
                Main.spriteBatch.DrawString(Main.smallFont, "VINTAGE YEAR", new Vector2(264, 260), (Color.YellowGreen * 0.8f));
                Main.spriteBatch.DrawString(Main.smallFont, "Main Menu", new Vector2(275, 275), (Color.White * 0.8f));
                Main.spriteBatch.DrawString(Main.smallFont, "Character Select", characterSelectionMenuPos + new Vector2(25, -15), (Color.White * 0.8f));
                Main.spriteBatch.DrawString(Main.smallFont, "Options", optionsMenuPos + new Vector2(50, -25), (Color.White * 0.8f));
                //main menu buttons
                Main.spriteBatch.DrawString(Main.smallFont, NEWGAME, new Vector2(NEWGAME_RECT.X, NEWGAME_RECT.Y), highlighted == "NEW GAME" ? Color.Yellow : (Color.GreenYellow * 0.9f));
                // Each label turns yellow when highlighted holds its exact key; otherwise it is
                // drawn at 90% white, with NEW GAME and TRIBOSS tinted green-yellow.
                Main.spriteBatch.DrawString(Main.smallFont, TUTORIAL, new Vector2(TUTORIAL_RECT.X, TUTORIAL_RECT.Y), highlighted == "TUTORIAL" ? Color.Yellow : (Color.White * 0.9f));
                Main.spriteBatch.DrawString(Main.smallFont, LOCATIONS, new Vector2(LOCATIONS_RECT.X, LOCATIONS_RECT.Y), highlighted == "LOCATIONS" ? Color.Yellow : (Color.White * 0.9f));
                Main.spriteBatch.DrawString(Main.smallFont, LOCATIONS_BACK, new Vector2(LOCATIONS_BACK_RECT.X, LOCATIONS_BACK_RECT.Y), highlighted == "LOCATIONS_BACK" ? Color.Yellow : (Color.White * 0.9f));
                Main.spriteBatch.DrawString(Main.smallFont, LOCATIONS_CREATION, new Vector2(LOCATIONS_CREATION_RECT.X, LOCATIONS_CREATION_RECT.Y), highlighted == "LOCATIONS_CREATION" ? Color.Yellow : (Color.White * 0.9f));
                Main.spriteBatch.DrawString(Main.smallFont, LOCATIONS_STORE, new Vector2(LOCATIONS_STORE_RECT.X, LOCATIONS_STORE_RECT.Y), highlighted == "LOCATIONS_STORE" ? Color.Yellow : (Color.White * 0.9f));
                Main.spriteBatch.DrawString(Main.smallFont, LOCATIONS_SURVIVAL, new Vector2(LOCATIONS_SURVIVAL_RECT.X, LOCATIONS_SURVIVAL_RECT.Y), highlighted == "LOCATIONS_SURVIVAL" ? Color.Yellow : (Color.White * 0.9f));
                //fullscreen hint
                Main.spriteBatch.DrawString(Main.smallFont, "Toggle Fullscreen \n[Alt Enter]", new Vector2(VOLUME_MUSIC_RECT.X, VOLUME_MUSIC_RECT.Y+20), (Color.Yellow * 0.9f));
                // The TRIBOSS label is hidden until the game is complete, matching the guard on
                // its hit test in update.
                if (Info.gameComplete)
                {
                    Main.spriteBatch.DrawString(Main.smallFont, LOCATIONS_TRIBOSS, new Vector2(LOCATIONS_TRIBOSS_RECT.X, LOCATIONS_TRIBOSS_RECT.Y), highlighted == "LOCATIONS_TRIBOSS" ? Color.Yellow : (Color.GreenYellow * 0.9f));
                }
                Main.spriteBatch.DrawString(Main.smallFont, QUIT, new Vector2(QUIT_RECT.X, QUIT_RECT.Y), highlighted == "QUIT" ? Color.Yellow : (Color.White * 0.9f));
                //options buttons
                Main.spriteBatch.DrawString(Main.smallFont, OPTIONS, new Vector2(OPTIONS_RECT.X, OPTIONS_RECT.Y), highlighted == "OPTIONS" ? Color.Yellow : (Color.White * 0.9f));
                // The options labels draw from the same rectangles assignRECTS built, so a changed
                // VOLUME text is placed and sized consistently.
                Main.spriteBatch.DrawString(Main.smallFont, OPTIONS_BACK, new Vector2(OPTIONS_BACK_RECT.X, OPTIONS_BACK_RECT.Y), highlighted == "OPTIONS_BACK" ? Color.Yellow : (Color.White * 0.9f));
                Main.spriteBatch.DrawString(Main.smallFont, VOLUME, new Vector2(VOLUME_RECT.X, VOLUME_RECT.Y), highlighted == "VOLUME" ? Color.Yellow : (Color.White * 0.9f));
                Main.spriteBatch.DrawString(Main.smallFont, VOLUME_MUSIC, new Vector2(VOLUME_MUSIC_RECT.X, VOLUME_MUSIC_RECT.Y), highlighted == "VOLUME_MUSIC" ? Color.Yellow : (Color.White * 0.9f));
            }

            //character selection menu

            Main.spriteBatch.Draw(Main.dropMenu, new Vector2(-650, 470), Color.White);

            //characters page index
            characterSelected = "";
            // Reset every frame before the rows are drawn; the page-flip code below sets it to 0,
            // but it is back to 15 before rows are drawn again.
            characterSupply = 15;
            // Page 0 holds the four starter characters, which launch with no unlock check.
            if (characterPage == 0)
            {
                // Rows sit 35 units apart at y 485, 520, 555 and 590; each hit box is 75 by 12,
                // except the fourth at 105 wide for its longer name. These boxes test
                // Main.worldMousePos rather than this class's worldMousePos field.
                if (Info.withinBox(new Rectangle(-620, 485, 75, 12), Main.worldMousePos))
                {
                    characterSelected = "Cannibal";
                    currentCursor = Main.cursorHand;
                    // Launching checks whether the button is held, not for a fresh press. A click
                    // still held over a row after the focus moves to this panel launches straight
                    // away.
                    if (Main.ms.LeftButton.Equals(ButtonState.Pressed))
                    {
                        Main.internalGame = new InternalGame(new Cannibal());
                        Main.gameState = new InternalLoadScreen();
                        Characters.CURRENTCHARACTER = "Cannibal";
                    }

                }
                if (Info.withinBox(new Rectangle(-620, 520, 75, 12), Main.worldMousePos))
                {
                    characterSelected = "Bandit";
                    currentCursor = Main.cursorHand;
                    if (Main.ms.LeftButton.Equals(ButtonState.Pressed))
                    {
                        Main.internalGame = new InternalGame(new Bandit());
                        Main.gameState = new InternalLoadScreen();
                        Characters.CURRENTCHARACTER = "Bandit";
                    }
                }
                if (Info.withinBox(new Rectangle(-620, 555, 75, 12), Main.worldMousePos))
                {
                    characterSelected = "Ranger";
                    currentCursor = Main.cursorHand;
                    if (Main.ms.LeftButton.Equals(ButtonState.Pressed))
                    {
                        Main.internalGame = new InternalGame(new Ranger());
                        Main.gameState = new InternalLoadScreen();
                        Characters.CURRENTCHARACTER = "Ranger";
                    }
                }
                if (Info.withinBox(new Rectangle(-620, 590, 105, 12), Main.worldMousePos))
                {
                    characterSelected = "Sharpshooter";
                    currentCursor = Main.cursorHand;
                    if (Main.ms.LeftButton.Equals(ButtonState.Pressed))
                    {
                        Main.internalGame = new InternalGame(new Sharpshooter());
                        Main.gameState = new InternalLoadScreen();
                        Characters.CURRENTCHARACTER = "Sharpshooter";
                    }
                }

                // Each row draws only when characterSupply passes its threshold of 3, 6, 9 or 12;
                // with the per-frame value of 15, all four draw.
                if (characterSupply > 3)
                {
                    // Holding Right or Left dims the rows: the portrait goes from 0.7 to 0.5, the
                    // name from 0.8 to 0.5 and the subtitle from 0.4 to 0.2.
                    Main.spriteBatch.Draw(Main.cannibalIdle, new Vector2(-645, 485), new Rectangle(0, 0, 20, 25), (Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? Color.White * 0.5f : Color.White * 0.7f);
                    Main.spriteBatch.DrawString(Main.smallFont, "Shiraz", new Vector2(-620, 485), ((characterSelected.Equals("Cannibal") ? Color.Yellow : Color.YellowGreen)) * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.5f : 0.8f));
                    Main.spriteBatch.DrawString(Main.smallFont, "The Cannibal", new Vector2(-620, 495), Color.White * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.2f : 0.4f));
                }

                if (characterSupply > 6)
                {
                    Main.spriteBatch.Draw(Main.banditPlayerIdle, new Vector2(-645, 520), new Rectangle(0, 0, 20, 25), (Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? Color.White * 0.5f : Color.White * 0.7f);
                    Main.spriteBatch.DrawString(Main.smallFont, "Zinfandel", new Vector2(-620, 520), ((characterSelected.Equals("Bandit") ? Color.Yellow : Color.YellowGreen)) * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.5f : 0.8f));
                    Main.spriteBatch.DrawString(Main.smallFont, "The Bandit", new Vector2(-620, 530), Color.White * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.2f : 0.4f));
                }
                if (characterSupply > 9)
                {
                    Main.spriteBatch.Draw(Main.rangerIdle, new Vector2(-645, 555), new Rectangle(0, 0, 20, 25), (Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? Color.White * 0.5f : Color.White * 0.7f);
                    Main.spriteBatch.DrawString(Main.smallFont, "Merlot", new Vector2(-620, 555), ((characterSelected.Equals("Ranger") ? Color.Yellow : Color.YellowGreen)) * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.5f : 0.8f));
                    Main.spriteBatch.DrawString(Main.smallFont, "The Gunslinger", new Vector2(-620, 565), Color.White * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.2f : 0.4f));
                }
                if (characterSupply > 12)
                {
                    Main.spriteBatch.Draw(Main.sharpshooterIdle, new Vector2(-645, 590), new Rectangle(0, 0, 20, 25), (Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? Color.White * 0.5f : Color.White * 0.7f);
                    Main.spriteBatch.DrawString(Main.smallFont, "Malbec", new Vector2(-620, 590), ((characterSelected.Equals("Sharpshooter") ? Color.Yellow : Color.YellowGreen)) * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.5f : 0.8f));
                    Main.spriteBatch.DrawString(Main.smallFont, "The Sharpshooter", new Vector2(-620, 600), Color.White * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.2f : 0.4f));
                }
            }
            // Page 1 holds unlockable characters. Hovering always highlights the row, but a click
            // only launches when the matching Characters unlock flag is true.
            if (characterPage == 1)
            {

                if (Info.withinBox(new Rectangle(-620, 485, 75, 12), Main.worldMousePos))
                {

                    characterSelected = "Custom";
                    currentCursor = Main.cursorHand;
                    if (Main.ms.LeftButton.Equals(ButtonState.Pressed))
                    {
                        // Custom needs both the unlock and a completed setup. When unlocked but
                        // not set up, an error dialogue opens on the current internal game; when
                        // locked, the click does nothing.
                        if (Characters.customCharUnlocked == true)
                        {
                            if (Characters.customCharSetup == true)
                            {
                                Characters.CURRENTCHARACTER = "Custom";
                                Main.internalGame = new InternalGame(new CustomCharacter());
                                Main.gameState = new InternalLoadScreen();
                            }
                            else
                            {
                                Main.internalGame.activeDialogueBox = new DialogueBox("Custom Character is not complete or is no longer available", null, "Error", 2);
                            }

                        }
                    }

                }
                if (Info.withinBox(new Rectangle(-620, 520, 75, 12), Main.worldMousePos))
                {
                    characterSelected = "Cosmonaut";

                    currentCursor = Main.cursorHand;
                    // For a locked Cosmonaut, the press fails the unlock check and nothing
                    // happens, while the row still shows as selected.
                    if (Main.ms.LeftButton.Equals(ButtonState.Pressed) && Characters.cosmonautUnlocked == true)
                    {
                        Main.internalGame = new InternalGame(new Cosmonaut());
                        Main.gameState = new InternalLoadScreen();
                        Characters.CURRENTCHARACTER = "Cosmonaut";
                    }
                }
                if (Info.withinBox(new Rectangle(-620, 555, 75, 12), Main.worldMousePos))
                {
                    characterSelected = "Inventor";
                    currentCursor = Main.cursorHand;
                    if (Main.ms.LeftButton.Equals(ButtonState.Pressed) && Characters.inventorUnlocked == true)
                    {
                        Main.internalGame = new InternalGame(new Inventor());
                        Main.gameState = new InternalLoadScreen();
                        Characters.CURRENTCHARACTER = "Inventor";
                    }
                }
                if (Info.withinBox(new Rectangle(-620, 590, 105, 12), Main.worldMousePos))
                {
                    characterSelected = "Bear";
                    currentCursor = Main.cursorHand;
                    if (Main.ms.LeftButton.Equals(ButtonState.Pressed) && Characters.bearUnlocked == true)
                    {
                        Main.internalGame = new InternalGame(new Bear());
                        Main.gameState = new InternalLoadScreen();
                        Characters.CURRENTCHARACTER = "Bear";
                    }
                }

                if (characterSupply > 3)
                {
                    // The custom portrait is loaded from the saved idle file only when set up and
                    // unlocked; otherwise the unknown-character placeholder is shown.
                    Main.spriteBatch.Draw(Characters.customCharSetup == true && Characters.customCharUnlocked == true ? Main.getTextureFromFileAt(Characters.customCharIdleFileLocation) : Main.unknownCharacter, new Vector2(-645, 485), new Rectangle(0, 0, 20, 25), (Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? Color.White * 0.5f : Color.White * 0.7f);
                    // Before setup, the name shows "Custom" and the subtitle "???"; after setup,
                    // both show CustomCharacter.name.
                    Main.spriteBatch.DrawString(Main.smallFont, Characters.customCharSetup == true ? CustomCharacter.name : "Custom", new Vector2(-620, 485), ((characterSelected.Equals("Custom") ? Color.Yellow : Color.YellowGreen)) * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.5f : 0.8f));
                    Main.spriteBatch.DrawString(Main.smallFont, (Characters.customCharSetup == true) ? CustomCharacter.name : "???", new Vector2(-620, 495), Color.White * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.2f : 0.4f));
                }

                if (characterSupply > 6)
                {
                    Main.spriteBatch.Draw(Characters.cosmonautUnlocked == true ? Main.cosmonautIdle : Main.unknownCharacter, new Vector2(-645, 520), new Rectangle(0, 0, 20, 25), (Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? Color.White * 0.5f : Color.White * 0.7f);
                    Main.spriteBatch.DrawString(Main.smallFont, "Pino Gris", new Vector2(-620, 520), ((characterSelected.Equals("Cosmonaut") ? Color.Yellow : Color.YellowGreen)) * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.5f : 0.8f));
                    Main.spriteBatch.DrawString(Main.smallFont, Characters.cosmonautUnlocked == true ? "The Cosmonaut" : "???", new Vector2(-620, 530), Color.White * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.2f : 0.4f));
                }
                if (characterSupply > 9)
                {
                    Main.spriteBatch.Draw(Characters.inventorUnlocked == true ? Main.inventorIdle : Main.unknownCharacter, new Vector2(-645, 555), new Rectangle(0, 0, 20, 25), (Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? Color.White * 0.5f : Color.White * 0.7f);
                    Main.spriteBatch.DrawString(Main.smallFont, "Luzon", new Vector2(-620, 555), ((characterSelected.Equals("Inventor") ? Color.Yellow : Color.YellowGreen)) * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.5f : 0.8f));
                    Main.spriteBatch.DrawString(Main.smallFont, Characters.inventorUnlocked == true ? "The Inventor" : "???", new Vector2(-620, 565), Color.White * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.2f : 0.4f));
                }
                if (characterSupply > 12)
                {
                    Main.spriteBatch.Draw(Characters.bearUnlocked == true ? Main.bearIdle : Main.unknownCharacter, new Vector2(-645, 590), new Rectangle(0, 0, 20, 25), (Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? Color.White * 0.5f : Color.White * 0.7f);
                    Main.spriteBatch.DrawString(Main.smallFont, "Mead", new Vector2(-620, 590), ((characterSelected.Equals("Bear") ? Color.Yellow : Color.YellowGreen)) * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.5f : 0.8f));
                    Main.spriteBatch.DrawString(Main.smallFont, Characters.bearUnlocked == true ? "The Bear" : "???", new Vector2(-620, 600), Color.White * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.2f : 0.4f));
                }
            }
            // Page 2 follows the same pattern as page 1, each row gated by its own unlock flag,
            // and shows "???" subtitles and placeholder portraits until unlocked.
            if (characterPage == 2)
            {
                if (Info.withinBox(new Rectangle(-620, 485, 75, 12), Main.worldMousePos))
                {
                    characterSelected = "Diver";
                    currentCursor = Main.cursorHand;
                    if (Main.ms.LeftButton.Equals(ButtonState.Pressed) && Characters.diverUnlocked)
                    {
                        Main.internalGame = new InternalGame(new Diver());
                        Main.gameState = new InternalLoadScreen();
                        Characters.CURRENTCHARACTER = "Diver";
                    }
                }
                if (Info.withinBox(new Rectangle(-620, 520, 75, 12), Main.worldMousePos))
                {
                    characterSelected = "Ninja";
                    currentCursor = Main.cursorHand;
                    if (Main.ms.LeftButton.Equals(ButtonState.Pressed) && Characters.ninjaUnlocked)
                    {
                        Main.internalGame = new InternalGame(new Ninja());
                        Main.gameState = new InternalLoadScreen();
                        Characters.CURRENTCHARACTER = "Ninja";
                    }
                }
                if (Info.withinBox(new Rectangle(-620, 555, 75, 12), Main.worldMousePos))
                {
                    characterSelected = "Streaker";
                    currentCursor = Main.cursorHand;
                    if (Main.ms.LeftButton.Equals(ButtonState.Pressed) && Characters.streakerUnlocked)
                    {
                        Main.internalGame = new InternalGame(new Streaker());
                        Main.gameState = new InternalLoadScreen();
                        Characters.CURRENTCHARACTER = "Streaker";
                    }
                }
                if (Info.withinBox(new Rectangle(-620, 590, 105, 12), Main.worldMousePos))
                {
                    characterSelected = "Shadow";
                    currentCursor = Main.cursorHand;
                    if (Main.ms.LeftButton.Equals(ButtonState.Pressed) && Characters.shadowPersonUnlocked)
                    {
                        Main.internalGame = new InternalGame(new ShadowPerson());
                        Main.gameState = new InternalLoadScreen();
                        Characters.CURRENTCHARACTER = "Shadow";
                    }
                }

                if (characterSupply > 3)
                {
                    Main.spriteBatch.Draw(Characters.diverUnlocked ? Main.diverIdle : Main.unknownCharacter, new Vector2(-645, 485), new Rectangle(0, 0, 20, 25), (Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? Color.White * 0.5f : Color.White * 0.7f);
                    Main.spriteBatch.DrawString(Main.smallFont, "Chandon", new Vector2(-620, 485), ((characterSelected.Equals("Diver") ? Color.Yellow : Color.YellowGreen)) * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.5f : 0.8f));
                    Main.spriteBatch.DrawString(Main.smallFont, Characters.diverUnlocked ? "Pressure Diver" : "???", new Vector2(-620, 495), Color.White * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.2f : 0.4f));
                }

                if (characterSupply > 6)
                {
                    Main.spriteBatch.Draw(Characters.ninjaUnlocked ? Main.ninjaIdle : Main.unknownCharacter, new Vector2(-645, 520), new Rectangle(0, 0, 20, 25), (Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? Color.White * 0.5f : Color.White * 0.7f);
                    Main.spriteBatch.DrawString(Main.smallFont, "Sake", new Vector2(-620, 520), ((characterSelected.Equals("Ninja") ? Color.Yellow : Color.YellowGreen)) * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.5f : 0.8f));
                    Main.spriteBatch.DrawString(Main.smallFont, Characters.ninjaUnlocked ? "The Stealthed" : "???", new Vector2(-620, 530), Color.White * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.2f : 0.4f));
                }
                if (characterSupply > 9)
                {
                    Main.spriteBatch.Draw(Characters.streakerUnlocked ? Main.streakerIdle : Main.unknownCharacter, new Vector2(-645, 555), new Rectangle(0, 0, 20, 25), (Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? Color.White * 0.5f : Color.White * 0.7f);
                    Main.spriteBatch.DrawString(Main.smallFont, "Pinera", new Vector2(-620, 555), ((characterSelected.Equals("Streaker") ? Color.Yellow : Color.YellowGreen)) * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.5f : 0.8f));
                    Main.spriteBatch.DrawString(Main.smallFont, Characters.streakerUnlocked ? "The Streaker" : "???", new Vector2(-620, 565), Color.White * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.2f : 0.4f));
                }
                if (characterSupply > 12)
                {
                    Main.spriteBatch.Draw(Characters.shadowPersonUnlocked ? Main.snatcherIdle : Main.unknownCharacter, new Vector2(-645, 590), new Rectangle(0, 0, 20, 25), (Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? Color.White * 0.5f : Color.White * 0.7f);
                    Main.spriteBatch.DrawString(Main.smallFont, "Chianti", new Vector2(-620, 590), ((characterSelected.Equals("Shadow") ? Color.Yellow : Color.YellowGreen)) * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.5f : 0.8f));
                    Main.spriteBatch.DrawString(Main.smallFont, Characters.shadowPersonUnlocked ? "The Shadow" : "???", new Vector2(-620, 600), Color.White * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.2f : 0.4f));
                }
            }
            // Page flipping and the custom setup check only run while the character panel is in
            // focus. The same edge-triggered arrow presses also step the weapon index in update.
            if (cameraFocus == characterSelectionMenuPos)
            {
                if (Main.ks.IsKeyDown(Keys.Right) && Main.oks.IsKeyUp(Keys.Right))
                {
                    // Pages are clamped to 0..2 with no wrap, so Right on the last page and Left
                    // on the first do nothing and play no tick.
                    if (characterPage < 2)
                    {
                        characterPage++;
                        characterSupply = 0;
                        Sound.playSound(Main.tickSfx, 20, 20, 0.5f);
                    }
                }
                if (Main.ks.IsKeyDown(Keys.Left) && Main.oks.IsKeyUp(Keys.Left))
                {
                    if (characterPage > 0)
                    {
                        characterPage--;
                        characterSupply = 0;
                        Sound.playSound(Main.tickSfx, 20, 20, 0.5f);
                    }
                }
                // Recomputed every frame: setup is true only when both the idle and move file
                // paths are non-empty and both load as textures through Main.getTextureFromFileAt.
                Characters.customCharSetup = true;
                if (Characters.customCharMoveFileLocation.Equals("") || Characters.customCharIdleFileLocation.Equals(""))
                {
                    Characters.customCharSetup = false;
                }
                else if (Main.getTextureFromFileAt(Characters.customCharIdleFileLocation) == null || Main.getTextureFromFileAt(Characters.customCharMoveFileLocation) == null)
                {
                    Characters.customCharSetup = false;
                }


            }
            // Shows the one-based page number out of 3. Unlike the rows, it brightens from 0.2 to
            // 0.5 while an arrow key is held.
            Main.spriteBatch.DrawString(Main.smallFont, "< Arrow >  " + (characterPage + 1) + "/3", new Vector2(-630, 615), Color.White * ((Main.ks.IsKeyDown(Keys.Right) || Main.ks.IsKeyDown(Keys.Left)) ? 0.5f : 0.2f));

            // Chooses an ability blurb for the hovered row. Unlockable characters show "???" until
            // unlocked, and an empty key draws an empty string.
            string quote = "";
            switch (characterSelected)
            {
                case "Cannibal":
                    quote = "HP upon kills";
                    break;
                case "Ranger":
                    quote = "Fires Faster";
                    break;
                case "Sharpshooter":
                    quote = "Perfect Accuracy";
                    break;
                case "Bandit":
                    quote = "Extra Health";
                    break;
                case "Inventor":
                    quote = Characters.inventorUnlocked == true ? "Replenished\nTeleports" : "???";
                    break;
                case "Cosmonaut":
                    quote = Characters.cosmonautUnlocked == true ? "Starts with Phaser" : "???";
                    break;
                case "Bear":
                    quote = Characters.bearUnlocked == true ? "Enemies Always Gib\nAmmo Forage" : "???";
                    break;
                case "Diver":
                    quote = Characters.diverUnlocked == true ? "     Heavy\nReflective Suit" : "???";
                    break;
                case "Ninja":
                    quote = Characters.ninjaUnlocked == true ? "  Darkness\nAdvanced Dash" : "???";
                    break;
                case "Streaker":
                    quote = Characters.streakerUnlocked == true ? "Quick Movement" : "???";
                    break;
                case "Shadow":
                    quote = Characters.shadowPersonUnlocked == true ? "Damage Nearby Enemies\nReplenished Invisibility" : "???";
                    break;
                case "Custom":
                    quote = "Custom Character";
                    break;
                default:
                    break;
            }
            // Centres the quote on x = -410 by subtracting half its measured width; an
            // 80-unit-wide quote starts at -450 and ends at -370.
            Main.spriteBatch.DrawString(Main.smallFont, quote, new Vector2(-410 - Main.smallFont.MeasureString(quote).X / 2, 600), Color.White * 0.5f);


            //cursor
            try
            {
                // The cursor is drawn last, at this class's worldMousePos, so it sits over every
                // label; any exception from the draw is caught and ignored so the frame still ends
                // the batch.
                Main.spriteBatch.Draw(currentCursor, worldMousePos, Color.White);
            }
            catch (Exception)
            {

            }
            Main.spriteBatch.End();
            base.secondaryDraw();
        }

        /// <summary>
        /// Static so any state can start the tutorial. It builds a Cannibal game and passes true to
        /// the load screen constructor, which differs from the normal launches that call it with no
        /// argument.
        /// </summary>
        public static void startTutorial()
        {
            Main.internalGame = new InternalGame(new Cannibal());
            Main.gameState = new InternalLoadScreen(true);
        }


        /// <summary>
        /// Maps a character key to a fresh player for Cannibal, Bandit, Ranger and Inventor only;
        /// every other key returns null.
        /// </summary>
        public Player stringToPlayer(string s)
        {
            switch (s)
            {
                case "Cannibal":
                    return new Cannibal();
                case "Bandit":
                    return new Bandit();
                case "Ranger":
                    return new Ranger();
                case "Inventor":
                    return new Inventor();
                default:
                    return null;

            }
        }
        /// <summary>
        /// Maps Cannibal, Bandit and Ranger to their idle textures; any other key returns null, so
        /// a caller must handle that before drawing.
        /// </summary>
        public Texture2D stringToTexture(string s)
        {
            switch (s)
            {
                case "Cannibal":
                    return Main.cannibalIdle;
                case "Bandit":
                    return Main.banditIdle;
                case "Ranger":
                    return Main.rangerIdle;
                default:
                    return null;

            }
        }
    }
}
