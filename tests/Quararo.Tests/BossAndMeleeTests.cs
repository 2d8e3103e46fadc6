/*
 * Loads level 4 of world 1 through the real load screen and checks that its boss is there, that
 * Wonkey's corks drop and get collected, and where a knife hit's damage number appears.
 * EnterBossRoomOfWorld1 starts each test on a new InternalGame with a Cannibal, so no earlier
 * run's level carries over.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Quararo.Tests
{
    [Collection("Game")]
    public class BossAndMeleeTests
    {
        private readonly GameFixture fixture;

        public BossAndMeleeTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>A new run loaded at level 4 of world 1 (its boss room), played up to its first frame.</summary>
        private static Level EnterBossRoomOfWorld1()
        {
            Drive.StartRun(new Cannibal(), 1, 4);
            return Main.internalGame.currentLevel;
        }

        [Fact]
        public void TheBossLevelOfWorld1HoldsWonkey()
        {
            Level level = EnterBossRoomOfWorld1();
            Assert.IsType<BossLevel>(level);
            Assert.Single(level.actors.OfType<Wonkey>());
        }

        [Fact]
        public void AWonkeyKilledNearThePlayerDropsCorksAtItsBodyThatThePlayerCollects()
        {
            Level level = EnterBossRoomOfWorld1();
            Wonkey wonkey = level.actors.OfType<Wonkey>().Single();
            Player player = Main.internalGame.player;
            int gold = player.currentGold;

            // With health at zero, the next frame runs the boss's death, and that death drops the
            // corks.
            wonkey.health = 0;
            Drive.Frame();
            Cork[] corks = level.gameObjects.OfType<Cork>().ToArray();
            Assert.NotEmpty(corks);
            // Every cork must be within 1 px of the boss position plus (8, 16).
            Assert.All(corks, c => Assert.True(Vector2.Distance(c.position, wonkey.position + new Vector2(8, 16)) < 1));

            // Corks move in the level's draw pass.
            for (int i = 0; i < 300 && level.gameObjects.OfType<Cork>().Any(); i++)
            {
                Drive.Frame();
                // Corks move only in draw, so without this call the loop would run all 300 frames
                // and the corks would stay put.
                Main.gameState.draw();
            }
            Assert.Empty(level.gameObjects.OfType<Cork>());
            // Each collected cork adds one to currentGold, so gold rises by exactly the number
            // dropped.
            Assert.Equal(gold + corks.Length, player.currentGold);
        }

        [Fact]
        public void AKnifeHitPutsItsDamageNumberAtTheEnemy()
        {
            Level level = EnterBossRoomOfWorld1();
            // Emptying the actors removes Wonkey too, so only the outlaw added below can take the
            // swing.
            level.actors.Clear();
            Player player = Main.internalGame.player;

            // Right click takes out the knife; the swing is ready 40 frames later.
            Drive.Frame(Drive.Mouse(ButtonState.Released, ButtonState.Pressed));
            for (int i = 0; i < 45; i++)
                Drive.Frame();
            Assert.IsType<Knife>(player.currentWeapon);

            Outlaw outlaw = new Outlaw(player.position + new Vector2(5, 0));
            level.actors.Add(outlaw);
            Drive.Frame();
            // A single frame with the left button down swings the knife at the outlaw standing 5
            // px to the right.
            Drive.Frame(Drive.Mouse(ButtonState.Pressed));

            // Health left at 1 and a Riser reading "2" together tie the number to this hit.
            Assert.Equal(1f, outlaw.health);
            Riser riser = level.animinis.OfType<Riser>().Single(r => r.s == "2");
            // The number must start inside the outlaw's hit circle around its centre, not at the
            // player or the origin.
            Assert.True(Vector2.Distance(riser.position, outlaw.ActorCenter) < outlaw.hitCircleRadius, "Riser at " + riser.position);
        }
    }
}
