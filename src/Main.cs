/*
 * Runs the game on MonoGame: the Game subclass holds the graphics manager, sprite batch, input
 * snapshots and loaded textures, sounds and fonts as statics that the rest of the game reads
 * through Main. Initialize sizes the back buffer from the display mode, LoadContent loads saved
 * data and the assets, UnloadContent saves data, and Update polls input, advances the current
 * gameState and handles Alt+Enter. When Info.dark is set, Draw paints light sprites additively
 * into lightsTarget and the scene into mainTarget, then combines them through lightingEffect
 * before overlays and dialogue. File-dialog helpers load custom character textures from disk.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.IO;
using System.Windows.Forms;

namespace Quararo
{
    public class Main : Game
    {
        public static bool setCustomCharAnimFromFile = false;
        /// <summary>
        /// Kept as a Player-typed CustomCharacter; its animations are the static
        /// CustomCharacter.idleAnim and moveAnim assigned in LoadContent.
        /// </summary>
        public static Player customChar = new CustomCharacter();
        public static GraphicsDeviceManager graphics;
        public static SpriteBatch spriteBatch;
        /// <summary>
        /// Built at type load with a null player. Draw reads its activeDialogueBox every frame
        /// whatever the current state, so this field must not become null.
        /// </summary>
        public static InternalGame internalGame = new InternalGame(null);
        public static MenuState menuState = new MenuState();

        /// <summary>
        /// Starts as Splash, set in the constructor. Update and Draw forward to it, and Draw picks
        /// its light pass by testing whether it is a MenuState or an InternalGame.
        /// </summary>
        public static GameState gameState;
        public static bool quitGame = false;

        /// <summary>
        /// Edge checks pair the two snapshots: ks.IsKeyDown(k) &amp;&amp; oks.IsKeyUp(k) holds only
        /// on the first frame a key is down. oks and oms are copied at the end of Draw, not in
        /// Update.
        /// </summary>
        public static KeyboardState ks; //current frame key states
        public static KeyboardState oks; //last frames keystates

        public static MouseState ms; //current frame mouse states
        public static MouseState oms; //last frame

        /// <summary>
        /// One generator for every random roll in the game, so results depend on the order of calls
        /// across all systems.
        /// </summary>
        public static Random r = new Random();

        /// <summary>
        /// Not a clock: each Update adds 1000 divided by the frame's elapsed milliseconds, e.g. 62
        /// for a 16 ms frame. Light flicker reads it through sin(timer / 5).
        /// </summary>
        public static int timer; //time elapsed
        /// <summary>
        /// When true, Draw clears the back buffer after the lit scene is composited, so only
        /// secondaryDraw output and the dialogue box stay visible.
        /// </summary>
        public static bool secondaryDrawOnly; //change to draw a layer on top of everything

        /// <summary>
        /// Set by renewInputStates: the mouse in back-buffer pixels, and the same point mapped into
        /// world space through the inverse camera matrix.
        /// </summary>
        public static Vector2 screenMousePos, worldMousePos;

        public static SpriteFont bigFont, smallFont, dialogueFont;
        /// <summary>
        /// Shared by the texture loaders: each load opens a new FileStream here and disposes it
        /// before returning.
        /// </summary>
        public static FileStream stream;
        public static Texture2D banditIdle, banditRun, banditPlayerIdle, banditPlayerRun;

        /* SHADER STUFF */
        public static Effect effect;

        /// <summary>
        /// Frames per second estimated from the last Update's elapsed time: a 16.7 ms frame gives
        /// 60.
        /// </summary>
        public static int frameRate;

        /// <summary>
        /// Read by Initialize to pick the window size. Alt+Enter flips it, and the file dialogs use
        /// it to return to full screen afterwards.
        /// </summary>
        public static bool fullscreen = true;
        /// <summary>
        /// Texture assets, grouped by the comments inside the list. LoadContent fills them by asset
        /// name, and any it does not assign stay null.
        /// </summary>
        public static Texture2D gib1, gib2, gibA, gibB, gibC, gibD, gibE, pistol, bullet, crosshair1, gunflash, autocannon,
            desertWallSide1, desertWallSide2, desertWallTop1, bulletDestroy, derrenger,
            chestOpen, chestClosed, exclamation, sand, dustTrail,
            explosion, spark, stick, dynamite,
            outlawIdle, outlawMove, outlawDead, shadow, cryIdle, cryMove, cloud, enemyProjectile, rifle, autoshotgun, lightMaskDirectional,
            shotgun, crosshair2, blankTile, banditDead, nugget, minesWallTop1, minesWallSide1, dirt, skullIcon, xpBar, xpMeter, guiBox, hpAmmoIcons, electricityEffect, exit, bones,
            cursorPointer, cursorHand, ammoBox, healthPack, desertGrass, doubleShotgun, slice, dynamiteRevolver, quickActionRifle,
            table, spades, hearts, clubs, diamonds, cardSelectIcon, bullet2, cardback, chestSpecialOpen, chestSpecialClosed, crazyIdle, crazyMove, crazyDead, mudManDead, torchAnim, torchIcon,
            lantern, campfire, laserRifle, laser, sawblade, sawbladeLauncher, chaingun, rune, soulFlame, itemBar, thompson, handcannon, sword, swatIdle, swatMove, giverIdle, giverMove,
            slash1, statBar, slash1Left, soulFlameICON, cloakingICON, teleportICON, timeSlowICON, healIcon, timeRadial, beamHead, scopeParticle, soulExplodeICON,enemyPistol, riflemanIdle, riflemanMove, riflemanDead, soulLight, tripMineFront,
            secondChance, tacticool, skillAmmo, skillDamage, skillMobility, skillVitality, skillVision, skillbar, minesWallSide1Dec, beamCasterIdle, beamCasterMove, beamCasterDead, lanternDecor, beamCannon,
            storeLight, inventorIdle, inventorMove, inventorDead, menuDirt, heavyIdle, heavyMove, heavyDead, HonkyDeath, mudManIdle, mudManMove, mudManCast, ghostChildIdle, ghostChildMove, pointWindow,
            autocannonmkII,sharpshooterIdle,sharpshooterMove,sharpshooterDead, firepit, plantoidMove, plantoidIdle, cannibalIdle, cannibalMove, cannibalDead, spinFlame, knife, sniper, phaser
            ,podIdle, plantoidDead, podOpen, thorn, revolver, dropMenu, unknownCharacter,
            // wave 4
            bearIdle, bearMove, diverIdle, diverMove, ninjaIdle, ninjaMove, rangerIdle, rangerMove, rangerDead, katana, fireAnim, bubbles, poisonBlade, rocket, rocketLauncher
            //waveFive
            ,machoIdle, machoMove,zombieIdle, zombieMove, HonkeyHurt,honkeyMove,bonkeyIdle,bonkeyMove,bHurtIdle,bHurtMove, bonkeyDead,
            // wave six
            fireballMarker, trapCannon, flamethrower, boomerang, wineChestClosed, wineChestOpen, wineBottle,
            // wave 7
            cosmonautIdle, cosmonautMove, cosmonautDead, flameAnim, shield,
            // secret knight
            firePitBlue, lanternDecorBlue, lanternShopDisplay
            // forest killers
            , nbl, dirtSpike, spikeLow, spikeHigh,
            // eff off
            pointWindowDown,
            //NEW ENEMIES VVV
            streakerIdle, streakerMove, streakerDead,
            //NEW ENEMIES ^^^
            reaperIdle, reaperMove, bankerIdle, bankerMove, bankerDead, sheriffIdle, sheriffMove, sheriffDead,
            wonkeyMove, wonkeyIdle, wonkeyDead, snatcherIdle, snatcherMove;
        public static SoundEffect explosionSfx, handgunSfx, pistol2, coinSfx, shotgunSfx, bodyHitSfx, dryFireSfx, pistolSfx, rifle2Sfx, wallImpactSfx, reloadSfx, sliceSfx, bloodSfx, fireLitSfx, laserSfx, sawSfx, fartSfx, splatSfx, whirrSfx, tickSfx, wooshsfx, fireRoar, beamSfx, cellar1, cellar2, titleMusic, HL00Sfx, beepSfx, cashSfx, spikeSfx, ghostguitarSfx;
        /// <summary>
        /// Unlike fire-and-forget SoundEffect playback, an instance can be stopped, looped and have
        /// its volume changed. Each instance is created once in LoadContent.
        /// </summary>
        public static SoundEffectInstance fireRoarSfxI;
        /// <summary>
        /// currentMusicSfxI refers to one of the other instances. It starts as the title music, and
        /// Update forces its volume to 0.2 every frame.
        /// </summary>
        public static SoundEffectInstance cellar1SfxI, cellar2SfxI, currentMusicSfxI, titleMusicSfxI, HL00SfxI;

        /// <summary>
        /// Loaded from the same Effect1 asset as the static effect. Draw binds the light map to its
        /// lightMask parameter and applies pass 0 when compositing.
        /// </summary>
        public Effect lightingEffect;
        /// <summary>
        /// Stamped once per light into lightsTarget, stretched to a square of that light's size.
        /// </summary>
        public static Texture2D lightMask;
        /// <summary>
        /// Both targets must match the back-buffer size and are rebuilt whenever the resolution
        /// changes, because the final composite draws mainTarget at the origin with no scaling.
        /// </summary>
        public static RenderTarget2D lightsTarget;
        public static RenderTarget2D mainTarget;
        /// <summary>
        /// The GraphicsDeviceManager has to be created here, before Initialize, so that MonoGame
        /// can build the graphics device.
        /// </summary>
        public Main()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            gameState = new Splash();
        }

        /// <summary>
        /// Full screen uses the display size with zoom 6. Windowed uses half of each dimension with
        /// zoom 3, so the view covers the same world area: a 1920x1080 display gives a 960x540
        /// window, 320 world units wide either way. ApplyChanges runs before base.Initialize, which
        /// calls LoadContent.
        /// </summary>
        protected override void Initialize()
        {
            Window.Title = "Vintage Year";

            if (fullscreen) //opens game in full screen
            {
                graphics.PreferredBackBufferWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
                graphics.PreferredBackBufferHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
                lightsTarget = new RenderTarget2D(GraphicsDevice, graphics.PreferredBackBufferWidth,
                    graphics.PreferredBackBufferHeight);
                mainTarget = new RenderTarget2D(GraphicsDevice, graphics.PreferredBackBufferWidth,
                    graphics.PreferredBackBufferHeight);
                graphics.IsFullScreen = true;
                Camera2D.cameraZoom = 6f;
                graphics.ApplyChanges();
            }
            else //opens game in smaller resolution
            {
                graphics.PreferredBackBufferWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2;
                graphics.PreferredBackBufferHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2;
                lightsTarget = new RenderTarget2D(GraphicsDevice, graphics.PreferredBackBufferWidth,
                    graphics.PreferredBackBufferHeight);
                mainTarget = new RenderTarget2D(GraphicsDevice, graphics.PreferredBackBufferWidth,
                    graphics.PreferredBackBufferHeight);
                graphics.IsFullScreen = false;
                Camera2D.cameraZoom = 3f;
                graphics.ApplyChanges();
            }

            base.Initialize();
        }
        /// <summary>
        /// Same steps as Initialize's full-screen branch, but callable from static code. It does
        /// not change the fullscreen flag, so callers set that themselves.
        /// </summary>
        public static void enterFullScreen() //enters full screen / remakes render targets for new resolution
        {
            graphics.PreferredBackBufferWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
            graphics.PreferredBackBufferHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
            lightsTarget = new RenderTarget2D(graphics.GraphicsDevice, graphics.PreferredBackBufferWidth,
                graphics.PreferredBackBufferHeight);
            mainTarget = new RenderTarget2D(graphics.GraphicsDevice, graphics.PreferredBackBufferWidth,
                graphics.PreferredBackBufferHeight);
            graphics.IsFullScreen = true;
            Camera2D.cameraZoom = 6f;
            graphics.ApplyChanges();
        }
        /// <summary>
        /// Mirror of enterFullScreen for the half-size window and zoom 3; it also leaves the
        /// fullscreen flag alone.
        /// </summary>
        public static void leaveFullScreen() //exits full screen mode
        {
            graphics.PreferredBackBufferWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2;
            graphics.PreferredBackBufferHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2;
            lightsTarget = new RenderTarget2D(graphics.GraphicsDevice, graphics.PreferredBackBufferWidth,
                graphics.PreferredBackBufferHeight);
            mainTarget = new RenderTarget2D(graphics.GraphicsDevice, graphics.PreferredBackBufferWidth,
                graphics.PreferredBackBufferHeight);
            graphics.IsFullScreen = false;
            Camera2D.cameraZoom = 3f;
            graphics.ApplyChanges();
        }
        /// <summary>
        /// Leaves full screen so the system dialog is not hidden behind the game, then restores it
        /// on both return paths. A cancelled dialog leaves FileName empty, FileStream throws and
        /// the method returns null, so the loop runs once and ends with either a texture or null.
        /// </summary>
        public Texture2D selectTextureFromFile() // allows user to select texture from file
        {
            if (fullscreen) leaveFullScreen();
            bool canLoad = false;
            String fileContents = "";
            Texture2D animSelection = null;
            while (!canLoad)
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.ShowDialog();
                fileContents = ofd.FileName;
                try
                {
                    stream = new FileStream(fileContents, FileMode.Open);
                    animSelection = Texture2D.FromStream(graphics.GraphicsDevice, stream);
                    canLoad = true;
                }
                catch
                {
                    canLoad = false;
                    if (stream != null) stream.Dispose();
                    if (fullscreen) enterFullScreen();
                    return null;
                    //custom character not applied if failed
                }
            }
            stream.Dispose();
            if (fullscreen) enterFullScreen();
            return animSelection;
        }
        /// <summary>
        /// Loads a texture from a path without a dialog. Any exception, including one from an empty
        /// or missing path or from a file Texture2D.FromStream cannot decode, is caught and gives
        /// null, so callers test for null instead of catching.
        /// </summary>
        public static Texture2D getTextureFromFileAt(String path)
        {
            bool canLoad = false;
            Texture2D animSelection = null;
            while (!canLoad)
            {
                try
                {
                    stream = new FileStream(path, FileMode.Open);
                    animSelection = Texture2D.FromStream(graphics.GraphicsDevice, stream);
                    canLoad = true;
                }
                catch
                {
                    canLoad = false;
                    if (stream != null) stream.Dispose();
                    return null;
                }
            }
            stream.Dispose();
            return animSelection;
        }
        /// <summary>
        /// Stores the chosen file's path in the caller's variable through ref without opening the
        /// file, so the loop ends after one dialog. A cancelled dialog stores an empty string.
        /// </summary>
        public static void AssignStringAsPath(ref String s)
        {// allows user to assign a string with the path of a
            if (fullscreen) leaveFullScreen();
            bool canLoad = false;
            while (!canLoad)
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.ShowDialog();
                s = ofd.FileName;
                try
                {
                    canLoad = true;
                }
                catch
                {
                    canLoad = false;
                    //custom character not applied if failed
                }
            }
            if (fullscreen) enterFullScreen();

        }
        /// <summary>
        /// Sets Characters.customCharSetup only when both paths are non-empty, and to true only
        /// when both files load; the loaded textures themselves are discarded. Because of
        /// &amp;&amp;, the move file is not tried once the idle file fails.
        /// </summary>
        public void handleCustomCharSetup()
        {
            if (!Characters.customCharIdleFileLocation.Equals("") && !Characters.customCharMoveFileLocation.Equals(""))
            {
                try
                {
                    // A missing or undecodable file gives null, not an exception.
                    Characters.customCharSetup = getTextureFromFileAt(Characters.customCharIdleFileLocation) != null
                        && getTextureFromFileAt(Characters.customCharMoveFileLocation) != null;
                }
                catch
                {
                    Characters.customCharSetup = false;
                }
            }
        }
        protected override void LoadContent()
        {
            // Game data is loaded first, before the custom character paths in Characters are read
            // at the end of this method.
            Data.loadGameData();
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // sound effects
            handgunSfx = Content.Load<SoundEffect>("handgunSfx");
            pistol2 = Content.Load<SoundEffect>("rifleSfx");
            coinSfx = Content.Load<SoundEffect>("coin");
            fireLitSfx = Content.Load<SoundEffect>("fireLit");
            shotgunSfx = Content.Load<SoundEffect>("shotgunSfx");
            explosionSfx = Content.Load<SoundEffect>("explosionSfx");
            bodyHitSfx = Content.Load<SoundEffect>("bodyHitSfx");
            dryFireSfx = Content.Load<SoundEffect>("dryFireSfx");
            pistolSfx = Content.Load<SoundEffect>("pistolSfx");
            rifle2Sfx = Content.Load<SoundEffect>("rifle2Sfx");
            wallImpactSfx = Content.Load<SoundEffect>("wallImpactSfx");
            reloadSfx = Content.Load<SoundEffect>("reload");
            sliceSfx = Content.Load<SoundEffect>("swipe");
            bloodSfx = Content.Load<SoundEffect>("blood");
            laserSfx = Content.Load<SoundEffect>("laserSfx");
            sawSfx = Content.Load<SoundEffect>("sawSfx");
            splatSfx = Content.Load<SoundEffect>("splat");
            fartSfx = Content.Load<SoundEffect>("fart");
            whirrSfx = Content.Load<SoundEffect>("whirr");
            tickSfx = Content.Load<SoundEffect>("tickSfx");
            fireRoar = Content.Load<SoundEffect>("fireRoar");
            wooshsfx = Content.Load<SoundEffect>("woosh");
            beamSfx = Content.Load<SoundEffect>("beamSfx");
            cellar1 = Content.Load<SoundEffect>("cellar1");
            cellar2 = Content.Load<SoundEffect>("cellar2");
            titleMusic = Content.Load<SoundEffect>("titleMusic");
            beepSfx = Content.Load<SoundEffect>("beep");
            cashSfx = Content.Load<SoundEffect>("cash");
            HL00Sfx = Content.Load<SoundEffect>("HL00");
            spikeSfx = Content.Load<SoundEffect>("spike");
            ghostguitarSfx = Content.Load<SoundEffect>("ghostguitar");
            whirrSfx = Content.Load<SoundEffect>("whirr");
            whirrSfx = Content.Load<SoundEffect>("whirr");
            whirrSfx = Content.Load<SoundEffect>("whirr");
            whirrSfx = Content.Load<SoundEffect>("whirr");
            whirrSfx = Content.Load<SoundEffect>("whirr");
            whirrSfx = Content.Load<SoundEffect>("whirr");
            whirrSfx = Content.Load<SoundEffect>("whirr");
            whirrSfx = Content.Load<SoundEffect>("whirr");


            // Each instance needs its SoundEffect loaded above.
            fireRoarSfxI = fireRoar.CreateInstance();
            cellar1SfxI = cellar1.CreateInstance();
            cellar2SfxI = cellar2.CreateInstance();
            titleMusicSfxI = titleMusic.CreateInstance();
            HL00SfxI = HL00Sfx.CreateInstance();

            // Must be set before the first Update, which writes currentMusicSfxI.Volume without a
            // null check.
            currentMusicSfxI = titleMusicSfxI;

            dynamiteRevolver = Content.Load<Texture2D>("dynamiteRevolver");
            quickActionRifle = Content.Load<Texture2D>("quickActionRifle");
            table = Content.Load<Texture2D>("table");
            spades = Content.Load<Texture2D>("spades");
            hearts = Content.Load<Texture2D>("hearts");
            clubs = Content.Load<Texture2D>("clubs");
            diamonds = Content.Load<Texture2D>("diamonds");
            cardSelectIcon = Content.Load<Texture2D>("cardSelectIcon");
            swatIdle = Content.Load<Texture2D>("swatIdle");
            swatMove = Content.Load<Texture2D>("swatMove");
            bullet2 = Content.Load<Texture2D>("bullet2");
            cardback = Content.Load<Texture2D>("cardBack");
            chestOpen = Content.Load<Texture2D>("chestOpen");
            chestClosed = Content.Load<Texture2D>("chestClosed");
            exclamation = Content.Load<Texture2D>("exclamation");
            lightMaskDirectional = Content.Load<Texture2D>("lightMaskDirectional");
            torchAnim = Content.Load<Texture2D>("torch");
            torchIcon = Content.Load<Texture2D>("torchIcon");
            gib1 = Content.Load<Texture2D>("gib1");
            gibA = Content.Load<Texture2D>("gibA");
            gibB = Content.Load<Texture2D>("gibB");
            gibC = Content.Load<Texture2D>("gibC");
            gibD = Content.Load<Texture2D>("gibD");
            gibE = Content.Load<Texture2D>("gibE");
            crazyDead = Content.Load<Texture2D>("crazyDead");
            lantern = Content.Load<Texture2D>("lantern");
            gib2 = Content.Load<Texture2D>("gib2");
            giverIdle = Content.Load<Texture2D>("giverIdle");
            giverMove = Content.Load<Texture2D>("giverMove");
            campfire = Content.Load<Texture2D>("campfire");
            laserRifle = Content.Load<Texture2D>("laserRifle");
            laser = Content.Load<Texture2D>("laser");
            // Several fields load assets under other names, such as "sawblade launcher" here,
            // "saw", "cardBack", "BonkeyWalk" and "pointMenuDown". When renaming content, search
            // by the asset string, not the field name.
            sawbladeLauncher = Content.Load<Texture2D>("sawblade launcher");
            sawblade = Content.Load<Texture2D>("saw");
            chaingun = Content.Load<Texture2D>("chaingun");
            cursorPointer = Content.Load<Texture2D>("cursorPointer");
            cursorHand = Content.Load<Texture2D>("cursorHand");
            rune = Content.Load<Texture2D>("rune");
            snatcherIdle = Content.Load<Texture2D>("snatcherIdle");
            snatcherMove = Content.Load<Texture2D>("snatcherMove");
            soulFlame = Content.Load<Texture2D>("soulFlame");
            itemBar = Content.Load<Texture2D>("itemBar");
            chestSpecialOpen = Content.Load<Texture2D>("chestSpecialOpen");
            chestSpecialClosed = Content.Load<Texture2D>("chestSpecialClosed");
            thompson = Content.Load<Texture2D>("thompson");
            handcannon = Content.Load<Texture2D>("handcannon");
            sword = Content.Load<Texture2D>("Sword");
            slash1 = Content.Load<Texture2D>("slash1");
            statBar = Content.Load<Texture2D>("statBar");
            slash1Left = Content.Load<Texture2D>("slash1Left");
            soulFlameICON = Content.Load<Texture2D>("soulFlameIcon");
            cloakingICON = Content.Load<Texture2D>("cloakingIcon");
            teleportICON = Content.Load<Texture2D>("teleportICON");
            timeSlowICON = Content.Load<Texture2D>("timeSlowICON");
            healIcon = Content.Load<Texture2D>("healIcon");
            timeRadial = Content.Load<Texture2D>("timeRadial");
            beamHead = Content.Load<Texture2D>("beamHead");
            beamCasterIdle = Content.Load<Texture2D>("beamCasterIdle");
            beamCasterMove = Content.Load<Texture2D>("beamCasterMove");
            scopeParticle = Content.Load<Texture2D>("scopeParticle");
            beamCasterDead = Content.Load<Texture2D>("beamCasterDead");
            soulExplodeICON = Content.Load<Texture2D>("soulExplodeICON");
            enemyPistol = Content.Load<Texture2D>("enemyPistol");
            soulLight = Content.Load<Texture2D>("soulLight");
            tripMineFront = Content.Load<Texture2D>("tripMineFront");
            secondChance = Content.Load<Texture2D>("secondChance");
            tacticool = Content.Load<Texture2D>("tacticool");
            skillAmmo = Content.Load<Texture2D>("skillAmmo");
            skillDamage = Content.Load<Texture2D>("skillDamage");
            skillMobility = Content.Load<Texture2D>("skillMobility");
            skillVitality = Content.Load<Texture2D>("skillVitality");
            skillVision = Content.Load<Texture2D>("skillVision");
            skillbar = Content.Load<Texture2D>("skillbar");
            minesWallSide1Dec = Content.Load<Texture2D>("minesWallSide1Dec");
            lanternDecor = Content.Load<Texture2D>("lanternDecor");
            beamCannon = Content.Load<Texture2D>("beamCannon");
            storeLight = Content.Load<Texture2D>("storeLight");

            reaperIdle = Content.Load<Texture2D>("reaperIdle");
            reaperMove = Content.Load<Texture2D>("reaperMove");

            cosmonautIdle = Content.Load<Texture2D>("cosmonautIdle");
            cosmonautMove = Content.Load<Texture2D>("cosmonautMove");

            inventorMove = Content.Load<Texture2D>("inventorMove");
            inventorIdle = Content.Load<Texture2D>("inventorIdle");
            inventorDead = Content.Load<Texture2D>("inventorDead");
            pointWindow = Content.Load<Texture2D>("pointWindow");
            menuDirt = Content.Load<Texture2D>("menuDirt");

            //promoted enemies
            heavyIdle = Content.Load<Texture2D>("heavyIdle");
            heavyMove = Content.Load<Texture2D>("heavyMove");
            heavyDead = Content.Load<Texture2D>("heavyDead");
            autocannonmkII = Content.Load<Texture2D>("autocannonMKII");
            sharpshooterIdle = Content.Load<Texture2D>("sharpshooterIdle");
            sharpshooterMove = Content.Load<Texture2D>("sharpshooterMove");
            sharpshooterDead = Content.Load<Texture2D>("sharpshooterDead");
            honkeyMove = Content.Load<Texture2D>("HonkeyMove");

            firepit = Content.Load<Texture2D>("firePit");
            HonkeyHurt = Content.Load<Texture2D>("HonkeyHurt");
            spinFlame = Content.Load<Texture2D>("spinFlame");
            HonkyDeath = Content.Load<Texture2D>("HonkyDeath");
            knife = Content.Load<Texture2D>("knife");
            sniper = Content.Load<Texture2D>("sniper");
            phaser = Content.Load<Texture2D>("phaser");

            //forstzz
            plantoidMove = Content.Load<Texture2D>("plantoidMove");
            plantoidIdle = Content.Load<Texture2D>("plantoidIdle");
            podIdle = Content.Load<Texture2D>("pod");
            plantoidDead = Content.Load<Texture2D>("plantoidDead");
            podOpen = Content.Load<Texture2D>("podOpen");
            thorn = Content.Load<Texture2D>("thorn");
            revolver = Content.Load<Texture2D>("revolver");
            dropMenu = Content.Load<Texture2D>("dropBanner");

            //Derp (item=p)
            unknownCharacter = Content.Load<Texture2D>("unknownCharacter");

            //wave four:
            bearIdle = Content.Load<Texture2D>("bearIdle");
            bearMove = Content.Load<Texture2D>("bearMove");

            diverIdle = Content.Load<Texture2D>("diverIdle");
            diverMove = Content.Load<Texture2D>("diverMove");

            ninjaIdle = Content.Load<Texture2D>("ninjaIdle");
            ninjaMove = Content.Load<Texture2D>("ninjaMove");

            katana = Content.Load<Texture2D>("katana");
            fireAnim = Content.Load<Texture2D>("fire");
            bubbles = Content.Load<Texture2D>("bubbles");
            poisonBlade = Content.Load<Texture2D>("poisonBlade");
            rocket = Content.Load<Texture2D>("rocket");
            rocketLauncher = Content.Load<Texture2D>("rocketLauncher");
            //wave five:

            machoIdle = Content.Load<Texture2D>("machoIdle");
            machoMove = Content.Load<Texture2D>("machoMove");

            zombieIdle = Content.Load<Texture2D>("zombieIdle");
            zombieMove = Content.Load<Texture2D>("zombieMove");

            rocketLauncher = Content.Load<Texture2D>("rocketLauncher");
            rocketLauncher = Content.Load<Texture2D>("rocketLauncher");
            rocketLauncher = Content.Load<Texture2D>("rocketLauncher");
            //WAVE SEVEN

            bonkeyIdle = Content.Load<Texture2D>("BonkeyIdle");

            bonkeyMove = Content.Load<Texture2D>("BonkeyWalk");

            bHurtIdle = Content.Load<Texture2D>("bHurtIdle");

            bHurtMove = Content.Load<Texture2D>("bHurtMove");

            bonkeyDead = Content.Load<Texture2D>("bonkeyDead");
            //wave 6:
            flameAnim = Content.Load<Texture2D>("flame");
            fireballMarker = Content.Load<Texture2D>("fireballMarker");
            trapCannon = Content.Load<Texture2D>("trapCannon");
            flamethrower = Content.Load<Texture2D>("flamethrower");

            //wave 7:
            wonkeyMove = Content.Load<Texture2D>("wonkeyMove");
            wonkeyIdle = Content.Load<Texture2D>("wonkeyIdle");
            wonkeyDead = Content.Load<Texture2D>("WonkeyDead");
            boomerang = Content.Load<Texture2D>("boomerang");
            shield = Content.Load<Texture2D>("shield");
            wineChestClosed = Content.Load<Texture2D>("wineChestClosed");
            wineChestOpen = Content.Load<Texture2D>("wineChestOpen");
            wineBottle = Content.Load<Texture2D>("wineBottle");

            //secret knight!
            firePitBlue = Content.Load<Texture2D>("firePitBlue");
            lanternDecorBlue = Content.Load<Texture2D>("lanternDecorBlue");
            lanternShopDisplay = Content.Load<Texture2D>("lanternShopDisplay");

            //forest killers

            nbl = Content.Load<Texture2D>("nbl");
            dirtSpike = Content.Load<Texture2D>("dirtSpike");
            spikeLow = Content.Load<Texture2D>("spikeLow");
            spikeHigh = Content.Load<Texture2D>("spikeHigh");
            //eff off
            pointWindowDown = Content.Load<Texture2D>("pointMenuDown");

            //wave two
            riflemanDead = Content.Load<Texture2D>("riflemanDead");
            derrenger = Content.Load<Texture2D>("derrenger");
            autoshotgun = Content.Load<Texture2D>("autoshotgun");
            riflemanIdle = Content.Load<Texture2D>("riflemanIdle");
            riflemanMove = Content.Load<Texture2D>("riflemanMove");
            ghostChildIdle = Content.Load<Texture2D>("ghostChildIdle");
            ghostChildMove = Content.Load<Texture2D>("ghostChildMove");
            mudManIdle = Content.Load<Texture2D>("mudManIdle");
            mudManMove = Content.Load<Texture2D>("mudManMove");
            mudManCast = Content.Load<Texture2D>("mudManCast");
            mudManDead = Content.Load<Texture2D>("mudManDead");
            slice = Content.Load<Texture2D>("slice");
            doubleShotgun = Content.Load<Texture2D>("doubleShotgun");
            bones = Content.Load<Texture2D>("bones");
            desertGrass = Content.Load<Texture2D>("desertGrass");
            ammoBox = Content.Load<Texture2D>("ammoBox");
            healthPack = Content.Load<Texture2D>("healthPack");


            //Third Wave
            crazyIdle = Content.Load<Texture2D>("crazyIdle");
            crazyMove = Content.Load<Texture2D>("crazyMove");
            electricityEffect = Content.Load<Texture2D>("electricity");
            exit = Content.Load<Texture2D>("exit");
            rangerDead = Content.Load<Texture2D>("rangerDead");
            rangerIdle = Content.Load<Texture2D>("rangerIdle");
            rangerMove = Content.Load<Texture2D>("rangerMove");
            //-------------

            hpAmmoIcons = Content.Load<Texture2D>("hpAmmoIcons");
            guiBox = Content.Load<Texture2D>("guiBox");
            xpBar = Content.Load<Texture2D>("xpBar");
            xpMeter = Content.Load<Texture2D>("xpMeter");
            dirt = Content.Load<Texture2D>("dirt");
            skullIcon = Content.Load<Texture2D>("skullIcon");
            minesWallSide1 = Content.Load<Texture2D>("minesWallSide1");
            minesWallTop1 = Content.Load<Texture2D>("minesWallTop1");

            streakerMove = Content.Load<Texture2D>("streakerMove");
            streakerIdle = Content.Load<Texture2D>("streakerIdle");
            streakerDead = Content.Load<Texture2D>("streakerDead");


            nugget = Content.Load<Texture2D>("nugget");
            blankTile = Content.Load<Texture2D>("blankTile");
            cannibalDead = Content.Load<Texture2D>("cannibalDead");
            banditDead = Content.Load<Texture2D>("banditDead");
            // ContentManager caches loaded assets by name, so this field and lightingEffect below
            // refer to the same Effect1 instance.
            effect = Content.Load<Effect>("Effect1");
            cannibalIdle = Content.Load<Texture2D>("cannibal1Idle");
            cannibalMove = Content.Load<Texture2D>("cannibal2Move");
            shotgun = Content.Load<Texture2D>("shotgun");
            rifle = Content.Load<Texture2D>("rifle");
            enemyProjectile = Content.Load<Texture2D>("eprojectile");
            outlawDead = Content.Load<Texture2D>("outlawDead");
            stick = Content.Load<Texture2D>("stick");
            cloud = Content.Load<Texture2D>("cloud");
            cryMove = Content.Load<Texture2D>("cryMove");
            cryIdle = Content.Load<Texture2D>("cryIdle");
            outlawIdle = Content.Load<Texture2D>("outlawIdle");
            outlawMove = Content.Load<Texture2D>("outlawMove");
            banditPlayerIdle = Content.Load<Texture2D>("idleTest");
            banditPlayerRun = Content.Load<Texture2D>("test1");
            explosion = Content.Load<Texture2D>("explosion");
            spark = Content.Load<Texture2D>("spark");
            dynamite = Content.Load<Texture2D>("dynamite");
            bullet = Content.Load<Texture2D>("bullet");
            pistol = Content.Load<Texture2D>("pistol");
            crosshair1 = Content.Load<Texture2D>("crosshair1");
            crosshair2 = Content.Load<Texture2D>("crosshair2");
            gunflash = Content.Load<Texture2D>("gunflash");
            autocannon = Content.Load<Texture2D>("autocannon");
            desertWallSide1 = Content.Load<Texture2D>("desertWallSide1");
            desertWallSide2 = Content.Load<Texture2D>("desertWallSide2");
            desertWallTop1 = Content.Load<Texture2D>("desertWallTop1");
            sand = Content.Load<Texture2D>("sand");
            bulletDestroy = Content.Load<Texture2D>("bulletDestroy");
            dustTrail = Content.Load<Texture2D>("dustTrail");
            shadow = Content.Load<Texture2D>("shadow");
            lightMask = Content.Load<Texture2D>("lightmask");
            bigFont = Content.Load<SpriteFont>("font1");
            smallFont = Content.Load<SpriteFont>("font2");
            dialogueFont = Content.Load<SpriteFont>("dialogueFont");
            lightingEffect = Content.Load<Effect>("Effect1");
            // The render targets are rebuilt from the presentation parameters, which reflect the
            // size applied in Initialize.
            var pp = GraphicsDevice.PresentationParameters;
            lightsTarget = new RenderTarget2D(GraphicsDevice, pp.BackBufferWidth, pp.BackBufferHeight);
            mainTarget = new RenderTarget2D(GraphicsDevice, pp.BackBufferWidth, pp.BackBufferHeight);

            // Both calls return null for an empty, missing or unreadable path, so
            // CustomCharacter's animations may end up null. The empty catch keeps any other
            // exception from aborting LoadContent.
            try
            {
                CustomCharacter.idleAnim = getTextureFromFileAt(Characters.customCharIdleFileLocation);
                CustomCharacter.moveAnim = getTextureFromFileAt(Characters.customCharMoveFileLocation);
            }
            catch
            {
            }

        }

        protected override void UnloadContent()
        {
            // Saves game data when MonoGame unloads content on shutdown.
            Data.saveGameData();
        }

        protected override void Update(GameTime gameTime)
        {
            // Order within a frame: quit request, frame-rate estimate, music volume, input
            // refresh, then the state's update, so the state always sees this frame's input. Exit
            // only asks the game to close, so the rest of this Update still runs.
            if (quitGame)
            {
                Exit();
            }
            frameRate = (int)(1 / gameTime.ElapsedGameTime.TotalSeconds);
            currentMusicSfxI.Volume = 0.2f; //temporarily set main music volume a bit lower
            renewInputStates(); //update mouse and keyboard
            gameState.update();

            try
            {
                // A frame with zero elapsed milliseconds would divide by zero; the empty catch
                // leaves timer unchanged for that frame.
                timer += (1000 / gameTime.ElapsedGameTime.Milliseconds);
            }
            catch { }


            // Toggles on the frame Enter goes down while LeftAlt is held, so holding both keys
            // does not toggle again.
            if (ks.IsKeyDown(Keys.LeftAlt) && ks.IsKeyDown(Keys.Enter) && oks.IsKeyUp(Keys.Enter))// enter full screen
            {
                fullscreen = !fullscreen;
                if (fullscreen)
                {
                    enterFullScreen();
                }
                else
                {
                    leaveFullScreen();
                }
            }


            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            // Without Info.dark, gameState draws straight to the back buffer. With it, three steps
            // run: lights go additively into lightsTarget, gameState.draw renders into mainTarget,
            // then mainTarget is drawn to the back buffer through lightingEffect with lightsTarget
            // as its lightMask input. secondaryDraw and the dialogue box come after and are not
            // lit.
            GraphicsDevice.Clear(Color.Black);


            if (gameState is MenuState && Info.dark)
            {
                GraphicsDevice.SetRenderTarget(lightsTarget);
                GraphicsDevice.Clear(Color.Black);
                // Draw lights
                spriteBatch.Begin(SpriteSortMode.Immediate,
                    BlendState.Additive,
                    null, null, null, null,
                    Camera2D.GetTransformation(Camera2D.cameraPos, Camera2D.cameraZoom, Camera2D.cameraRotation));
                // Each light is a square of light.size centered on its object: size 100 at (300,
                // 200) gives the rectangle (250, 150, 100, 100).
                for (int i = 0; i < menuState.menuGameObjects.Count; i++)
                {
                    if (menuState.menuGameObjects[i] is LightSource)
                    {
                        LightSource light = (LightSource)menuState.menuGameObjects[i];
                        spriteBatch.Draw(lightMask,
                            new Rectangle(
                                (int)(menuState.menuGameObjects[i].centerPos.X - light.size / 2),
                                (int)(menuState.menuGameObjects[i].centerPos.Y - light.size / 2),
                                light.size,
                                light.size),
                            Color.WhiteSmoke * light.lightAlpha);
                    }
                }
                spriteBatch.End();

                // Switching to mainTarget here makes gameState.draw render the scene off-screen
                // for the composite.
                GraphicsDevice.SetRenderTarget(mainTarget);
            }
            if (gameState is InternalGame && Info.dark)
            {
                GraphicsDevice.SetRenderTarget(lightsTarget);
                GraphicsDevice.Clear(Color.Black);
                // Draw lights
                spriteBatch.Begin(SpriteSortMode.Immediate,
                    BlendState.Additive,
                    null, null, null, null,
                    Camera2D.GetTransformation(Camera2D.cameraPos, Camera2D.cameraZoom, Camera2D.cameraRotation));
                // LightSource objects in the level supply most lights; the explosion, projectile,
                // particle, fire and player lights below come from their own lists.
                for (int i = 0; i < internalGame.currentLevel.gameObjects.Count; i++)
                {
                    if (internalGame.currentLevel.gameObjects[i] is LightSource)
                    {
                        LightSource light = (LightSource)internalGame.currentLevel.gameObjects[i];
                        // new light behavior:
                        spriteBatch.Draw(lightMask,
                            new Rectangle(
                                (int)(internalGame.currentLevel.gameObjects[i].centerPos.X - light.size / 2),
                                (int)(internalGame.currentLevel.gameObjects[i].centerPos.Y - light.size / 2),
                                light.size,
                                light.size),
                            light.color * light.lightAlpha);
                    }
                    if (internalGame.currentLevel.gameObjects[i] is Exit)
                    {
                        Exit exit = (Exit)internalGame.currentLevel.gameObjects[i];
                        // Exits get a fixed white light 150 units wide, whether or not any
                        // LightSource is nearby.
                        int size = 150;
                        spriteBatch.Draw(lightMask,
                            new Rectangle(
                                (int)(internalGame.currentLevel.gameObjects[i].centerPos.X - size / 2),
                                (int)(internalGame.currentLevel.gameObjects[i].centerPos.Y - size / 2),
                                size,
                                size),
                            Color.WhiteSmoke);
                    }

                }
                // Explosions light
                for (int i = 0; i < internalGame.currentLevel.explosions.Count; i++)
                {
                    // An explosion lights the area in orange at bulletLightSize for as long as it
                    // stays in the level's list, which ends when its animation finishes.
                    spriteBatch.Draw(lightMask,
                            new Rectangle(
                                (int)(internalGame.currentLevel.explosions[i].centerPos.X - Info.bulletLightSize / 2),
                                (int)(internalGame.currentLevel.explosions[i].centerPos.Y - Info.bulletLightSize / 2),
                                Info.bulletLightSize,
                                Info.bulletLightSize),
                            Color.DarkOrange * 0.8f);
                }
                // Bullets lights
                for (int i = 0; i < internalGame.currentLevel.projectiles.Count; i++)
                {
                    // Only projectiles flagged lighted glow, tinted by lightColor and faded by
                    // their alpha.
                    if (internalGame.currentLevel.projectiles[i].lighted)
                    {
                        spriteBatch.Draw(lightMask,
                            new Rectangle(
                                (int)(internalGame.currentLevel.projectiles[i].position.X - Info.bulletLightSize / 2),
                                (int)(internalGame.currentLevel.projectiles[i].position.Y - Info.bulletLightSize / 2),
                                Info.bulletLightSize,
                                Info.bulletLightSize),
                            internalGame.currentLevel.projectiles[i].lightColor * (internalGame.currentLevel.projectiles[i].alpha));
                    }

                }
                // Particles lights
                for (int i = 0; i < internalGame.currentLevel.animinis.Count; i++)
                {
                    // Particles flagged lighted use their own lightSize and lightColor at full
                    // strength.
                    if (internalGame.currentLevel.animinis[i].lighted)
                    {
                        spriteBatch.Draw(lightMask,
                            new Rectangle(
                                (int)(internalGame.currentLevel.animinis[i].position.X - internalGame.currentLevel.animinis[i].lightSize / 2),
                                (int)(internalGame.currentLevel.animinis[i].position.Y - internalGame.currentLevel.animinis[i].lightSize / 2),
                                (int)internalGame.currentLevel.animinis[i].lightSize,
                                (int)internalGame.currentLevel.animinis[i].lightSize),
                            internalGame.currentLevel.animinis[i].lightColor * 1f);
                    }

                }
                // FIRE LIGHT
                for (int i = 0; i < internalGame.currentLevel.actors.Count; i++)
                {
                    // Burning actors get a flickering orange light: the size swings by up to 10
                    // with sin(timer / 5), where timer / 5 is integer division. The corner is
                    // still placed from the unflickered size.
                    if (internalGame.currentLevel.actors[i].fireStack > 0)
                    {
                        spriteBatch.Draw(lightMask,
                            new Rectangle(
                                (int)(internalGame.currentLevel.actors[i].ActorCenter.X - Info.bulletLightSize / 2),
                                (int)(internalGame.currentLevel.actors[i].ActorCenter.Y - Info.bulletLightSize / 2),
                                Info.bulletLightSize + (int)(Math.Sin(timer / 5) * 10),
                                Info.bulletLightSize + (int)(Math.Sin(timer / 5) * 10)),
                                Color.DarkOrange * 0.8f);
                    }
                }
                // --- NEW PLAYER LIGHT ---
                #region
                try
                {
                    // The directional mask is rotated to aimAngle + π/2 about an origin of (500,
                    // 500) in source-texture pixels and placed at the player's center, so the beam
                    // points where the player aims.
                    spriteBatch.Draw(lightMaskDirectional,
                        new Rectangle(
                        (int)(internalGame.currentLevel.player.ActorCenter.X),
                        (int)(internalGame.currentLevel.player.ActorCenter.Y),
                        internalGame.player.playerLightSize, internalGame.player.playerLightSize),
                        null,
                        Info.playerLightColor * internalGame.player.lightAlpha,
                        internalGame.player.aimAngle + (float)Math.PI / 2,
                        new Vector2(500f),
                        SpriteEffects.None, 0);
                    // Soul flame or blue light adds a cyan copy of the round mask, using the same
                    // rotation and origin.
                    if (internalGame.player.soulFlame || internalGame.player.blueLight)
                    {
                        spriteBatch.Draw(lightMask,
                        new Rectangle(
                        (int)(internalGame.currentLevel.player.ActorCenter.X),
                        (int)(internalGame.currentLevel.player.ActorCenter.Y),
                        internalGame.player.playerLightSize, internalGame.player.playerLightSize),
                        null,
                        Color.Cyan * 0.65f,
                        internalGame.player.aimAngle + (float)Math.PI / 2,
                        new Vector2(500f),
                        SpriteEffects.None, 0);
                    }
                    if (internalGame.player.fireStack > 0)
                    {
                        spriteBatch.Draw(lightMask,
                            new Rectangle(
                                (int)(internalGame.player.ActorCenter.X - Info.bulletLightSize / 2),
                                (int)(internalGame.player.ActorCenter.Y - Info.bulletLightSize / 2),
                                Info.bulletLightSize + (int)(Math.Sin(timer / 5) * 10),
                                Info.bulletLightSize + (int)(Math.Sin(timer / 5) * 10)),
                            Color.DarkOrange * 0.8f);
                    }
                }
                catch { }
                #endregion
                // The try around the player lights swallows any exception so that this End is
                // still reached; a batch left open would make the next Begin throw.
                spriteBatch.End();
                GraphicsDevice.SetRenderTarget(mainTarget);
            }
            // Menu light pass that reads its objects through gameState cast to MenuState, clearing
            // lightsTarget again before drawing.
            if (gameState is MenuState && Info.dark)
            {
                MenuState state =(MenuState) gameState;
                GraphicsDevice.SetRenderTarget(lightsTarget);
                GraphicsDevice.Clear(Color.Black);
                // draw lights for main menu
                spriteBatch.Begin(SpriteSortMode.Immediate,
                    BlendState.Additive,
                    null, null, null, null,
                    Camera2D.GetTransformation(Camera2D.cameraPos, Camera2D.cameraZoom, Camera2D.cameraRotation));
                for (int i = 0; i < state.menuGameObjects.Count; i++)
                {
                    if (state.menuGameObjects[i] is LightSource)
                    {
                        LightSource light = (LightSource)state.menuGameObjects[i];
                        spriteBatch.Draw(lightMask,
                            new Rectangle(
                                (int)(state.menuGameObjects[i].centerPos.X - light.size / 2),
                                (int)(state.menuGameObjects[i].centerPos.Y - light.size / 2),
                                light.size,
                                light.size),
                            Color.WhiteSmoke * light.lightAlpha);
                    }
                }
                spriteBatch.End();
                GraphicsDevice.SetRenderTarget(mainTarget);
            }
            // Renders into mainTarget when a light pass ran, otherwise straight to the back
            // buffer.
            gameState.draw();
            if (Info.dark)
            {
                // Back to the back buffer. In Immediate mode the effect pass applied after Begin
                // stays in force for the mainTarget draw that follows.
                GraphicsDevice.SetRenderTarget(null);
                GraphicsDevice.Clear(Color.Black);
                // Draw main scene
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                lightingEffect.Parameters["lightMask"].SetValue(lightsTarget);
                lightingEffect.CurrentTechnique.Passes[0].Apply();
                spriteBatch.Draw(mainTarget, Vector2.Zero, Color.White);
                spriteBatch.End();
            }

            if (secondaryDrawOnly)
                GraphicsDevice.Clear(Color.Black);

            // Called after the lit composite, so what it draws is not darkened.
            gameState.secondaryDraw();

            // The dialogue box is drawn and then updated inside Draw, so it advances once per
            // drawn frame rather than once per Update.
            if (internalGame.activeDialogueBox != null)
            {
                internalGame.activeDialogueBox.draw();
            }
            if (internalGame.activeDialogueBox != null)
            {
                internalGame.activeDialogueBox.update();
            }
            base.Draw(gameTime);

            // Saves this frame's input as the previous state for the next frame's edge checks.
            oks = ks; oms = ms;
        }

        /// <summary>
        /// Screen center maps back to cameraPos: with zoom 3 and the camera at (100, 50), a mouse
        /// 30 pixels right of center lands at world (110, 50). GetTransformation reads the
        /// back-buffer size, so graphics must be set up first.
        /// </summary>
        public void renewInputStates()
        {
            ks = Keyboard.GetState();
            ms = Mouse.GetState();
            screenMousePos.X = ms.X;
            screenMousePos.Y = ms.Y;
            worldMousePos = Vector2.Transform(screenMousePos, Matrix.Invert(Camera2D.GetTransformation(Camera2D.cameraPos, Camera2D.cameraZoom, Camera2D.cameraRotation)));
        }

    }
}
