/*
 * Drives the live game frame by frame to check how creatures find things: the K key during play,
 * two light takers sharing two lamps, the shopkeeper's dialogue closing with distance, and
 * Wonkey's boomerang timing. Each test builds a level with Room.Enter, adds actors or objects
 * straight into that level's lists, and then steps frames and reads the resulting state.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Quararo.Tests
{
    /// <summary>
    /// The "Game" collection gives every test class here the one shared GameFixture, so the tests
    /// run one after another against the same static Main.
    /// </summary>
    [Collection("Game")]
    public class ActorFindTests
    {
        /// <summary>
        /// Asking for the fixture makes xUnit build the shared game before the test runs; the body
        /// needs nothing from it.
        /// </summary>
        public ActorFindTests(GameFixture fixture)
        {
        }

        [Fact]
        public void KDuringPlayKillsNoOne()
        {
            Player player = Room.Enter(new Bandit());
            Outlaw outlaw = new Outlaw(player.position + new Vector2(40, 0));
            player.currentLevel.actors.Add(outlaw);

            // An outlaw stands 40 px to the player's right while K is held, so both healths
            // staying above zero shows the key hurts neither.
            Room.Frame(Keys.K);
            Assert.True(player.health > 0);
            Assert.True(outlaw.health > 0);
        }

        [Fact]
        public void TwoLightTakersNearTwoLampsLockOneLampEach()
        {
            Player player = Room.Enter(new Bandit());
            Level level = player.currentLevel;
            LightSource first = new LightSource(player.position + new Vector2(-40, 0), LightSource.LightSourceType.torch);
            LightSource second = new LightSource(player.position + new Vector2(40, 0), LightSource.LightSourceType.torch);
            level.gameObjects.Add(first);
            level.gameObjects.Add(second);
            // Each taker is 40 px above or below the player and each lamp is 40 px to the left or
            // right, so both lamps are about 56.6 px from each taker and nearness alone cannot
            // split them.
            LightTaker one = new LightTaker(player.position + new Vector2(0, 40));
            LightTaker other = new LightTaker(player.position + new Vector2(0, -40));
            level.actors.Add(one);
            level.actors.Add(other);

            // A creature's centre is set at the end of its first update, and it looks from its second.
            Drive.Frame();
            Drive.Frame();
            Assert.NotNull(one.target);
            Assert.NotNull(other.target);
            // The targets differ and both lamps are marked targeted, so the second taker must have
            // passed over the lamp the first one had claimed.
            Assert.NotSame(one.target, other.target);
            Assert.True(first.targeted && second.targeted);
        }

        [Fact]
        public void WalkingAwayFromTheShopkeeperClosesItsDialogueButNoOther()
        {
            Player player = Room.Enter(new Bandit());
            ShopKeeper shop = new ShopKeeper(player.position + new Vector2(20, 0));
            player.currentLevel.actors.Add(shop);

            Drive.Press(Keys.E);
            Assert.Equal("Shopkeeper", Main.internalGame.activeDialogueBox.name);
            // Moving the shopkeeper 100 px down puts it out of talking range, and the next frame
            // drops its box.
            shop.position += new Vector2(0, 100);
            Drive.Frame();
            Assert.Null(Main.internalGame.activeDialogueBox);

            // A box with a different name, handed in directly, must survive the frame, which shows
            // the distance check closes only the shopkeeper's own box.
            DialogueBox other = new DialogueBox("No Lights Level Completion! +50 Corks", null, "[Nocturnal]", 2);
            Main.internalGame.activeDialogueBox = other;
            Drive.Frame();
            Assert.Same(other, Main.internalGame.activeDialogueBox);
        }

        [Fact]
        public void WonkeysBoomerangCaughtLateStaysOutItsFullTimeOnTheNextThrow()
        {
            Player player = Room.Enter(new Bandit());
            Wonkey wonkey = new Wonkey(player.position + new Vector2(0, 60));
            wonkey.liveTimer = 300;
            player.currentLevel.actors.Add(wonkey);

            // Out for 400 frames, the boomerang comes back to the boss's hand.
            wonkey.hasBoomerang = false;
            wonkey.lostTimer = 400;
            // The boomerang starts at the boss's position plus (8, 16), the same body point the
            // boss test checks its corks against.
            player.currentLevel.projectiles.Add(new Boomerang(0, wonkey.position + new Vector2(8, 16), -0.5f, wonkey, 1, Color.White));
            Drive.Frame();
            Assert.True(wonkey.hasBoomerang);

            // The loop stops on the first frame the boss no longer holds the boomerang, or after
            // 210 frames, so the next count starts at the throw.
            for (int i = 0; i < 210 && wonkey.hasBoomerang; i++)
                Drive.Frame();
            Assert.False(wonkey.hasBoomerang);

            // Thrown again, it is not called back before its 500 frames.
            for (int i = 0; i < 150; i++)
                Drive.Frame();
            // 150 frames is well short of the 500 it should stay out, so the boomerang must still
            // be away.
            Assert.False(wonkey.hasBoomerang);
        }
    }
}
