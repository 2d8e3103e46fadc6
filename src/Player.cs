/*
 * Runs the player-controlled actor each frame and draws it. update decays screen effects, handles
 * death and revival, and counts double-tap windows. It then steps the dash, cloak, item bar and
 * time-slow helpers, places the player once through the static placed flag, and runs base.update,
 * checkLevelUp and checkControls. checkControls reads Main.ks/Main.oks and the mouse to use items,
 * drop lights, swap weapons, set movement velocity and trigger dashes. move then applies that
 * velocity only onto Ground tiles. The double-tap counters must be advanced in update before
 * checkControls reads them, and a dash started there is applied by handleDashing on later frames.
 * Bear is a concrete player that sets its stats and draws its own sprites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo
{
    public abstract class Player : Actor
    {
        /// <summary>
        /// Being static, this is shared by every Player instance: update positions the player and
        /// spawns the starting objects only while it is false, then sets it true.
        /// </summary>
        static public bool placed = false;

        /// <summary>
        /// currentGold is zeroed on each level-up and goldUntilNextLevel is recomputed every frame
        /// in checkLevelUp. lifeGold is added to Info.totalMoney when the death overview opens.
        /// </summary>
        public int lifeGold = 0, currentGold = 0, goldUntilNextLevel = 0, skillPoints = 0, killCount = 0;
        public GameTime timeAlive;

        public Actor.ABILITY_TYPE ability = ABILITY_TYPE.dash;
        public bool advancedDash = false;
        /// <summary>
        /// Set to 1 while cryTimer is above 3 and pinned to 0.5 at exactly 1 health, otherwise it
        /// falls 0.01 per frame, so from 1 it reaches 0 after 100 frames.
        /// </summary>
        public float bloodScreenFloat = 0;
        /// <summary>
        /// deathTimer counts frames spent at health 0 or below. Past 100 it either spends a Second
        /// Chance or ends the run.
        /// </summary>
        public int additionalGibs = 0, deathTimer = 0;

        /// <summary>
        /// Fraction of velocity that move discards, kept in 0..1 and decaying 0.01 per frame. At
        /// 0.25 the player covers 75% of its velocity.
        /// </summary>
        public float speedHinderance = 0;
        public int additionalDamage = 0;

        public int playerLightSize = 275;
        public float lightAlpha = 0.8f;
        public LightSource.LightSourceType currentLightSourceType = LightSource.LightSourceType.lantern;

        /// <summary>
        /// Spent one per Space press in checkControls; update caps it at 10.
        /// </summary>
        public int lightsLeft = 4;
        /// <summary>
        /// While cloaked, cloakTimer counts up one per frame. handleCloak ends the cloak once it
        /// exceeds cloakLength, so a negative start such as -10000 keeps the cloak on far longer.
        /// </summary>
        public int cloakTimer = 0, cloakLength = 400;
        public bool cloaked = false;
        public int score = 0;
        public List<string> items = new List<string>();
        public List<string> skills = new List<string>();
        public int itemIndex = 0;
        /// <summary>
        /// Slides 0.5 per frame toward Main.itemBar.Height while itemBarTimer is positive, then
        /// back toward 0.
        /// </summary>
        public float itemBarXOffset = 0;
        public int itemBarTimer = 0;
        /// <summary>
        /// Frames of slowed time left. "Time Warp" sets 240, and handleTimeSlow lowers it every
        /// frame, below zero as well.
        /// </summary>
        public int timeSlowTimer = 0;
        public bool soulFlame = false;
        public int soulFlameFrame = 0;
        /// <summary>
        /// After a dash, canDash stays false while dashTimer climbs by 1 per frame, or by 3 with
        /// advancedDash. It resets past 100, giving 101 frames of cooldown, or 34 with
        /// advancedDash.
        /// </summary>
        public bool dashing = false;
        public int dashTimer = 0;
        public bool canDash = true;
        public bool blueLight = false;
        /// <summary>
        /// handleDashing multiplies dashVector by this every frame, so the dash push decays
        /// geometrically. dashDistance bounds dashingTimer, which limits how many frames the push
        /// is added.
        /// </summary>
        public float dashSpeed = 0.85f;
        public int dashDistance = 12;
        public int teleportsLeft = 4;
        public int rankLevel = 1;
        /// <summary>
        /// Length in frames of the per-direction double-tap window tracked by the doubleX counters.
        /// </summary>
        public int doubleTapTolerance = 5;

        public AutoCannon autoCannon;
        public Pistol pistol;
        public Derringer derringer;
        public DynamiteRevolver dynamiteRevolver;
        public Shotgun shotgun;
        public DoubleShotgun doubleShotgun;
        public Rifle rifle;
        public QuickActionRifle QARifle;
        public Dynamite dynamite;

        /// <summary>
        /// A counter starts on the frame its key is released, and only if all four counters were
        /// zero at the start of that frame. With tolerance 5, the counter reads 1 to 5 on the
        /// release frame and the next four, then resets at 6. A second press in those four frames
        /// dashes.
        /// </summary>
        public int doubleD = 0, doubleS = 0, doubleA = 0, doubleW = 0;
        public bool doubleDInc = false, doubleSInc = false, doubleAInc = false, doubleWInc = false;
        public int incDoubleTap = 0;

        public Vector2 dashVector = Vector2.Zero;

        /// <summary>
        /// 0 means no dash in progress; dash sets it to 1 and handleDashing advances it.
        /// </summary>
        public int dashingTimer = 0;

        /// <summary>
        /// Copy of the ammo pool that matches the weapon type; machinegun and pistol weapons both
        /// read AMMO_pistol.
        /// </summary>
        public int currentAmmoCount = 0;

        /// <summary>
        /// The `this is` checks test the runtime type, so they already see the subclass while this
        /// base constructor runs. The pistol field and weapons[0] get separate Pistol objects, and
        /// update soon replaces currentWeapon with weapons[weaponIndex].
        /// </summary>
        public Player()
        {
            this.pistol = new Pistol(this);
            this.projectileSpeed = 7f;
            this.inaccuracy = 0.15f;
            this.hitCircleRadius = 10;

            this.currentWeapon = pistol;
            this.movementSpeed = 1.3f;

            if (this is Diver)
                this.movementSpeed = 1.2f;

            if (this is Streaker)
                this.movementSpeed = 1.45f;

            this.weapons[0] = new Pistol(this);
            this.weapons[1] = new Knife(this);

            if (this is Cosmonaut)
                this.weapons[0] = new Phaser(this);
        }

        /// <summary>
        /// Order matters here. Timers and double-tap counters advance first, then the dash, cloak,
        /// item bar and time-slow helpers run. The one-time placement comes after base.update, and
        /// controls are read last, so checkControls sees this frame's double-tap state and the new
        /// position.
        /// </summary>
        public override void update(Level currLevel)
        {
            // The three steps run in order, so at 1 health the value is reset to 0.5 every frame,
            // even after a cry set it to 1.
            if (bloodScreenFloat > 0)
                bloodScreenFloat -= 0.01f;

            if (cryTimer > 3)
                bloodScreenFloat = 1f;

            if (this.health == 1)
                bloodScreenFloat = 0.5f;

            if (health <= 0)
                deathTimer++;

            // Unlike Escape in checkMetaControls, this check has no edge test and fires on every
            // frame U is held.
            if (Main.ks.IsKeyDown(Keys.U))
                Main.gameState = new Pause();

            // A "Second Chance" restores one health, consumes the item and resets deathTimer. It
            // also cloaks from cloakTimer 50, so the cloak lasts about 350 frames unless a left
            // click ends it. Without the item, lifeGold is banked and the death overview replaces
            // the game state.
            if(deathTimer > 100)
            {
                if (items.Contains("Second Chance"))
                {
                    health += 1;
                    currentLevel.animinis.Add(new ElectricityEffect(position, Color.LightGreen));
                    currentLevel.animinis.Add(new Riser(position, "Second Chance!", 0.9f, Color.GreenYellow));
                    items.Remove("Second Chance");
                    lightAlpha = 1f;
                    cloakTimer = 50;
                    cloaked = true;
                    deathTimer = 0;
                    itemIndex = 0;

                    Sound.playSound(Main.reloadSfx, 0f);
                }
                else
                {
                    Info.totalMoney += lifeGold;
                    Main.gameState = new DeathOverviewScene(this, false);
                }
            }

            try
            {
                // Before Info.globalAIBegin frames have passed outside the tutorial, the player is
                // held cloaked. A ShadowPerson starts its normal 400-frame cloak count, and any
                // other player is held far below cloakLength. A left click jumps liveTimer to the
                // start, and handleCloak also ends the cloak on that click.
                if (liveTimer < Info.globalAIBegin && !(currentLevel is TutorialLevel))
                {
                    if (this is ShadowPerson)
                    {
                        cloaked = true;
                        cloakTimer = 0;
                    }
                    else
                    {
                        cloaked = true;
                        cloakTimer = -10000;
                    }

                    if (Main.ms.LeftButton.Equals(ButtonState.Pressed))
                        liveTimer = Info.globalAIBegin;
                }

                // Jumping to cloakLength + 100 makes handleCloak's test cloakTimer > cloakLength
                // true on this same frame, dropping the cloak.
                if (cloakTimer < cloakLength && Main.ks.IsKeyDown(Keys.E))
                    cloakTimer = cloakLength + 100;
            }
            catch (Exception e) { }

            // Summed before any counter changes this frame, so keys released together can all open
            // a window, but none opens while another is still counting.
            int doubleTapSum = doubleD + doubleA + doubleS + doubleW;
            // With advancedDash and a melee weapon, the cloak is refreshed while dashVector is
            // above 0.1. A unit dash decays below that after about 15 multiplications by 0.85, and
            // the cloak then expires about ten frames later when cloakTimer passes 400.
            if (this.advancedDash && dashVector.Length() > 0.1f && weapons[weaponIndex] is Melee)
            {
                cloakTimer = 390;
                cloaked = true;
            }
            if(!canDash)
            {
                dashTimer++;
                if (advancedDash)
                    dashTimer += 2;
            }
                
            if (dashTimer > 100)
            {
                canDash = true;
                dashTimer = 0;
            }
            
            // Main.oks holds the previous frame's keyboard, so this detects D being released on
            // this frame.
            if (Main.ks.IsKeyUp(Keys.D) && Main.oks.IsKeyDown(Keys.D) && doubleTapSum == 0)
                doubleDInc = true;

            if (doubleDInc)
                doubleD++;

            if (doubleD > doubleTapTolerance)
            {
                doubleD = 0;
                doubleDInc = false;
            }

            if (Main.ks.IsKeyUp(Keys.A) && Main.oks.IsKeyDown(Keys.A) && doubleTapSum == 0)
                doubleAInc = true;

            if (doubleAInc)
                doubleA++;

            if (doubleA > doubleTapTolerance)
            {
                doubleA = 0;
                doubleAInc = false;
            }

            if (Main.ks.IsKeyUp(Keys.S) && Main.oks.IsKeyDown(Keys.S) && doubleTapSum == 0)
                doubleSInc = true;

            if (doubleSInc)
                doubleS++;

            if (doubleS > doubleTapTolerance)
            {
                doubleS = 0;
                doubleSInc = false;
            }

            if (Main.ks.IsKeyUp(Keys.W) && Main.oks.IsKeyDown(Keys.W) && doubleTapSum == 0)
                doubleWInc = true;

            if (doubleWInc)
                doubleW++;

            if (doubleW > doubleTapTolerance)
            {
                doubleW = 0;
                doubleWInc = false;
            }

            handleDashing();
            handleCloak();
            handleItemBar();
            handleTimeSlow();

            // These checks read currentWeapon as left from the previous frame, since it is
            // reassigned from weapons[weaponIndex] just after them.
            if (this.currentWeapon.weaponType == Weapon.WeaponType.explosive)
                currentAmmoCount = this.AMMO_explosive;

            if (this.currentWeapon.weaponType == Weapon.WeaponType.machinegun)
                currentAmmoCount = this.AMMO_pistol;

            if (this.currentWeapon.weaponType == Weapon.WeaponType.pistol)
                currentAmmoCount = this.AMMO_pistol;

            if (this.currentWeapon.weaponType == Weapon.WeaponType.rifle)
                currentAmmoCount = this.AMMO_rifle;

            if (this.currentWeapon.weaponType == Weapon.WeaponType.shotgun)
                currentAmmoCount = this.AMMO_shells;

            this.currentWeapon = weapons[weaponIndex];
            base.update(currLevel);

            // Tutorial and boss levels use fixed tile (25,25) plus a pixel offset. A boss level
            // also gets four ammo boxes, eight when worldIndex is -2, and a dropped Pistol if a
            // melee weapon is held. Other levels use an open location, except WineRoom, which pins
            // tile (26,33). The torch is placed after that override.
            if (!placed)
            {
                if (Main.internalGame.currentLevel is TutorialLevel)
                {
                    position = new Vector2(25 * Info.tileSize, 25 * Info.tileSize) + new Vector2(25, 0);
                    Main.internalGame.currentLevel.gameObjects.Add(new LightSource(this.position - new Vector2(10, 0), LightSource.LightSourceType.campfire));
                }
                else if (Main.internalGame.currentLevel is BossLevel)
                {
                    position = new Vector2(25 * Info.tileSize, 25 * Info.tileSize) + new Vector2(25, 100);
                    Main.internalGame.currentLevel.gameObjects.Add(new AmmoBox(Main.internalGame.player.position + new Vector2(30, 0)));
                    Main.internalGame.currentLevel.gameObjects.Add(new AmmoBox(Main.internalGame.player.position + new Vector2(-30, 0)));
                    Main.internalGame.currentLevel.gameObjects.Add(new AmmoBox(Main.internalGame.player.position));
                    Main.internalGame.currentLevel.gameObjects.Add(new AmmoBox(Main.internalGame.player.position));

                    if (Main.internalGame.worldIndex == -2)
                    {
                        Main.internalGame.currentLevel.gameObjects.Add(new AmmoBox(Main.internalGame.player.position + new Vector2(30, 0)));
                        Main.internalGame.currentLevel.gameObjects.Add(new AmmoBox(Main.internalGame.player.position + new Vector2(-30, 0)));
                        Main.internalGame.currentLevel.gameObjects.Add(new AmmoBox(Main.internalGame.player.position));
                        Main.internalGame.currentLevel.gameObjects.Add(new AmmoBox(Main.internalGame.player.position));
                    }

                    if(Main.internalGame.player.weapons[Main.internalGame.player.weaponIndex] is Melee)
                        Main.internalGame.currentLevel.gameObjects.Add(new IdleWeapon(new Pistol(null), Main.internalGame.player.position));
                }
                else
                {
                    this.position = this.currentLevel.getOpenLocation();

                    if (currentLevel is WineRoom)
                        Main.internalGame.player.position = new Vector2(26 * Info.tileSize, 33 * Info.tileSize);

                    Main.internalGame.currentLevel.gameObjects.Add(new LightSource(this.position, LightSource.LightSourceType.torch));
                } 

                placed = true;
            }

            // Shrinks by 40% per frame, e.g. 1, 0.6, 0.36.
            if (Info.guiHealthWhiteFade > 0)
                Info.guiHealthWhiteFade *= 0.6f;

            // Reset every frame; checkControls sets "move" while a direction key is held, and move
            // may set it back to idle on a wall.
            this.animationState = "idle";

            this.checkLevelUp();

            if (this.alive)
                this.checkControls();

            this.checkMetaControls();

            // All anchor points come from the bandit idle texture: one frame is its width divided
            // by idleFrames, and the centre sits 3 pixels below the middle. The same box is used
            // for every subclass.
            this.ActorCenter = new Vector2(Main.banditPlayerIdle.Width / idleFrames / 2, Main.banditPlayerIdle.Height / 2 + 3) + this.position;
            this.ActorBottomLeft = new Vector2(0, Main.banditPlayerIdle.Height) + this.position;
            this.ActorBottomRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, Main.banditPlayerIdle.Height) + this.position;
            this.ActorTopLeft = new Vector2(0, 0) + this.position;
            this.ActorTopRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, 0) + this.position;
            this.ActorCenterBottom = new Vector2(Main.banditPlayerIdle.Width / idleFrames / 2, Main.banditPlayerIdle.Height) + this.position;

            // The weapon gets last frame's aimAngle. The angle is then recomputed from the mouse,
            // converted to world space by the inverse camera transform.
            currentWeapon.update(this.ActorCenter, aimAngle, projectileSpeed);
            this.aimAngle = Info.angleBetween(ActorCenter, Vector2.Transform(Main.screenMousePos, Matrix.Invert(Camera2D.GetTransformation(Camera2D.cameraPos, Camera2D.cameraZoom, Camera2D.cameraRotation))));

            // While alive is false, the light fades 0.035 per frame. If the level then has no
            // enemies alive, the player revives with one extra health and the luckyShotRevival
            // flag.
            if (!this.alive)
            {
                lightAlpha -= 0.035f;

                if (Main.internalGame.currentLevel.enemiesAlive == 0)
                {
                    Main.internalGame.player.health += 1;
                    this.alive = true;
                    Main.internalGame.currentLevel.animinis.Add(new Riser(this.position, "Lucky Shot Revival!", 1f, Color.White));
                    Main.internalGame.currentLevel.pointHolder.luckyShotRevival = true;
                    lightAlpha = 1f;
                }
            }

            if (lightsLeft > 10)
                lightsLeft = 10;

            // cos(Main.timer) * 3 truncates to an integer in -3..3 and is added to the light size
            // each frame.
            playerLightSize += (int)(Math.Cos(Main.timer) * 3);
        }

        /// <summary>
        /// base.draw runs first, so the poison tint set here affects whatever is drawn from color
        /// afterwards, including a subclass's sprite on the next frame. The cry sprites draw at
        /// layer minus 0.01 over the normal sprite.
        /// </summary>
        public override void draw()
        {
            base.draw();

            if(this.poisonStack > 0)
            {
                color = Color.Lerp(Color.LightGreen, Color.White, 0.4f);
            }

            try
            {
                if (this.alive)
                {
                    if (this.cryTimer > 0)
                    {
                        switch (animationState)
                        {
                            case "idle":
                                Animation.drawAnimatedSprite(Main.cryIdle, this.idleFrames, this.animationSpeed / idleFrames, this.position, facing, Color.White, 1, ref this.currentFrame, 0.0f, this.layer - 0.01f);
                                break;

                            case "move":
                                Animation.drawAnimatedSprite(Main.cryMove, this.moveFrames, this.animationSpeed / moveFrames, this.position, facing, Color.White, 1, ref this.currentFrame, 0.0f, this.layer - 0.01f);
                                break;
                        }
                    }

                    this.currentWeapon.draw();
                }
            }
            catch(Exception e)
            {

            }

            // The flame bobs 4 pixels horizontally with sin(timer/5) and 3 pixels vertically with
            // cos(timer/10).
            if (this.soulFlame)
                Animation.drawAnimatedSprite(Main.soulFlame, 4, 6, position + new Vector2((float)Math.Sin(Main.timer / 5d) * 4, (float)Math.Cos(Main.timer / 10d) * 3), 1, Color.White * alpha, 0.8f, ref soulFlameFrame);
        }
        /// <summary>
        /// Adds a cloud and a rising skull at the actor centre before the base death handling runs.
        /// </summary>
        public override void onActorDeath()
        {
            Main.internalGame.currentLevel.animinis.Add(new Cloud(this.ActorCenter));
            Main.internalGame.currentLevel.animinis.Add(new Riser(this.ActorCenter, Main.skullIcon, 0.6f));

            base.onActorDeath();
        }

        /// <summary>
        /// Edge-triggered on Escape, and called from update even when the player is dead.
        /// </summary>
        public void checkMetaControls()
        {
            if (Main.ks.IsKeyDown(Keys.Escape) && Main.oks.IsKeyUp(Keys.Escape))
                Main.gameState = new Pause();
        }

        /// <summary>
        /// Called from update only while alive. It reads items, lights, weapon swap and movement
        /// keys, then calls move and fires on left mouse.
        /// </summary>
        public void checkControls()
        {
            //ad hoc for item bar
            if (Main.ks.IsKeyDown(Keys.RightShift) && Main.oks.IsKeyUp(Keys.RightShift))
            {
                // The consumer flag is set whenever any item is held, even if the use below does
                // nothing.
                if(items.Count > 0)
                    Main.internalGame.currentLevel.pointHolder.consumer = true;

                try
                {
                    // If itemIndex is past the end of items, indexing throws and the catch absorbs
                    // it, so the key does nothing. Luz is removed only when placeLuz finds ground,
                    // and Teleport stays until teleportsLeft reaches 0. A second Soul Flame is
                    // ignored while one is active.
                    switch (items[itemIndex])
                    {
                        case "":
                            break;

                        case "Luz":
                            placeLuz();
                            break;

                        case "Cloak":
                            items.Remove("Cloak");
                            cloakTimer = 0;
                            cloaked = true;
                            currentLevel.animinis.Add(new Riser(position, "Cloaked!", 0.9f, Color.White));
                            currentLevel.animinis.Add(new Cloud(position + new Vector2(10, 4)));
                            itemIndex = 0;
                            break;

                        case "Soul Flame":
                            if (soulFlame)
                                break;

                            items.Remove("Soul Flame");
                            soulFlame = true;
                            itemIndex = 0;
                            break;

                        case "Teleport":
                            teleportToMouse();
                            break;

                        case "Time Warp":
                            timeSlowTimer = 240;
                            Sound.playSound(Main.wooshsfx, -0.8f, 20, 0.9f);
                            items.Remove("Time Warp");
                            itemIndex = 0;
                            currentLevel.animinis.Add(new Riser(position, "Time Warp!", 0.9f, Color.White));
                            break;

                        case "Soul Release":
                            soulExplode();
                            currentLevel.animinis.Add(new Riser(position, "Soul Release!", 0.9f, Color.White));
                            items.Remove("Soul Release");
                            itemIndex = 0;
                            break;
                    }
                }
                catch(Exception e)
                {

                }
            }

            // Teleport uses are counted in teleportsLeft, and the item goes once they run out.
            if (teleportsLeft == 0 && items.Contains("Teleport"))
            {
                items.Remove("Teleport");
                itemIndex = 0;
            }

            // With "TEH", each enemy within 10 pixels of the actor centre loses one health on
            // every 60th frame and gets cryTimer 10.
            if (skills.Contains("TEH"))
            {
                for (int i = 0; i < Main.internalGame.currentLevel.actors.Count; i++)
                {
                    if (Main.internalGame.currentLevel.actors[i] is Enemy)
                        if (Main.timer % 60 == 0 && Vector2.Distance(this.ActorCenter, Main.internalGame.currentLevel.actors[i].ActorCenter) < 10)
                        {
                            Main.internalGame.currentLevel.actors[i].health -= 1;
                            Main.internalGame.currentLevel.actors[i].cryTimer = 10;
                        }
                }
            }

            // The kill-all key is for development: it works only while a debugger is attached.
            if (System.Diagnostics.Debugger.IsAttached && Main.ks.IsKeyDown(Keys.K))
                for (int i = 0; i < Main.internalGame.currentLevel.actors.Count; i++)
                    Main.internalGame.currentLevel.actors[i].health = 0;

            // Only exactly 0 health sets the cry timer here.
            if (this.health == 0)
            {
                cryTimer = 10;
            }

            // Space drops a light at the centre, cast to type 1 if Info.ownsLantern, else 0, and
            // updates the level's score flags. Any unactivated Rune within 15 pixels of the bottom
            // centre is activated, and the light turns cyan with an invisible sprite.
            if (Main.ks.IsKeyDown(Keys.Space) && Main.oks.IsKeyUp(Keys.Space) && lightsLeft > 0)
            {
                Main.internalGame.currentLevel.pointHolder.illuminator++;
                Main.internalGame.currentLevel.pointHolder.hoarder = false;
                currentLevel.noLightsUsed = false;

                lightsLeft--;

                if (lightsLeft == 0)
                    Main.internalGame.currentLevel.pointHolder.resourceful = true;

                LightSource lightSource = new LightSource(this.ActorCenter - new Vector2(2, 0), (LightSource.LightSourceType)((Info.ownsLantern) ? 1 : 0));
                Sound.playSound(Main.wallImpactSfx, 0f);
                Sound.playSound(Main.fireLitSfx, 0f);

                for (int i = 0; i < Main.internalGame.currentLevel.gameObjects.Count; i++)
                {
                    GameObject g = Main.internalGame.currentLevel.gameObjects[i];

                    if (g is Rune && !((Rune)g).activated)
                        if (Vector2.Distance(g.centerPos, this.ActorCenterBottom) < 15)
                        {
                            Main.internalGame.currentLevel.gameObjects[i].activate();
                            lightSource.color = new Color(100, 255, 255, 255);
                            lightSource.spriteAlpha = 0f;
                        }
                }

                currentLevel.gameObjects.Add(lightSource);
            }

            // A right-click edge toggles weaponIndex between 0 and 1, and only when a second
            // weapon exists.
            if (Main.ms.RightButton.Equals(ButtonState.Pressed) && Main.oms.RightButton.Equals(ButtonState.Released))
                if(weapons[1] != null)
                {
                    if (this.weaponIndex == 0)
                        this.weaponIndex = 1;
                    else
                        this.weaponIndex = 0;
                }

            // Each held direction adds movementSpeed / 5 per frame, e.g. 0.26 at the default 1.3.
            // If that direction's double-tap window is open, dash records the direction and the
            // other axis's velocity is zeroed. The window is consumed and canDash starts the
            // cooldown. The push itself comes from handleDashing on later frames.
            if (Main.ks.IsKeyDown(Keys.A))
            {
                this.velocity.X -= this.movementSpeed / 5;
                this.animationState = "move";

                if (Main.timer % 10 == 0)
                    this.currentLevel.animinis.Add(new DustTrail(this.ActorCenterBottom));

                if(doubleAInc && canDash)
                {
                    this.dash(new Vector2(-1, 0));
                    velocity.Y = 0;
                    doubleAInc = false;
                    doubleA = 0;
                    canDash = false;
                }
            }

            if (Main.ks.IsKeyDown(Keys.D))
            {
                this.velocity.X += this.movementSpeed / 5;
                this.animationState = "move";

                if (Main.timer % 10 == 0)
                    this.currentLevel.animinis.Add(new DustTrail(this.ActorCenterBottom));

                if (doubleDInc && canDash)
                {
                    this.dash(new Vector2(1, 0));
                    velocity.Y = 0;
                    doubleDInc = false;
                    doubleD = 0;
                    canDash = false;
                }
            }

            if (Main.ks.IsKeyDown(Keys.S))
            {
                this.velocity.Y += this.movementSpeed / 5;
                this.animationState = "move";

                if (Main.timer % 10 == 0)
                    this.currentLevel.animinis.Add(new DustTrail(this.ActorCenterBottom));

                if (doubleSInc && canDash)
                {
                    this.dash(new Vector2(0, 1));
                    velocity.X = 0;
                    doubleSInc = false;
                    doubleS = 0;
                    canDash = false;
                }
            }

            if (Main.ks.IsKeyDown(Keys.W))
            {
                this.velocity.Y -= this.movementSpeed / 5;
                this.animationState = "move";

                if (Main.timer % 10 == 0)
                    this.currentLevel.animinis.Add(new DustTrail(this.ActorCenterBottom));

                if (doubleWInc && canDash)
                {
                    this.dash(new Vector2(0, -1));
                    velocity.X = 0;
                    doubleWInc = false;
                    doubleW = 0;
                    canDash = false;
                }
            }

            // A scrape sound plays on every tenth liveTimer frame while either velocity component
            // is outside ±0.8.
            if (!Info.between(velocity.X, -0.8f, 0.8f) || !Info.between(velocity.Y, -0.8f, 0.8f))
                if(liveTimer % 10 == 0)
                    Sound.playSound(Main.wallImpactSfx, -0.5f, 10, 0.025f);

            move();

            this.facing = -1;
            // Faces right only when the mouse, in world space, is right of the actor centre;
            // otherwise it stays -1.
            if (Vector2.Transform(Main.screenMousePos, Matrix.Invert(Camera2D.GetTransformation(Camera2D.cameraPos, Camera2D.cameraZoom, Camera2D.cameraRotation))).X > ActorCenter.X)
                this.facing = 1;

            // Fires every frame the button is held; the weapon's fire decides what actually
            // happens.
            if (Main.ms.LeftButton.Equals(ButtonState.Pressed))
                this.currentWeapon.fire(inaccuracy);

            if (Main.timer % 25 == 0)
                this.currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
        }

        /// <summary>
        /// Each axis is tested on its own at the bottom-centre point shifted by that axis's
        /// velocity. On Ground the position moves by velocity times (1 - speedHinderance).
        /// Otherwise that velocity component is reversed and the position stays put. The animation
        /// goes idle unless the other axis's keys are held.
        /// </summary>
        public void move()
        {
            if (speedHinderance > 0)
                speedHinderance -= 0.01f;

            Info.clamp(ref speedHinderance, 0, 1f);

            if (currentLevel.getTileAt(ActorCenterBottom.X + velocity.X, ActorCenterBottom.Y) is Ground)
                position.X += velocity.X * (1f - speedHinderance);
            else
            {
                velocity.X = velocity.X * -1f;

                if (Main.ks.IsKeyUp(Keys.W) && Main.ks.IsKeyUp(Keys.S))
                    animationState = "idle";
            }

            if (currentLevel.getTileAt(ActorCenterBottom.X, ActorCenterBottom.Y + velocity.Y) is Ground)
                position.Y += velocity.Y * (1f - speedHinderance);
            else
            {
                velocity.Y = velocity.Y * -1f;

                if (Main.ks.IsKeyUp(Keys.A) && Main.ks.IsKeyUp(Keys.D))
                    animationState = "idle";
            }
        }
        
        /// <summary>
        /// The mouse is converted to world space, and only a Ground target succeeds. The position
        /// snaps to that tile's top-left corner, raised 5 pixels, e.g. x 37 becomes 32 with
        /// 16-pixel tiles. teleportsLeft drops only on success.
        /// </summary>
        public void teleportToMouse()
        {
            Vector2 loc = Vector2.Transform(Main.screenMousePos, Matrix.Invert(Camera2D.GetTransformation(Camera2D.cameraPos, Camera2D.cameraZoom, Camera2D.cameraRotation)));

            if (currentLevel.getTileAt(loc.X, loc.Y) is Ground)
            {
                Main.internalGame.currentLevel.animinis.Add(new ElectricityEffect(position + new Vector2(10, 0), Color.White * 0.35f));
                position = new Vector2((int)(loc.X / Info.tileSize)  * Info.tileSize, (int)(loc.Y / Info.tileSize)  * Info.tileSize - 5);
                Main.internalGame.currentLevel.animinis.Add(new ElectricityEffect(position + new Vector2(10, 0), Color.White * 0.35f));

                this.cryTimer = 2;
                teleportsLeft--;
            }
        }

        /// <summary>
        /// The threshold is 50 + levelIndex * worldIndex * 2. Level 3 of world 2 gives 62, and a
        /// worldIndex of -2 lowers it, e.g. level 5 gives 30. Gold above the threshold is
        /// discarded, since currentGold resets to 0.
        /// </summary>
        public void checkLevelUp()
        {
            goldUntilNextLevel = 50 + Main.internalGame.levelIndex * Main.internalGame.worldIndex * 2;

            if(currentGold >= goldUntilNextLevel)
            {
                currentGold = 0;
                rankLevel++;
                skillPoints++;

                currentLevel.pointHolder.levelUp = true;

                currentLevel.animinis.Add(new Riser(ActorCenter, "Skill Point Unlocked!", 1.5f, Color.White));
            }
        }

        /// <summary>
        /// Moving dashingTimer from 0 to 1 starts handleDashing's push on the next frame.
        /// </summary>
        public void dash(Vector2 direction)
        {
            this.dashVector = direction;
            this.dashingTimer++;

            Main.internalGame.currentLevel.pointHolder.lightFooted++;
            Sound.playSound(Main.wooshsfx, 0f, 20, 0.5f);
        }

        /// <summary>
        /// Uses Main.worldMousePos directly, and removes the item from Main.internalGame.player's
        /// list only when the tile is Ground.
        /// </summary>
        public void placeLuz()
        {
            if (currentLevel.getTileAt(Main.worldMousePos.X, Main.worldMousePos.Y) is Ground)
            {
                Main.internalGame.currentLevel.gameObjects.Add(new LightSource(Main.worldMousePos, LightSource.LightSourceType.luz));
                Main.internalGame.player.items.Remove("Luz");
                Sound.playSound(Main.fireLitSfx, 0f);
            }
        }

        /// <summary>
        /// After dash sets dashingTimer to 1, the next frame sees 2, and the push runs while it
        /// stays below dashDistance, i.e. at values 2 to 11. A unit dash adds 0.85 + 0.85² + … +
        /// 0.85¹⁰, about 4.55, to velocity. At 12 the timer returns to 0.
        /// </summary>
        public void handleDashing()
        {
            this.dashVector *= dashSpeed;

            if (dashingTimer != 0)
                dashingTimer++;

            if (dashingTimer < dashDistance && dashingTimer != 0)
            {
                this.cryTimer = 2;

                if (Main.timer % 1 == 0)
                    Main.internalGame.currentLevel.animinis.Add(new DashBlur(this.position));

                velocity += dashVector;
            }
            else
                dashingTimer = 0;
        }

        /// <summary>
        /// While cloaked, every actor in the level is un-alerted each frame and the player is drawn
        /// at alpha 0.1. The end test runs even when not cloaked, so a left click or an expired
        /// timer always restores alpha 1.
        /// </summary>
        public void handleCloak()
        {
            if(cloaked)
            {
                try
                {
                    for (int i = 0; i < currentLevel.actors.Count; i++)
                        currentLevel.actors[i].alerted = false;
                }
                catch(Exception e)
                {

                }

                cloakTimer++;

                alpha = 0.1f;
            }

            if (cloakTimer > cloakLength || Main.ms.LeftButton.Equals(ButtonState.Pressed))
            {
                cloaked = false;
                alpha = 1f;
            }
        }

        /// <summary>
        /// Slides the bar out while itemBarTimer counts down, then back in at the same 0.5 per
        /// frame.
        /// </summary>
        public void handleItemBar()
        {
            if (itemBarTimer > 0)
            {
                if (itemBarXOffset < Main.itemBar.Height)
                    itemBarXOffset += 0.5f;

                itemBarTimer--;
            }
            else
            {
                if (itemBarXOffset > 0)
                    itemBarXOffset -= 0.5f;
            }
        }

        /// <summary>
        /// Info.timeScale steps 0.05 per frame toward targetTimeScale. The target is 0.25 while
        /// timeSlowTimer is positive. timeSlowTimer keeps falling below zero, so it equals 0 on
        /// just one frame, where the sound plays and the default scale is restored. Starting from
        /// 0, the first call goes straight to -1.
        /// </summary>
        public void handleTimeSlow()
        {
            timeSlowTimer--;

            if (Info.timeScale > Info.targetTimeScale)
                Info.timeScale -= 0.05f;

            if (Info.timeScale < Info.targetTimeScale)
                Info.timeScale += 0.05f;

            if (timeSlowTimer > 0)
                Info.targetTimeScale = 0.25f;

            if (timeSlowTimer == 0)
            {
                Sound.playSound(Main.wooshsfx, 0f);
                Info.targetTimeScale = Info.defaultTimeScale;
            }
        }

        /// <summary>
        /// The float loop steps i by 0.2 up to 12, making about 60 cyan-lit bullets with
        /// transparent tint. Each gets i as its first constructor argument and is added to the
        /// level's projectiles.
        /// </summary>
        public void soulExplode()
        {
            Sound.playSound(Main.beamSfx, -0.3f, 10);

            for (float i = 0; i < 12; i += 0.2f)
            {
                Bullet bullet = new Bullet(i, ActorCenter, 6f, this, 1f);

                bullet.lightColor = Color.Cyan;
                bullet.tint = Color.White * 0;
                bullet.alpha = 1;
                bullet.souled = true;

                this.currentLevel.projectiles.Add(bullet);
            }
        }
    }

    /// <summary>
    /// Concrete player with 4 health, using its own idle and move sprites.
    /// </summary>
    public class Bear : Player
    {
        public Bear()
        {
            // Copies the 1.3 that the Player constructor set, since Bear matches none of its
            // subtype checks.
            this.defaultMovementSpeed = movementSpeed;

            this.animationSpeed = 25;
            this.idleFrames = 3;
            this.moveFrames = 4;

            this.actorType = ACTORTYPE.Humanoid;
            this.health = 4;
            this.maxHealth = health;

            this.skills.Add("EAG");

            this.formalName = "Mead";
        }

        public override void update(Level currLevel)
        {
            base.update(currLevel);
        }

        public override void draw()
        {
            // Lowercased so the switch matches whatever case the state was set in. A dead bear
            // draws the gib sprite instead, without alpha, before Player.draw runs.
            animationState = animationState.ToLower();

            if (alive)
                switch (animationState)
                {
                    case "idle":
                        Animation.drawAnimatedSprite(Main.bearIdle, this.idleFrames, this.animationSpeed / idleFrames, this.position, facing, color * alpha, 1, ref this.currentFrame, 0.0f, this.layer);
                        break;

                    case "move":
                        Animation.drawAnimatedSprite(Main.bearMove, this.moveFrames, this.animationSpeed / moveFrames, this.position, facing, color * alpha, 1, ref this.currentFrame, 0.0f, this.layer);
                        break;
                }
            else
                Main.spriteBatch.Draw(Main.gib1, position, null, color, 0, Vector2.Zero, 1, SpriteEffects.None, layer);


            base.draw();
        }
    }
}
