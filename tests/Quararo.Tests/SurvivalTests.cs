using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Quararo.Tests
{
    [Collection("Game")]
    public class SurvivalTests
    {
        public SurvivalTests(GameFixture fixture)
        {
        }

        [Fact]
        public void SurvivalInLocationsLoadsTheSurvivalRoomWithAChaingunAnd500PistolAmmoWhereOutlawsKeepSpawning()
        {
            Characters.CURRENTCHARACTER = "Bandit";
            Main.internalGame = new InternalGame(new Bandit());
            MenuState menu = new MenuState();
            Main.gameState = menu;
            Drive.Frame();

            // The mouse on the SURVIVAL label: the camera centred on it, the mouse at the screen centre.
            Camera2D.cameraPos = menu.LOCATIONS_SURVIVAL_RECT.Center.ToVector2();
            Main.screenMousePos = new Vector2(Main.graphics.PreferredBackBufferWidth / 2, Main.graphics.PreferredBackBufferHeight / 2);
            Drive.Frame(Drive.Mouse(ButtonState.Pressed));
            Assert.IsType<SurvivalLoadScreen>(Main.gameState);
            Assert.IsType<SurvivalLevel>(Main.internalGame.currentLevel);

            InternalSurvivalMode game = Drive.Until<InternalSurvivalMode>(1000);
            // The first frame in the room is a spawn frame (Drive adds 1 to the timer; spawnRate is 75).
            Main.timer = 75 * 1001 - 1;
            Drive.Frame();
            Assert.IsType<Chaingun>(game.player.currentWeapon);
            Assert.Equal(500, game.player.AMMO_pistol);
            Assert.Single(game.currentLevel.actors.OfType<Outlaw>());

            for (int i = 0; i < 75; i++)
                Drive.Frame();
            Assert.Equal(2, game.currentLevel.actors.OfType<Outlaw>().Count());
        }
    }
}
