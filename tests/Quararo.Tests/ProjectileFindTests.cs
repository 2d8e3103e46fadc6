using Microsoft.Xna.Framework;
using Xunit;

namespace Quararo.Tests
{
    [Collection("Game")]
    public class ProjectileFindTests
    {
        public ProjectileFindTests(GameFixture fixture)
        {
        }

        [Fact]
        public void ARocketFlyingLongInTheOpenKeepsTheGameRunning()
        {
            Player player = Room.Enter(new Bandit());
            Level level = player.currentLevel;
            LevelFactory.digRoom(ref level.tiles, new Vector2(25, 25), 4, 50);
            Rocket rocket = new Rocket(0, new Vector2(30, 25 * Info.tileSize + 5), 0.8f, player, 1f);
            level.projectiles.Add(rocket);

            for (int i = 0; i < 200 && level.projectiles.Contains(rocket); i++)
                Room.Frame();
            Assert.DoesNotContain(rocket, level.projectiles);
            Assert.True(rocket.speed > 14);
        }
    }
}
