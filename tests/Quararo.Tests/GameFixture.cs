using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Quararo.Tests
{
    /// <summary>
    /// One Main per test process (MonoGame keeps its device in statics): made under the X display,
    /// with the save folder pointed at a new temporary folder, and one frame run so LoadContent ran.
    /// </summary>
    public class GameFixture : IDisposable
    {
        public static string ConfigDir;
        public Main Game;

        public GameFixture()
        {
            ConfigDir = Path.Combine(Path.GetTempPath(), "quararo-tests-" + Guid.NewGuid());
            Directory.CreateDirectory(ConfigDir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigDir);
            Game = new Main();
            Game.RunOneFrame();
        }

        public void Dispose()
        {
            Game.Dispose();
            Directory.Delete(ConfigDir, true);
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }

    /// <summary>
    /// Input as a player makes it: the key and mouse states of one frame, then the state's update.
    /// </summary>
    public static class Drive
    {
        public static void Frame(params Keys[] keys)
        {
            Frame(new MouseState(), keys);
        }

        public static void Frame(MouseState mouse, params Keys[] keys)
        {
            // As Game.Tick does, so sounds played out are freed.
            FrameworkDispatcher.Update();
            Main.oks = Main.ks;
            Main.oms = Main.ms;
            Main.ks = new KeyboardState(keys);
            Main.ms = mouse;
            Main.timer++;
            Main.gameState.update();
        }

        /// <summary>One frame as Main runs it: the update, then the draws, where level objects, the
        /// store, the creator and character select act.</summary>
        public static void DrawnFrame(MouseState mouse, params Keys[] keys)
        {
            Frame(mouse, keys);
            Main.gameState.draw();
            Main.gameState.secondaryDraw();
        }

        public static void DrawnFrame(params Keys[] keys)
        {
            DrawnFrame(new MouseState(), keys);
        }

        /// <summary>A frame with the dialogue box's own update after it, as Main.Draw runs it.</summary>
        public static void DialogueFrame(params Keys[] keys)
        {
            Frame(keys);
            if (Main.internalGame.activeDialogueBox != null)
                Main.internalGame.activeDialogueBox.update();
        }

        /// <summary>A press: one frame down after a frame up.</summary>
        public static void Press(params Keys[] keys)
        {
            Frame();
            Frame(keys);
        }

        public static MouseState Mouse(ButtonState left, ButtonState right = ButtonState.Released)
        {
            return new MouseState(0, 0, 0, left, ButtonState.Released, right, ButtonState.Released, ButtonState.Released);
        }

        /// <summary>A new run as the player at the given level, loaded by the load screen, up to its first frame.</summary>
        public static Player StartRun(Player player, int world, int level)
        {
            Main.internalGame = new InternalGame(player);
            Main.internalGame.worldIndex = world;
            Main.internalGame.levelIndex = level;
            Main.gameState = new InternalLoadScreen();
            Until<InternalGame>(1000);
            Frame();
            return Main.internalGame.player;
        }

        /// <summary>Runs frames until the state is of type T, or fails after the given count.</summary>
        public static T Until<T>(int frames) where T : GameState
        {
            for (int i = 0; i < frames && !(Main.gameState is T); i++)
                Frame();
            return Assert.IsType<T>(Main.gameState);
        }
    }
}
