/*
 * Works the menu, store, character creator, tri-boss entry and options through mouse clicks and
 * key presses, then reads the static flags in Characters and Info. Click turns a button's world
 * rectangle into a screen point through the camera transform, then sends a released frame followed
 * by a pressed one. FakeZenity puts a script named zenity first on PATH so the file dialog returns
 * a prepared path, and Png writes strips of chosen sizes for the creator to check. Store, creator
 * and character-select steps use DrawnFrame because those screens act during their draws.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Quararo.Tests
{
    [Collection("Game")]
    public class MenuJobsTests
    {
        /// <summary>
        /// Up and Down differ only in the left button; every other button stays released.
        /// </summary>
        private static readonly MouseState Up = Drive.Mouse(ButtonState.Released);
        private static readonly MouseState Down = Drive.Mouse(ButtonState.Pressed);

        /// <summary>Points the mouse at the middle of a menu button (world rectangle) and clicks.</summary>
        private static void Click(MenuState menu, Func<MenuState, Rectangle> button)
        {
            // The state is set first so both frames reach this menu.
            Main.gameState = menu;
            // The released frame comes first so the pressed frame reads as a new click.
            Drive.Frame(Up);
            // The button's world centre goes through the same camera transform used for drawing,
            // because the menu reads the screen position.
            Main.screenMousePos = Vector2.Transform(button(menu).Center.ToVector2(),
                Camera2D.GetTransformation(Camera2D.cameraPos, Camera2D.cameraZoom, Camera2D.cameraRotation));
            Drive.Frame(Down);
        }

        /// <summary>The file dialog's caller runs zenity; this one answers with the path in "picked"
        /// beside it, or cancels when that file is missing.</summary>
        private static string FakeZenity()
        {
            string dir = Path.Combine(GameFixture.ConfigDir, "zenity");
            Directory.CreateDirectory(dir);
            string zenity = Path.Combine(dir, "zenity");
            // The script prints the picked file; when that file is missing, cat fails and the exit
            // status of 1 makes the dialog report an empty FileName, the cancel case.
            File.WriteAllText(zenity, "#!/bin/sh\ncat \"$(dirname \"$0\")/picked\" || exit 1\n");
            // The script needs the execute bit, or Process.Start cannot run it.
            File.SetUnixFileMode(zenity, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            // Prepended, so this directory is searched before any installed zenity; the creator
            // test restores PATH in its finally block.
            Environment.SetEnvironmentVariable("PATH", dir + ":" + Environment.GetEnvironmentVariable("PATH"));
            return Path.Combine(dir, "picked");
        }

        private static string Png(int width, int height)
        {
            string path = Path.Combine(GameFixture.ConfigDir, "strip" + width + "x" + height + ".png");
            // The creator checks only the strip's width and height, so a new texture of that size
            // is enough.
            using (var texture = new Texture2D(Main.graphics.GraphicsDevice, width, height))
            using (var file = File.Create(path))
                texture.SaveAsPng(file, width, height);
            return path;
        }

        [Fact]
        public void StoreSellsACharacterOnlyForEnoughCorksAndCharacterSelectThenStartsIt()
        {
            // 1999 corks is one short of the Cosmonaut's price of 2000, which the later 2500 to
            // 500 drop shows.
            Characters.cosmonautUnlocked = false;
            Characters.customCharSetup = false;
            Info.totalMoney = 1999;
            // The world mouse sits on the Cosmonaut's row on page 1, so this click, made while it
            // is locked, must leave the menu in place.
            Main.worldMousePos = new Vector2(-600, 526);  // Cosmonaut's row, second page
            Main.screenMousePos = Vector2.Zero;
            MenuState.characterPage = 1;
            Main.gameState = Main.menuState;
            Drive.DrawnFrame(Down);
            Assert.Same(Main.menuState, Main.gameState);

            Main.worldMousePos = Vector2.Zero;
            // The world mouse goes back to zero so it no longer rests on a character row.
            Click(new MenuState(), m => m.LOCATIONS_STORE_RECT);
            Assert.IsType<Store>(Main.gameState);
            // Each key frame follows an empty one, so Right and then Enter each count as presses.
            Drive.DrawnFrame(); Drive.DrawnFrame(Keys.Right);
            Drive.DrawnFrame(); Drive.DrawnFrame(Keys.Enter);
            Assert.False(Characters.cosmonautUnlocked);
            // Nothing is bought and the corks are unchanged, because 1999 is below the price.
            Assert.Equal(1999, Info.totalMoney);

            Info.totalMoney = 2500;
            Drive.DrawnFrame(); Drive.DrawnFrame(Keys.Enter);
            Assert.True(Characters.cosmonautUnlocked);
            // 2500 minus the price of 2000 leaves 500.
            Assert.Equal(500, Info.totalMoney);

            // Escape returns to the shared Main.menuState, whose character rows now include the
            // Cosmonaut.
            Drive.DrawnFrame(Keys.Escape);
            Assert.Same(Main.menuState, Main.gameState);
            Main.worldMousePos = new Vector2(-600, 526);
            Main.screenMousePos = Vector2.Zero;
            Drive.DrawnFrame(Down);
            Assert.IsType<InternalLoadScreen>(Main.gameState);
            Assert.IsType<Cosmonaut>(Main.internalGame.player);
        }

        [Fact]
        public void StoreSellsNothingTwiceKeepsItsCarouselInRangeAndOffersExtrasByScore()
        {
            Characters.customCharUnlocked = true;
            Characters.diverUnlocked = false;
            Info.ownsLantern = false;
            Info.highscore = 20000;
            Info.totalMoney = 5000;
            Main.worldMousePos = Vector2.Zero;
            Main.gameState = new Store();
            // Enter at the first entry, the already owned custom character, must charge nothing.
            Drive.DrawnFrame(); Drive.DrawnFrame(Keys.Enter);  // the custom character is owned already
            Assert.Equal(5000, Info.totalMoney);
            // Nine D presses from index 0 would reach 9, but the index ends at 6, so the carousel
            // holds at its last entry.
            for (int i = 0; i < 9; i++)
            {
                Drive.DrawnFrame(); Drive.DrawnFrame(Keys.D);
            }
            Drive.DrawnFrame(); Drive.DrawnFrame(Keys.Enter);  // the last one, the Diver
            Assert.Equal(6, ((Store)Main.gameState).charIndex);
            // The Diver costs 1900, leaving 3100.
            Assert.Equal(5000 - 1900, Info.totalMoney);

            // Clicks the Extras tab, then moves the mouse away so it is not over an item when
            // Enter is pressed.
            Main.worldMousePos = new Vector2(235, 262);  // the Extras tab
            Drive.DrawnFrame(Up); Drive.DrawnFrame(Down);
            Main.worldMousePos = Vector2.Zero;
            Drive.DrawnFrame(); Drive.DrawnFrame(Keys.Enter);
            Assert.True(Info.ownsLantern);
            // The open store still lists one extra after the lantern is bought; a new Store is
            // built to see the change.
            Assert.Single(((Store)Main.gameState).storeItemExtras);  // no skin without the lantern
            Main.gameState = new Store();
            Drive.DrawnFrame();
            // With the lantern owned and a highscore of 20000, the rebuilt store offers the
            // Campfire Skin as its second extra.
            Assert.Equal("Campfire Skin", ((Store)Main.gameState).storeItemExtras[1].itemName);
        }

        [Fact]
        public void CreatorTakesANameAndStripsOfTheRightSizesAndTheCustomCharacterThenPlays()
        {
            // PATH is saved so the finally block can remove the fake zenity from later tests.
            string oldPath = Environment.GetEnvironmentVariable("PATH");
            string picked = FakeZenity();
            try
            {
                Characters.customCharUnlocked = true;
                // Clears the strips, the completion flags and the name, so that leftovers from
                // other tests cannot pass the checks.
                Characters.customCharIdleFileLocation = Characters.customCharMoveFileLocation = "";
                CustomCharacter.customIdleComplete = CustomCharacter.customMoveComplete = false;
                CustomCharacter.name = "";
                Main.worldMousePos = Vector2.Zero;
                Click(new MenuState(), m => m.LOCATIONS_CREATION_RECT);
                Assert.IsType<CreationMenu>(Main.gameState);
                // Shift held with B gives a capital B, and the next two keys add lowercase letters
                // to make "Bob".
                Drive.DrawnFrame(); Drive.DrawnFrame(Keys.LeftShift, Keys.B);
                Drive.DrawnFrame(); Drive.DrawnFrame(Keys.O);
                Drive.DrawnFrame(); Drive.DrawnFrame(Keys.B);
                Assert.Equal("Bob", CustomCharacter.name);

                Vector2 loadIdle = new Vector2(155, 160), loadMove = new Vector2(155, 210);
                // Pick writes the path the fake dialog will return, clicks the load button, then
                // moves away and releases so the next click is new.
                void Pick(Vector2 button, string path)
                {
                    File.WriteAllText(picked, path);
                    Main.worldMousePos = button;
                    Drive.DrawnFrame(Up);
                    Drive.DrawnFrame(Down);
                    Main.worldMousePos = Vector2.Zero;
                    Drive.DrawnFrame(Up);
                }
                // The idle strip has to be 60x25 and the move strip 80x25, so each file is offered
                // to the other button first to test refusal.
                string idle = Png(60, 25), move = Png(80, 25);
                Pick(loadIdle, move);
                // A strip of the wrong size leaves the location empty and shows a message naming
                // the size it needs.
                Assert.Equal("", Characters.customCharIdleFileLocation);
                Assert.False(CustomCharacter.customIdleComplete);
                Assert.Equal("Idle animation strip should be 60x25", Main.internalGame.activeDialogueBox.message);
                Pick(loadIdle, idle);
                Assert.Equal(idle, Characters.customCharIdleFileLocation);
                Assert.True(CustomCharacter.customIdleComplete);
                Pick(loadMove, idle);
                Assert.Equal("", Characters.customCharMoveFileLocation);
                Assert.Equal("Move animation strip should be 80x25", Main.internalGame.activeDialogueBox.message);
                Pick(loadMove, move);
                Assert.Equal(move, Characters.customCharMoveFileLocation);
                Assert.True(CustomCharacter.customMoveComplete);

                Drive.DrawnFrame(Keys.Escape);
                Assert.IsType<MenuState>(Main.gameState);
                Main.screenMousePos = Vector2.Zero;
                // With the screen mouse at zero no button is hit, so Enter alone opens character
                // select.
                Drive.DrawnFrame(); Drive.DrawnFrame(Keys.Enter);  // to character select
                MenuState.characterPage = 1;
                // The custom character's row is at y 491, just above the Cosmonaut's row at 526.
                Main.worldMousePos = new Vector2(-600, 491);  // the custom row
                Drive.DrawnFrame(Up);
                Drive.DrawnFrame(Down);
                CustomCharacter player = Assert.IsType<CustomCharacter>(Main.internalGame.player);
                Assert.Equal("Bob", player.formalName);
                // The loaded animations have the widths of the chosen strips, so the right files
                // reached the character.
                Assert.Equal(60, CustomCharacter.idleAnim.Width);
                Assert.Equal(80, CustomCharacter.moveAnim.Width);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", oldPath);
            }
        }

        [Fact]
        public void CreatorIsLockedUntilBoughtAndAMissingStripKeepsTheCustomCharacterOut()
        {
            Characters.customCharUnlocked = false;
            // The box is cleared so the assertion below sees a message from this click only.
            Main.internalGame.activeDialogueBox = null;
            MenuState menu = new MenuState();
            Click(menu, m => m.LOCATIONS_CREATION_RECT);
            Assert.Same(menu, Main.gameState);
            Assert.Equal("You must purchase a Custom Character", Main.internalGame.activeDialogueBox.message);

            Characters.customCharUnlocked = true;
            Characters.customCharSetup = false;
            // Both locations point at a file that was never written, so setup cannot load the
            // strips.
            Characters.customCharIdleFileLocation = Path.Combine(GameFixture.ConfigDir, "gone.png");
            Characters.customCharMoveFileLocation = Path.Combine(GameFixture.ConfigDir, "gone.png");
            Main.screenMousePos = Vector2.Zero;
            Drive.DrawnFrame(); Drive.DrawnFrame(Keys.Enter);  // to character select
            MenuState.characterPage = 1;
            Main.worldMousePos = new Vector2(-600, 491);
            Drive.DrawnFrame(Up);
            Drive.DrawnFrame(Down);
            // Setup fails and the menu stays, with a message instead of a new run.
            Assert.False(Characters.customCharSetup);
            Assert.Same(menu, Main.gameState);
            Assert.Equal("Custom Character is not complete or is no longer available", Main.internalGame.activeDialogueBox.message);
        }

        [Fact]
        public void TriBossIsOfferedOnlyOnceTheGameIsCompleteAndStartsTheThreeBosses()
        {
            Info.gameComplete = false;
            MenuState menu = new MenuState();
            Click(menu, m => m.LOCATIONS_TRIBOSS_RECT);
            // Before the game is complete, the tri-boss button does nothing.
            Assert.Same(menu, Main.gameState);

            Info.gameComplete = true;
            Click(menu, m => m.LOCATIONS_TRIBOSS_RECT);
            Assert.IsType<InternalLoadScreen>(Main.gameState);
            Drive.Until<InternalGame>(500);
            // The tri-boss run uses world -2 and one boss level holding Wonkey, Bonkey and Honkey
            // in that order.
            Assert.Equal(-2, Main.internalGame.worldIndex);
            Assert.Equal("BossLevel", Main.internalGame.currentLevel.GetType().Name);
            Assert.Equal(new[] { "Wonkey", "Bonkey", "Honkey" },
                Main.internalGame.currentLevel.actors.ConvertAll(a => a.GetType().Name));
        }

        [Fact]
        public void OptionsToggleSoundsAndMusicOffAndOnAgain()
        {
            Info.gameVolume = Info.musicVolume = true;
            MenuState menu = new MenuState();
            // The button flips Info.gameVolume and changes its own label to offer the opposite
            // choice.
            Click(menu, m => m.VOLUME_RECT);
            Assert.False(Info.gameVolume);
            Assert.Equal("TOGGLE SOUNDS ON", menu.VOLUME);
            Click(menu, m => m.VOLUME_RECT);
            Assert.True(Info.gameVolume);

            Click(menu, m => m.VOLUME_MUSIC_RECT);
            Assert.False(Info.musicVolume);
            // The music instance shows Paused only after a further frame, so one frame runs before
            // the check.
            Drive.Frame(Up);
            Assert.Equal(SoundState.Paused, Main.currentMusicSfxI.State);
            Click(menu, m => m.VOLUME_MUSIC_RECT);
            Assert.True(Info.musicVolume);
            // Clicking again sets the flag back and resumes the same instance.
            Assert.Equal(SoundState.Playing, Main.currentMusicSfxI.State);
        }
    }
}
