/*
 * A store screen where the player spends corks (Info.totalMoney) on characters and extras shown on
 * two tabs. update builds the item lists once through initialize, fades coverAlpha and pins the
 * camera. It also resets the hover state that secondaryDraw then sets again while drawing.
 * secondaryDraw opens its own sprite batch and handles the Back and tab labels. It then hands off
 * to the menu for the selected tab and draws the cursor last. Both tab menus work the same way:
 * Enter buys the centered item, and Left/Right or A/D slide every item by 50 units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Quararo
{
    public class Store : GameState
    {
        /// <summary>
        /// initialize checks this flag, so the lists are built once per Store instance. Highscore
        /// and ownership conditions are read only at that moment.
        /// </summary>
        public bool init = false;
        public List<StoreItem> storeItemsCharacters = new List<StoreItem>();
        public List<StoreItem> storeItemExtras = new List<StoreItem>();

        /// <summary>
        /// Starts at 1 and is multiplied by 0.95 each update, then passed to every item's
        /// updateAndDraw. After 20 updates it is about 0.36. Switching tabs sets it back to 1.
        /// </summary>
        public float coverAlpha = 1;
        /// <summary>
        /// Name of the label under the mouse this frame. It is cleared in update and compared
        /// against "Back" to choose the label colour.
        /// </summary>
        public string highlighted = "";

        /// <summary>
        /// Index of the centered item in each list. The arrow handlers keep it between 0 and Count
        /// - 1. Switching tabs does not reset it.
        /// </summary>
        public int charIndex = 0;
        public int extraIndex = 0;

        /// <summary>
        /// Only the values "Characters" and "Extras" are tested.
        /// </summary>
        public string selectedTab = "Characters";

        /// <summary>
        /// The hand cursor is shown over clickable labels; update resets it to the pointer each
        /// frame.
        /// </summary>
        public Texture2D currentCursor = Main.cursorHand;

        public Store()
        {
            coverAlpha = 1;
            Main.internalGame.activeDialogueBox = null;
        }

        public void initialize()
        {
            if (!init)
            {
                // Each StoreItem gets a name, a display texture, a price and an unlock delegate.
                // It also gets the flag that says whether it is already bought and its position in
                // the list. The delegates ignore their bool argument.
                storeItemExtras = new List<StoreItem>()
                {
                    new StoreItem("Lantern", "", Main.lanternShopDisplay, 300, delegate(bool x){Info.ownsLantern = true;}, Info.ownsLantern, true, 0),
                };
                // The free extras are passed false as their purchased state, so they show as
                // unbought each time a Store is built. Their position argument is taken from Count
                // at insertion, so it matches their index in the list.
                if (Info.highscore >= 200000)
                {
                    storeItemExtras.Add(new StoreItem("Infection", "", Main.secondChance, 0, delegate(bool x)
                    {
                        // These chained assignments point all six enemy kinds' idle, move and
                        // death textures at the zombie and gib textures.
                        Main.riflemanIdle = Main.plantoidIdle = Main.heavyIdle = Main.crazyIdle = Main.beamCasterIdle = Main.outlawIdle =
                            Main.zombieIdle;
                        Main.riflemanMove = Main.plantoidMove = Main.heavyMove = Main.crazyMove = Main.beamCasterMove = Main.outlawMove =
                            Main.zombieMove;
                        Main.riflemanDead = Main.plantoidDead = Main.heavyDead = Main.crazyDead = Main.beamCasterDead = Main.outlawDead =
                            Main.gib1;
                    }, false, false, storeItemExtras.Count));
                }
                // The check runs at build time, so buying the Lantern here does not add this item
                // until a new Store is created.
                if (Info.highscore >= 20000 && Info.ownsLantern)
                {
                    storeItemExtras.Add(new StoreItem("Campfire Skin", "", Main.soulFlameICON, 0, delegate(bool x)
                    {
                        Main.lantern = Main.campfire;
                    }, false, false, storeItemExtras.Count));
                }

                // Positions 0 to 6 are given explicitly and match each item's index.
                storeItemsCharacters = new List<StoreItem>()
                {
                    new StoreItem("Custom Character", "", Main.mudManIdle, 500, delegate(bool x){Characters.customCharUnlocked = true;}, Characters.customCharUnlocked, true, 0),
                    new StoreItem("Cosmonaut", "", Main.cosmonautIdle, 2000, delegate(bool x){Characters.cosmonautUnlocked = true;}, Characters.cosmonautUnlocked, true, 1),
                    new StoreItem("Streaker", "", Main.streakerIdle, 1650, delegate(bool x){Characters.streakerUnlocked = true;}, Characters.streakerUnlocked, true, 2),
                    new StoreItem("Bear", "", Main.bearIdle, 1550, delegate(bool x){Characters.bearUnlocked = true;}, Characters.bearUnlocked, true, 3),
                    new StoreItem("Inventor", "", Main.inventorIdle, 1750, delegate(bool x){Characters.inventorUnlocked = true;}, Characters.inventorUnlocked, true, 4),
                    new StoreItem("Ninja", "", Main.ninjaIdle, 2150, delegate(bool x){Characters.ninjaUnlocked = true;}, Characters.ninjaUnlocked, true, 5),
                    new StoreItem("Diver", "", Main.diverIdle, 1900, delegate(bool x){Characters.diverUnlocked = true;}, Characters.diverUnlocked, true, 6),
                };
                init = true;
            }
        }
        public override void draw()
        {
            base.draw();
        }
        public override void update()
        {
            initialize();
            Console.WriteLine(Characters.streakerUnlocked);
            // Fades the cover exponentially toward 0; it never reaches 0 exactly.
            coverAlpha *= 0.95f;
            // Set on every update while the store is active. Both exit paths (Escape and Back)
            // clear it again.
            Main.secondaryDrawOnly = true;
            // Pins the camera to the center of the table texture, so the hard-coded label
            // positions below line up with worldMousePos.
            Camera2D.cameraPos = new Vector2(Main.table.Width / 2, Main.table.Height / 2);
            currentCursor = Main.cursorPointer;
            highlighted = "";
            // Only the current key state is checked here, with no previous-state edge.
            if (Main.ks.IsKeyDown(Keys.Escape))
            {
                Main.gameState = Main.menuState;
                Main.secondaryDrawOnly = false;
                Camera2D.cameraPos = MenuState.locationsMenuPos;
            }
            base.update();
        }
        public override void secondaryDraw()
        {
            Console.WriteLine(Main.worldMousePos);
            // The batch uses the camera transform, so all label and hit-box coordinates are in
            // world space.
            Main.spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive, SamplerState.PointClamp, null, null, null, Camera2D.GetTransformation(Camera2D.cameraPos, Camera2D.cameraZoom, Camera2D.cameraRotation));
            // The hit box is the measured size of "Back" placed at its draw position (295, 110).
            if (Info.withinBox(new Rectangle(295, 110, (int)Main.smallFont.MeasureString("Back").X, (int)Main.smallFont.MeasureString("Back").Y), Main.worldMousePos))
            {
                highlighted = "Back";
                currentCursor = Main.cursorHand;
                if (click())
                {
                    Main.gameState = Main.menuState;
                    Main.secondaryDrawOnly = false;
                    Camera2D.cameraPos = MenuState.locationsMenuPos;
                }
            }
            Main.spriteBatch.DrawString(Main.smallFont, "Back", new Vector2(295, 110), highlighted == "Back" ? Color.Yellow : Color.White * 0.9f);
            Main.spriteBatch.DrawString(Main.smallFont, "Store", new Vector2(185, 110), Color.GreenYellow);

            // The string is centered on x = 205 by subtracting half its measured width.
            Main.spriteBatch.DrawString(Main.smallFont, "" + Info.totalMoney + " corks", new Vector2(205 - Main.smallFont.MeasureString("" + Info.totalMoney + " corks").X/2, 120), Color.White * 0.7f);

            Main.spriteBatch.DrawString(Main.smallFont, "Characters", new Vector2(100, 258), selectedTab.Equals("Characters") ? Color.White : Color.Gray * 0.5f);
            if (Info.withinBox(new Rectangle(100, 258, (int)Main.smallFont.MeasureString("Characters").X, (int)Main.smallFont.MeasureString("Characters").Y), Main.worldMousePos))
            {
                highlighted = "Characters";
                // Hovering the tab that is already selected highlights it, but keeps the pointer
                // cursor and ignores clicks.
                if (!selectedTab.Equals("Characters"))
                {
                    currentCursor = Main.cursorHand;
                    if (click())
                    {
                        Sound.playSound(Main.tickSfx, 0, 10, 0.5f);
                        selectedTab = "Characters";
                        coverAlpha = 1;
                    }
                }
            }

            Main.spriteBatch.DrawString(Main.smallFont, "Extras", new Vector2(230, 258), selectedTab.Equals("Extras") ? Color.White : Color.Gray * 0.5f);
            if (Info.withinBox(new Rectangle(230, 258, (int)Main.smallFont.MeasureString("Extras").X, (int)Main.smallFont.MeasureString("Extras").Y), Main.worldMousePos))
            {
                highlighted = "Extras";
                if (!selectedTab.Equals("Extras"))
                {
                    currentCursor = Main.cursorHand;
                    if (click())
                    {
                        Sound.playSound(Main.tickSfx, 0, 10, 0.5f);
                        selectedTab = "Extras";
                        coverAlpha = 1;
                    }
                }
            }

            // Only one of these branches can run, since selectedTab holds one value at a time.
            if(selectedTab.Equals("Characters"))
            {
                handleCharactersMenu();
            }
            if(selectedTab.Equals("Extras"))
            {
                handleCustomizationMenu();
            }

            // The batch is Deferred, so drawing the cursor last puts it on top of everything in
            // this batch.
            Main.spriteBatch.Draw(currentCursor, Main.worldMousePos, Color.White);
            Main.spriteBatch.End();
            base.secondaryDraw();
        }
        /// <summary>
        /// Returns true only on the frame the left button goes from released (previous state oms)
        /// to pressed (current state ms). Holding the button therefore counts as one click.
        /// </summary>
        public bool click()
        {
            return Main.ms.LeftButton.Equals(ButtonState.Pressed) && Main.oms.LeftButton.Equals(ButtonState.Released);
        }
        /// <summary>
        /// Runs the Characters tab inside the batch opened by secondaryDraw. Keys are
        /// edge-triggered by comparing ks with oks. The dry-fire sound plays both when the item is
        /// unaffordable and when it is already purchased.
        /// </summary>
        public void handleCharactersMenu()
        {
            if (Main.ks.IsKeyDown(Keys.Enter) && Main.oks.IsKeyUp(Keys.Enter))
            {
                if (Info.totalMoney >= storeItemsCharacters[charIndex].price && !storeItemsCharacters[charIndex].purchased)
                {
                    storeItemsCharacters[charIndex].purchase();
                    Sound.playSound(Main.cashSfx, -0.2f);
                    Sound.playSound(Main.tickSfx, 0, 10, 0.5f);
                }
                else
                {
                    Sound.playSound(Main.dryFireSfx, 0, 0, 0.3f);
                }
            }
            // Moving right decrements every item's destinationX by 50, so the row slides left and
            // the next item becomes centered. Going from index 2 to 3 lowers each destination by
            // 50. The move is refused at the last item.
            if ((Main.ks.IsKeyDown(Keys.Right) && Main.oks.IsKeyUp(Keys.Right))
                || (Main.ks.IsKeyDown(Keys.D) && Main.oks.IsKeyUp(Keys.D)))
            {
                if (charIndex < storeItemsCharacters.Count-1)
                {
                    charIndex++;
                    Sound.playSound(Main.tickSfx, 0, 10, 0.5f);
                    foreach (StoreItem item in storeItemsCharacters)
                    {
                        item.destinationX -= 50;
                    }
                }
            }
            // Mirror of the right move: every destination rises by 50, and the move stops at index
            // 0.
            if ((Main.ks.IsKeyDown(Keys.Left) && Main.oks.IsKeyUp(Keys.Left))
                || (Main.ks.IsKeyDown(Keys.A) && Main.oks.IsKeyUp(Keys.A)))
            {
                if (charIndex > 0)
                {
                    charIndex--;
                    Sound.playSound(Main.tickSfx, 0, 10, 0.5f);
                    foreach (StoreItem item in storeItemsCharacters)
                    {
                        item.destinationX += 50;
                    }
                }
            }
            // Every item is drawn, not just the centered one, and all use the current coverAlpha.
            for (int i = 0; i < storeItemsCharacters.Count; i++)
            {
                storeItemsCharacters[i].updateAndDraw(coverAlpha);
            }
            // An exception from these label draws, such as an index outside the list, is caught
            // and the labels are skipped for that frame.
            try
            {
                Main.spriteBatch.DrawString(Main.smallFont, storeItemsCharacters[charIndex].itemName, new Vector2(202 - Main.smallFont.MeasureString(storeItemsCharacters[charIndex].itemName).X / 2, 210), Color.SkyBlue);
                if (!storeItemsCharacters[charIndex].purchased)
                {
                    // The price is centered on x = 202. It is drawn at 0.3 alpha when totalMoney
                    // is below the price, and at 0.9 otherwise.
                    Main.spriteBatch.DrawString(Main.smallFont, "" + storeItemsCharacters[charIndex].price + " corks", new Vector2(202 - Main.smallFont.MeasureString("" + storeItemsCharacters[charIndex].price + " corks").X / 2, 220), Info.totalMoney >= storeItemsCharacters[charIndex].price ? Color.White * 0.9f : Color.White * 0.3f);
                }
                else
                {
                    Main.spriteBatch.DrawString(Main.smallFont, "PURCHASED", new Vector2(202 - Main.smallFont.MeasureString("PURCHASED").X / 2, 220), Color.YellowGreen);
                }
            }
            catch (Exception e)
            {
            }
        }
        /// <summary>
        /// Same input, carousel and label logic as handleCharactersMenu, but it works on
        /// storeItemExtras with extraIndex. That list holds one to three items, depending on what
        /// initialize added.
        /// </summary>
        public void handleCustomizationMenu()
        {
            if (Main.ks.IsKeyDown(Keys.Enter) && Main.oks.IsKeyUp(Keys.Enter))
            {
                if (Info.totalMoney >= storeItemExtras[extraIndex].price && !storeItemExtras[extraIndex].purchased)
                {
                    storeItemExtras[extraIndex].purchase();
                    Sound.playSound(Main.cashSfx, -0.2f);
                    Sound.playSound(Main.tickSfx, 0, 10, 0.5f);
                }
                else
                {
                    Sound.playSound(Main.dryFireSfx, 0, 0, 0.3f);
                }
            }
            if ((Main.ks.IsKeyDown(Keys.Right) && Main.oks.IsKeyUp(Keys.Right))
                || (Main.ks.IsKeyDown(Keys.D) && Main.oks.IsKeyUp(Keys.D)))
            {
                if (extraIndex < storeItemExtras.Count - 1)
                {
                    extraIndex++;
                    Sound.playSound(Main.tickSfx, 0, 10, 0.5f);
                    foreach (StoreItem item in storeItemExtras)
                    {
                        item.destinationX -= 50;
                    }
                }
            }
            if ((Main.ks.IsKeyDown(Keys.Left) && Main.oks.IsKeyUp(Keys.Left))
                || (Main.ks.IsKeyDown(Keys.A) && Main.oks.IsKeyUp(Keys.A)))
            {
                if (extraIndex > 0)
                {
                    extraIndex--;
                    Sound.playSound(Main.tickSfx, 0, 10, 0.5f);
                    foreach (StoreItem item in storeItemExtras)
                    {
                        item.destinationX += 50;
                    }
                }
            }
            for (int i = 0; i < storeItemExtras.Count; i++)
            {
                storeItemExtras[i].updateAndDraw(coverAlpha);
            }
            try
            {
                Main.spriteBatch.DrawString(Main.smallFont, storeItemExtras[extraIndex].itemName, new Vector2(202 - Main.smallFont.MeasureString(storeItemExtras[extraIndex].itemName).X / 2, 210), Color.SkyBlue);
                if (!storeItemExtras[extraIndex].purchased)
                {
                    Main.spriteBatch.DrawString(Main.smallFont, "" + storeItemExtras[extraIndex].price + " corks", new Vector2(202 - Main.smallFont.MeasureString("" + storeItemExtras[extraIndex].price + " corks").X / 2, 220), Info.totalMoney >= storeItemExtras[extraIndex].price ? Color.White * 0.9f : Color.White * 0.3f);
                }
                else
                {
                    Main.spriteBatch.DrawString(Main.smallFont, "PURCHASED", new Vector2(202 - Main.smallFont.MeasureString("PURCHASED").X / 2, 220), Color.YellowGreen);
                }
            }
            catch (Exception e)
            {
            }
        }
    }
}
