/*
 * Forces the player's death and checks the death overview: banking of corks, retry as the same
 * character, a revival item, and the tri-boss retry, followed by the pause menu's keys. StartLevel
 * sets Characters.CURRENTCHARACTER before calling getNewChar, so the retry's character can be
 * compared with the chosen one. Death comes from setting health to zero and stepping frames until
 * the overview state appears.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Quararo.Tests
{
    [Collection("Game")]
    public class DeathPauseTests
    {
        public DeathPauseTests(GameFixture fixture)
        {
        }

        /// <summary>A new run as the given character, loaded by the load screen, with the player placed.</summary>
        private static Player StartLevel(string character, int world)
        {
            // getNewChar reads this name, so it has to be set before the call.
            Characters.CURRENTCHARACTER = character;
            return Drive.StartRun(Characters.getNewChar(), world, 1);
        }

        [Fact]
        public void DeathBanksTheCorksAndTheOverviewRetriesAsTheSameCharacterOrGoesToTheMenu()
        {
            Player player = StartLevel("Ranger", 1);
            Info.totalMoney = 100;
            player.lifeGold = 40;
            player.health = 0;
            // Allows up to 150 frames for the death to lead into the overview.
            DeathOverviewScene overview = Drive.Until<DeathOverviewScene>(150);
            // The banked 100 plus the 40 from this life gives 140.
            Assert.Equal(140, Info.totalMoney);

            // R starts over: a new load screen holding a new Ranger at level 1.
            Drive.Press(Keys.R);
            Assert.IsType<InternalLoadScreen>(Main.gameState);
            Assert.IsType<Ranger>(Main.internalGame.player);
            Assert.NotSame(player, Main.internalGame.player);
            Assert.Equal(1, Main.internalGame.levelIndex);

            // R left the overview, so it is put back to test Escape from the same screen.
            Main.gameState = overview;
            Drive.Press(Keys.Escape);
            Assert.IsType<MenuState>(Main.gameState);
        }

        [Fact]
        public void RevivalsBankNothingTwiceAndTheTriBossRetryIsTheCannibal()
        {
            Player player = StartLevel("Bandit", 1);
            Info.totalMoney = 100;
            player.lifeGold = 40;
            player.items.Add("Second Chance");
            player.health = 0;
            // After 105 frames the game is still running, with health restored to 1 and Second
            // Chance used up.
            for (int i = 0; i < 105; i++)
                Drive.Frame();
            Assert.Same(Main.internalGame, Main.gameState);
            Assert.Equal(1, player.health);
            Assert.Empty(player.items);
            player.health = 0;
            Drive.Until<DeathOverviewScene>(150);
            // Still 140 after the second death, so the revival banked nothing and the 40 counted
            // once.
            Assert.Equal(140, Info.totalMoney);

            // World -2 is the tri-boss run that the menu starts; retrying from it gives a Cannibal
            // with "MMA" and keeps world -2.
            Main.internalGame.worldIndex = -2;
            Drive.Press(Keys.R);
            Assert.IsType<Cannibal>(Main.internalGame.player);
            Assert.Equal(-2, Main.internalGame.worldIndex);
            Assert.Contains("MMA", Main.internalGame.player.skills);

            // With no enemy left alive the player comes back at once.
            player = StartLevel("Bandit", 1);
            // With every enemy dead, the next frames bring the player straight back instead of
            // showing the overview.
            foreach (Actor actor in Main.internalGame.currentLevel.actors)
                actor.health = 0;
            Drive.Frame();
            player.health = 0;
            Drive.Frame();
            Drive.Frame();
            Assert.True(player.alive);
            Assert.Equal(1, player.health);
        }

        [Fact]
        public void EscapeOrUPausesEscapeResumesAndEnterTwiceQuitsToTheMenu()
        {
            StartLevel("Bandit", 1);
            InternalGame game = Main.internalGame;

            // Press sends an up frame before the down frame, so each Escape reads as a new press.
            Drive.Press(Keys.Escape);
            Assert.IsType<Pause>(Main.gameState);
            Drive.Press(Keys.Escape);
            Assert.Same(game, Main.gameState);

            Drive.Press(Keys.U);
            Assert.IsType<Pause>(Main.gameState);
            // The first Enter leaves the game paused; only the second one quits to the menu.
            Drive.Press(Keys.Enter);
            Assert.IsType<Pause>(Main.gameState);
            Drive.Press(Keys.Enter);
            Assert.IsType<MenuState>(Main.gameState);
        }
    }
}
