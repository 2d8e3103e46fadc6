/*
 * Drives a run from a level's exit through the score screen and skill menu to the next level, and
 * tests the shopkeeper that a lit rune calls. Each test starts with StartLevel, then adds an Exit
 * or a Rune straight into the current level's gameObjects through ExitAt or RuneAt, placed on the
 * player. Input goes through Drive's frame, press and until helpers. A click is always made as a
 * released frame at Main.worldMousePos followed by a pressed frame. The game's state lives in
 * static members of Main, Characters and SkillPointMenu, and the tests read and set those members
 * directly.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Quararo.Tests
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another, so tests never run side by side
    /// on the shared static game state.
    /// </summary>
    [Collection("Game")]
    public class ProgressTests
    {
        /// <summary>
        /// The fixture is asked for but not kept; the tests reach the game only through static
        /// members.
        /// </summary>
        public ProgressTests(GameFixture fixture)
        {
        }

        /// <summary>A new run at the given level, loaded by the load screen, with the player placed.</summary>
        private static Player StartLevel(int world, int level)
        {
            // This is set on every start, so the character does not depend on what an earlier test
            // left in this static.
            Characters.CURRENTCHARACTER = "Cannibal";
            return Drive.StartRun(Characters.getNewChar(), world, level);
        }

        private static Exit ExitAt(Player player)
        {
            // The player's centre, moved by half the exit texture's width and height, so the exit
            // sits over the spot where the player stands.
            Exit exit = new Exit(player.ActorCenter - new Vector2(Main.exit.Width / 2, Main.exit.Height / 2));
            // Added straight to the level's objects, so the exit is in the level that the frames
            // are running.
            Main.internalGame.currentLevel.gameObjects.Add(exit);
            return exit;
        }

        [Fact]
        public void EnterAtTheExitGivesTheScoreThenASkillRankThenTheNextLevel()
        {
            Player player = StartLevel(1, 1);
            player.currentGold = 100;
            // With 100 gold, one frame is enough for the player to hold one skill point. That
            // point is why the score screen later leads to the skill menu.
            Drive.Frame();
            Assert.Equal(1, player.skillPoints);
            ExitAt(player);

            // One Enter at the exit opens the score screen, and levelIndex has already moved on to
            // 2 at that moment.
            Drive.DrawnFrame(new MouseState(), Keys.Enter);
            Assert.IsType<PointMenu>(Main.gameState);
            Assert.Equal(2, Main.internalGame.levelIndex);
            Drive.Press(Keys.Enter);
            // Waits at most 200 frames for the skill menu; the score is checked only after the
            // score screen has run.
            SkillPointMenu skills = Drive.Until<SkillPointMenu>(200);
            Assert.True(player.score > 0);

            // A click at this point gives one vitality rank and adds "DSN" to the player's skills.
            Main.worldMousePos = new Vector2(30, 165);
            Drive.DrawnFrame(new MouseState());
            Drive.DrawnFrame(Drive.Mouse(ButtonState.Pressed));
            Assert.Equal(1, skills.vitalityPoints);
            Assert.Contains("DSN", player.skills);

            // A click here, once a rank is spent, leaves the menu for the load screen, which ends
            // at world 1 level 2.
            Main.worldMousePos = new Vector2(305, 245);
            Drive.DrawnFrame(new MouseState());
            Drive.DrawnFrame(Drive.Mouse(ButtonState.Pressed));
            Assert.IsType<InternalLoadScreen>(Main.gameState);
            Drive.Until<InternalGame>(1000);
            Assert.Equal(1, Main.internalGame.worldIndex);
            Assert.Equal(2, Main.internalGame.levelIndex);
        }

        [Fact]
        public void LevelCountsPerWorldAndWhereTheScoreScreenLeads()
        {
            Player player = StartLevel(1, 4);
            Exit exit = ExitAt(player);
            // The indices are set by hand, so activate is checked at the end of each world. World
            // 3 level 4 goes to level 5, then to world 4 level 1, so world 3 has five levels.
            // World 1 level 4 goes straight to world 2 level 1, so world 1 has four.
            Main.internalGame.worldIndex = 3;
            Main.internalGame.levelIndex = 4;
            exit.activate();
            Assert.Equal(3, Main.internalGame.worldIndex);
            Assert.Equal(5, Main.internalGame.levelIndex);
            exit.activate();
            Assert.Equal(4, Main.internalGame.worldIndex);
            Assert.Equal(1, Main.internalGame.levelIndex);
            Main.internalGame.worldIndex = 1;
            Main.internalGame.levelIndex = 4;
            exit.activate();
            Assert.Equal(2, Main.internalGame.worldIndex);
            Assert.Equal(1, Main.internalGame.levelIndex);

            // No skill point: the score screen goes straight to the next load.
            Assert.Equal(0, player.skillPoints);
            // With no skill point, Enter on the score screen leads to the load screen within 200
            // frames.
            Drive.Press(Keys.Enter);
            Drive.Until<InternalLoadScreen>(200);
            Assert.IsType<Level>(Main.internalGame.currentLevel);

            // The skill menu gives one rank per visit and lets the player on only after it.
            SkillPointMenu.pointSpent = false;
            // pointSpent is static and is reset just above. The menu is then set as the game state
            // by hand, so no rank has been spent on this visit.
            Main.gameState = Main.internalGame.skillPointMenu;
            // The point that left the menu in the first test does nothing here, because no rank
            // has been spent yet.
            Main.worldMousePos = new Vector2(305, 245);
            Drive.DrawnFrame(new MouseState());
            Drive.DrawnFrame(Drive.Mouse(ButtonState.Pressed));
            Assert.IsType<SkillPointMenu>(Main.gameState);
            // Two clicks on two different ranks. Only the first is granted: damagePoints ends at 1
            // and mobilityPoints at 0.
            Main.worldMousePos = new Vector2(30, 245);
            Drive.DrawnFrame(new MouseState());
            Drive.DrawnFrame(Drive.Mouse(ButtonState.Pressed));
            Main.worldMousePos = new Vector2(30, 225);
            Drive.DrawnFrame(new MouseState());
            Drive.DrawnFrame(Drive.Mouse(ButtonState.Pressed));
            Assert.Equal(1, Main.internalGame.skillPointMenu.damagePoints);
            Assert.Equal(0, Main.internalGame.skillPointMenu.mobilityPoints);
            Assert.Contains("TP", player.skills);
        }

        /// <summary>
        /// Unlike ExitAt, this centres the rune on the player's bottom centre, not on the player's
        /// centre.
        /// </summary>
        private static Rune RuneAt(Player player)
        {
            Rune rune = new Rune(player.ActorCenterBottom - new Vector2(Main.rune.Width / 2, Main.rune.Height / 2));
            Main.internalGame.currentLevel.gameObjects.Add(rune);
            return rune;
        }

        [Fact]
        public void ALightOnARuneCallsTheShopkeeperWhoseRelicRightShiftUses()
        {
            Player player = StartLevel(1, 1);
            Level level = Main.internalGame.currentLevel;
            Rune rune = RuneAt(player);

            // A light placed on the rune activates it and brings in exactly one ShopKeeper.
            Drive.Press(Keys.Space);
            Assert.True(rune.activated);
            Actor keeper = Assert.Single(level.actors, a => a.GetType().Name == "ShopKeeper");

            Drive.Press(Keys.E);
            // The keeper is matched by type name, and its offer is read by reflection from the
            // public itemsForSale field.
            List<string> offer = (List<string>)keeper.GetType().GetField("itemsForSale").GetValue(keeper);
            Assert.Equal(3, offer.Distinct().Count());
            // At least one of these three is among any three of the five relics of world 1.
            int slot = offer.FindIndex(i => i == "Cloak" || i == "Soul Flame" || i == "Luz");
            // Left, Up and Right buy slots 0, 1 and 2. For example, a Soul Flame found at index 1
            // is bought with Up.
            Drive.Press(new[] { Keys.Left, Keys.Up, Keys.Right }[slot]);
            // The player holds only the bought relic, and the keeper leaves the level after the
            // sale.
            Assert.Equal(new[] { offer[slot] }, player.items);
            Assert.DoesNotContain(keeper, level.actors);

            Main.worldMousePos = player.ActorCenter;
            // RightShift uses the held relic, and the items list ends empty.
            Drive.Press(Keys.RightShift);
            Assert.Empty(player.items);
        }

        [Fact]
        public void TheShopkeeperServesOneRelicOnlyAndARuneCallsHimOnce()
        {
            Player player = StartLevel(1, 1);
            Level level = Main.internalGame.currentLevel;
            Rune rune = RuneAt(player);
            Drive.Press(Keys.Space);
            Drive.Press(Keys.Space);
            // The second light still leaves a single keeper, so a rune calls him only once.
            Actor keeper = Assert.Single(level.actors, a => a.GetType().Name == "ShopKeeper");

            // A relic already held: no offer, and the arrows buy nothing.
            player.items.Add("Teleport");
            // Because a relic is already held, E shows this message instead of an offer. Left then
            // buys nothing, and the keeper stays.
            Drive.Press(Keys.E);
            Assert.Equal("It appears you already have a relic", Main.internalGame.activeDialogueBox.message);
            Drive.Press(Keys.Left);
            Assert.Equal(new[] { "Teleport" }, player.items);
            Assert.Contains(keeper, level.actors);

            // Teleport stays until its charges are spent.
            player.teleportsLeft = 0;
            // With no teleports left, one frame is enough to drop the relic.
            Drive.Frame();
            Assert.Empty(player.items);

            // Walking away closes the offer.
            Drive.Press(Keys.E);
            // Moving 50 pixels down between E and the arrow key closes the dialogue, and nothing
            // is bought.
            player.position += new Vector2(0, 50);
            Drive.Press(Keys.Right);
            Assert.Empty(player.items);
            Assert.Null(Main.internalGame.activeDialogueBox);
        }
    }
}
