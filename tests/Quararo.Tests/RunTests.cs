/*
 * Builds Room, a small dug-out level around a given player, and uses it to test a run's start from
 * character select, along with movement, firing, weapon swapping, lights and the HUD mode.
 * Room.Enter replaces Main.internalGame, so each test that calls it gets a fresh game around its
 * player. Each Room.Frame is an update through Drive.Frame followed by a draw of the current
 * state. Where an action is meant to happen once per press, the tests put a frame with nothing
 * pressed before the press.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Quararo.Tests
{
    /// <summary>
    /// A level of world 1-1 with one room dug out of solid wall (tiles 21 to 32 on each axis), the
    /// player standing in it past the opening cloak, and the game running it.
    /// </summary>
    internal static class Room
    {
        public static Player Enter(Player player)
        {
            // A new game around the given player, which replaces whatever game an earlier test
            // left.
            Main.internalGame = new InternalGame(player);
            Level level = new Level(1, 1);
            // An 8 by 8 dig around tile 25, 25 gives the single room.
            LevelFactory.digRoom(ref level.tiles, new Vector2(25, 25), 8, 8);
            level.initialized = true;
            Main.internalGame.currentLevel = level;
            Player.placed = true;
            // Tile 25, 25 in pixels, so the player starts inside the dug room.
            player.position = new Vector2(25 * Info.tileSize, 25 * Info.tileSize);
            player.liveTimer = Info.globalAIBegin;
            // The camera starts on the player, and the screen mouse is at the origin, so no mouse
            // state is carried over from an earlier test.
            Camera2D.cameraPos = player.position;
            Main.screenMousePos = Vector2.Zero;
            Main.gameState = Main.internalGame;
            // One frame runs before returning, so the game has already updated once when the
            // test's first input arrives.
            Frame();
            return player;
        }

        /// <summary>
        /// One frame as Main's Game runs it: the update, then the draw that moves shots and objects.
        /// </summary>
        public static void Frame(MouseState mouse, params Keys[] keys)
        {
            Drive.Frame(mouse, keys);
            Main.gameState.draw();
        }

        public static void Frame(params Keys[] keys)
        {
            // A frame with no button held, with the given keys down.
            Frame(new MouseState(), keys);
        }
    }

    [Collection("Game")]
    public class RunTests
    {
        public RunTests(GameFixture fixture)
        {
        }

        [Fact]
        public void ClickingBanditOnCharacterSelectStartsARunThatLoadsIntoAGeneratedLevel()
        {
            // The game has no player yet; choosing a character gives it one.
            Main.internalGame = new InternalGame(null);
            // The page is static, so it is reset to make the click below land on the first page's
            // characters.
            MenuState.characterPage = 0;
            Main.gameState = new MenuState();
            Room.Frame();
            // Clicking this point chooses Bandit, as the assertions that follow show.
            Main.worldMousePos = new Vector2(-600, 525);
            Room.Frame(Drive.Mouse(ButtonState.Pressed));
            Main.gameState.secondaryDraw();

            Assert.IsType<InternalLoadScreen>(Main.gameState);
            Assert.IsType<Bandit>(Main.internalGame.player);
            Assert.Equal("Bandit", Characters.CURRENTCHARACTER);

            // Loading takes many frames; this waits at most 600.
            for (int i = 0; i < 600 && Main.gameState is InternalLoadScreen; i++)
                Room.Frame();
            InternalGame game = Assert.IsType<InternalGame>(Main.gameState);
            Level level = game.currentLevel;
            // Cast flattens the two-dimensional tile array, so one Contains check covers every
            // tile.
            Tile[] tiles = level.tiles.Cast<Tile>().ToArray();
            Assert.Contains(tiles, t => t is Wall);
            Assert.Contains(tiles, t => t is Ground);
            Assert.Contains(level.actors, a => a is Enemy);
            Assert.Contains(level.gameObjects, g => g is ItemBox);
            Assert.Contains(level.gameObjects, g => g is AmmoBox);

            Room.Frame();
            // After one more frame, the player stands on ground and not inside a wall.
            Assert.IsType<Ground>(level.getTileAt(game.player.ActorCenterBottom));
        }

        [Fact]
        public void WasdMovesThePlayerAndWallsStopIt()
        {
            Player player = Room.Enter(new Bandit());
            Vector2 before = player.position;
            for (int i = 0; i < 20; i++)
                Room.Frame(Keys.D, Keys.S);
            // Twenty frames of D and S move the player more than 10 pixels right and more than 10
            // pixels down.
            Assert.True(player.position.X > before.X + 10 && player.position.Y > before.Y + 10);

            before = player.position;
            for (int i = 0; i < 20; i++)
                Room.Frame(Keys.A, Keys.W);
            Assert.True(player.position.X < before.X - 10 && player.position.Y < before.Y - 10);

            // The room's right wall starts at tile 33, pixel 825.
            for (int i = 0; i < 200; i++)
                Room.Frame(Keys.D);
            // Two hundred frames of D leave the bottom centre between 815 and 825, short of the
            // wall at 825 and still on ground.
            Assert.InRange(player.ActorCenterBottom.X, 815, 825);
            Assert.IsType<Ground>(player.currentLevel.getTileAt(player.ActorCenterBottom));
        }

        [Fact]
        public void LeftButtonFiresTheHeldGunAndSpendsItsAmmo()
        {
            Player player = Room.Enter(new Bandit());
            int ammo = player.AMMO_pistol;
            Room.Frame(Drive.Mouse(ButtonState.Pressed));
            Assert.Equal(ammo - 1, player.AMMO_pistol);
            // The one shot is the level's only projectile, and it belongs to the player.
            Assert.Same(player, Assert.Single(player.currentLevel.projectiles).owner);
        }

        [Fact]
        public void APistolFiresOncePerClickAndClicksDryWhenEmpty()
        {
            Player player = Room.Enter(new Bandit());
            int ammo = player.AMMO_pistol;
            // Ten frames with the button held still fire only once. A new shot needs a frame with
            // the button released.
            for (int i = 0; i < 10; i++)
                Room.Frame(Drive.Mouse(ButtonState.Pressed));
            Assert.Equal(ammo - 1, player.AMMO_pistol);
            Room.Frame();
            Room.Frame(Drive.Mouse(ButtonState.Pressed));
            Assert.Equal(ammo - 2, player.AMMO_pistol);

            // With no ammo, a fresh click fires nothing but sets outOfAmmo on the level's point
            // holder.
            player.AMMO_pistol = 0;
            player.currentLevel.projectiles.Clear();
            Room.Frame();
            Room.Frame(Drive.Mouse(ButtonState.Pressed));
            Assert.Empty(player.currentLevel.projectiles);
            Assert.True(player.currentLevel.pointHolder.outOfAmmo);
        }

        [Fact]
        public void RightClickSwapsTheTwoWeaponSlotsUnlessTheSecondIsEmpty()
        {
            Player player = Room.Enter(new Bandit());
            // The second argument is the right button. Each right click with a release after it
            // swaps to the other slot, from Pistol to Knife and back.
            Room.Frame(Drive.Mouse(ButtonState.Released, ButtonState.Pressed));
            Room.Frame();
            Assert.IsType<Knife>(player.currentWeapon);
            Room.Frame(Drive.Mouse(ButtonState.Released, ButtonState.Pressed));
            Room.Frame();
            Assert.IsType<Pistol>(player.currentWeapon);

            // With the second slot empty, a right click leaves the first weapon held.
            player.weapons[1] = null;
            Room.Frame(Drive.Mouse(ButtonState.Released, ButtonState.Pressed));
            Room.Frame();
            Assert.Equal(0, player.weaponIndex);
        }

        [Fact]
        public void SpacePlacesALightWhileLightsAreLeft()
        {
            Player player = Room.Enter(new Bandit());
            // Two lights and three presses, each press after a released frame. The third press
            // places nothing: lightsLeft is 0, two LightSources exist, and resourceful is set.
            player.lightsLeft = 2;
            Room.Frame();
            Room.Frame(Keys.Space);
            Assert.Equal(1, player.lightsLeft);
            Assert.IsType<LightSource>(player.currentLevel.gameObjects.Last());

            Room.Frame();
            Room.Frame(Keys.Space);
            Room.Frame();
            Room.Frame(Keys.Space);
            Assert.Equal(0, player.lightsLeft);
            Assert.Equal(2, player.currentLevel.gameObjects.Count(g => g is LightSource));
            Assert.True(player.currentLevel.pointHolder.resourceful);
        }

        [Fact]
        public void LeftControlCyclesTheHudOncePerPress()
        {
            Room.Enter(new Bandit());
            InternalGame game = Main.internalGame;
            // Each pass releases the key, then holds LeftControl for two frames, so one pass is
            // one press. The three passes record the modes 0, 1 and 2 in turn.
            int[] seen = new int[3];
            for (int i = 0; i < 3; i++)
            {
                Room.Frame();
                Main.gameState.secondaryDraw();
                Room.Frame(Keys.LeftControl);
                Main.gameState.secondaryDraw();
                Room.Frame(Keys.LeftControl);
                Main.gameState.secondaryDraw();
                seen[i] = game.guiMode;
            }
            Assert.Equal(new[] { 0, 1, 2 }, seen);
        }
    }
}
