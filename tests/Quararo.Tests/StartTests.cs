/*
 * Checks that loading content filled the fonts, the light mask and the lighting effect's lightMask
 * parameter. It also checks that Enter on the splash opens the tutorial's load screen with a
 * Cannibal until the tutorial is complete, and the menu after that.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Quararo.Tests
{
    [Collection("Game")]
    public class StartTests
    {
        /// <summary>
        /// Kept, because the test reads the fixture's Game for the lighting effect.
        /// </summary>
        private readonly GameFixture fixture;

        public StartTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ContentLoadsAndSplashGivesWayToTheTutorialOnAFirstRunAndToTheMenuAfter()
        {
            Assert.NotNull(Main.bigFont);
            Assert.NotNull(Main.lightMask);
            Assert.NotNull(fixture.Game.lightingEffect.Parameters["lightMask"]);

            // The flag is static and chooses where the splash leads, so it is set before each of
            // the two cases.
            Info.tutorialComplete = false;
            Main.gameState = new Splash();
            Drive.Press(Keys.Enter);
            Assert.IsType<InternalLoadScreen>(Main.gameState);
            Assert.IsType<Cannibal>(Main.internalGame.player);

            Info.tutorialComplete = true;
            Main.gameState = new Splash();
            Drive.Press(Keys.Enter);
            Assert.IsType<MenuState>(Main.gameState);
        }
    }
}
