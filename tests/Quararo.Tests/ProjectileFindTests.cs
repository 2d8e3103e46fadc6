/*
 * Checks how shots behave in the room that Room.Enter builds. A rifle shot hits once, a rocket
 * leaves the level at speed, and a laser near a wall neither hits its shooter nor makes more than
 * one impact. The rifle and rocket tests step whole frames with Room.Frame. The laser tests call
 * laser.update on the level once or twice to see a single step. LaserOf adds a laser and clears
 * the level's animinis, so the BulletDestroy effects counted afterwards come only from that laser.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Quararo.Tests
{
    /// <summary>
    /// Shares the one game instance with the other Game classes, one class at a time.
    /// </summary>
    [Collection("Game")]
    public class ProjectileFindTests
    {
        public ProjectileFindTests(GameFixture fixture)
        {
        }

        [Fact]
        public void ARifleShotHitsAnEnemyOnce()
        {
            Player player = Room.Enter(new Bandit());
            // The rifle replaces the first weapon slot and gets 5 rounds, so the round spent can
            // be counted exactly.
            player.weapons[0] = new Rifle(player);
            player.AMMO_rifle = 5;
            Outlaw outlaw = new Outlaw(player.position + new Vector2(50, 0));
            player.currentLevel.actors.Add(outlaw);
            Room.Frame();

            for (int i = 0; i < 16; i++)
            {
                // Recomputed each frame from the current camera transform, so the mouse stays on
                // the outlaw's centre even if the camera moves.
                Main.screenMousePos = Vector2.Transform(outlaw.ActorCenter, Camera2D.GetTransformation(Camera2D.cameraPos, Camera2D.cameraZoom, Camera2D.cameraRotation));
                // The button is pressed only on frame 4, so exactly one shot is fired. The other
                // frames give it time to reach the outlaw 50 pixels away.
                Room.Frame(Drive.Mouse(i == 4 ? ButtonState.Pressed : ButtonState.Released));
            }
            // Ammo goes from 5 to 4 for the one click. Health is checked against a fixed value, so
            // a second hit from the same shot would fail the test.
            Assert.Equal(4, player.AMMO_rifle);
            Assert.Equal(2, outlaw.health);
        }

        [Fact]
        public void ARocketFlyingLongInTheOpenKeepsTheGameRunning()
        {
            Player player = Room.Enter(new Bandit());
            Level level = player.currentLevel;
            // A second dig around the same centre opens more ground, so the rocket can fly a long
            // way before it leaves.
            LevelFactory.digRoom(ref level.tiles, new Vector2(25, 25), 4, 50);
            Rocket rocket = new Rocket(0, new Vector2(30, 25 * Info.tileSize + 5), 0.8f, player, 1f);
            level.projectiles.Add(rocket);

            // Stops as soon as the rocket is gone, and after 200 frames at most.
            for (int i = 0; i < 200 && level.projectiles.Contains(rocket); i++)
                Room.Frame();
            Assert.DoesNotContain(rocket, level.projectiles);
            // Its speed has grown past 14 by the time it leaves the level.
            Assert.True(rocket.speed > 14);
        }

        /// <summary>A laser of the player's, as the Phaser fires it, put where the test needs it.</summary>
        private static Laser LaserOf(Player player, float angle, Vector2 position)
        {
            Laser laser = new Laser(angle, position, 7f, player, 1);
            player.currentLevel.projectiles.Add(laser);
            // Clears the impact effects, so each BulletDestroy count below starts from zero.
            player.currentLevel.animinis.Clear();
            return laser;
        }

        [Fact]
        public void ALaserFiredAwayFromAWallDoesNotHitItsShooter()
        {
            Player player = Room.Enter(new Cosmonaut());
            Level level = player.currentLevel;
            // The room's left wall ends at x 525; the shooter stands against it, firing right.
            player.ActorCenter = new Vector2(535, 625);
            // The laser starts at x 528, between the wall's edge at 525 and the shooter's centre
            // at 535, so it passes through the shooter.
            Laser laser = LaserOf(player, 0, new Vector2(528, 625));
            Vector2 push = player.velocity;

            laser.update(level);
            laser.update(level);
            Assert.Contains(laser, level.projectiles);
            // The shooter's velocity is unchanged and no impact appears, so the laser did not hit
            // its own shooter.
            Assert.Equal(push, player.velocity);
            Assert.DoesNotContain(level.animinis, a => a is BulletDestroy);
        }

        [Fact]
        public void ALaserBouncingOffAWallMakesOneImpact()
        {
            Player player = Room.Enter(new Cosmonaut());
            Level level = player.currentLevel;
            // The room's right wall starts at x 825 and its bottom wall at y 825.
            Laser laser = LaserOf(player, 0, new Vector2(820, 700));
            laser.update(level);
            Assert.True(laser.velocity.X < 0);
            Assert.Single(level.animinis, a => a is BulletDestroy);

            // With y growing downward, PiOver2 aims at the bottom wall. LaserOf clears the effects
            // again, so the single impact counted here belongs to this laser.
            laser = LaserOf(player, MathHelper.PiOver2, new Vector2(700, 820));
            laser.update(level);
            Assert.True(laser.velocity.Y < 0);
            Assert.Single(level.animinis, a => a is BulletDestroy);
        }
    }
}
