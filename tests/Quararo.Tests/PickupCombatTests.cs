/*
 * Checks picking up chests, floor weapons and ammo boxes, which hands refuse pickups, and shooting
 * enemies until the exit appears. GoldChestAtFeetOf centres a gold chest on the player's bottom
 * centre, LyingAt centres a weapon on the player's centre, and OutlawAt adds an enemy at an offset
 * from the player. Shots aim by turning the target's centre into a screen point through the camera
 * transform.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Quararo.Tests
{
    [Collection("Game")]
    public class PickupCombatTests
    {
        public PickupCombatTests(GameFixture fixture)
        {
        }

        private static ItemBox GoldChestAtFeetOf(Player player)
        {
            // Half the closed chest texture is subtracted, so the chest's centre, not its corner,
            // lands at the player's feet.
            ItemBox chest = new ItemBox(player.ActorCenterBottom - new Vector2(Main.chestClosed.Width / 2, Main.chestClosed.Height / 2));
            // A plain gold chest, not special, gives out the 13 corks that the tests count.
            chest.type = "gold";
            chest.special = false;
            player.currentLevel.gameObjects.Add(chest);
            return chest;
        }

        private static IdleWeapon LyingAt(Player player, Weapon weapon)
        {
            ItemBox.pickupWait = 0;
            IdleWeapon lying = new IdleWeapon(weapon, player.ActorCenter - new Vector2(weapon.texture.Width / 2, weapon.texture.Height / 2));
            // A life of 100 lets E take the weapon; the refusal test sets 0 and the weapon stays
            // on the floor.
            lying.life = 100;
            player.currentLevel.gameObjects.Add(lying);
            return lying;
        }

        [Fact]
        public void EOpensAChestAndItsCorksAreCollected()
        {
            Player player = Room.Enter(new Bandit());
            ItemBox chest = GoldChestAtFeetOf(player);
            Room.Frame(Keys.E);
            Assert.True(chest.open);
            // Opening the chest puts 13 corks into the level at once.
            Assert.Equal(13, player.currentLevel.gameObjects.Count(g => g is Cork));

            for (int i = 0; i < 120; i++)
                Room.Frame();
            Assert.DoesNotContain(player.currentLevel.gameObjects, g => g is Cork);
            // Each collected cork adds one to lifeGold, so the 13 corks give 13.
            Assert.Equal(13, player.lifeGold);
        }

        [Fact]
        public void EPicksUpAFloorWeaponOrRefillsTheAmmoOfOneHeld()
        {
            Player player = Room.Enter(new Bandit());
            IdleWeapon shotgun = LyingAt(player, new Shotgun(null));
            Room.Frame(Keys.E);
            // The shotgun replaces the first slot, and the pistol held there is dropped back to
            // the floor as an IdleWeapon.
            Assert.IsType<Shotgun>(player.weapons[0]);
            Assert.Same(player, player.weapons[0].owner);
            Assert.DoesNotContain(shotgun, player.currentLevel.gameObjects);
            Assert.Contains(player.currentLevel.gameObjects, g => g is IdleWeapon w && w.weapon is Pistol);

            int shells = player.AMMO_shells;
            LyingAt(player, new Shotgun(null));
            // An empty frame before E makes the second E a new press.
            Room.Frame();
            Room.Frame(Keys.E);
            // A second shotgun while one is held adds 9 shells and leaves both slots as they were.
            Assert.Equal(shells + 9, player.AMMO_shells);
            Assert.IsType<Shotgun>(player.weapons[0]);
            Assert.IsType<Knife>(player.weapons[1]);
        }

        [Fact]
        public void WalkingOverAnAmmoBoxAddsAmmo()
        {
            Player player = Room.Enter(new Bandit());
            // The box is 40 px to the right and centred on the player's height, so holding D walks
            // straight into it within 60 frames.
            AmmoBox box = new AmmoBox(player.ActorCenter + new Vector2(40, -Main.ammoBox.Height / 2));
            player.currentLevel.gameObjects.Add(box);
            int ammo = player.AMMO_pistol;
            for (int i = 0; i < 60 && player.currentLevel.gameObjects.Contains(box); i++)
                Room.Frame(Keys.D);
            Assert.DoesNotContain(box, player.currentLevel.gameObjects);
            // Walking over the box adds 21 to pistol ammo.
            Assert.Equal(ammo + 21, player.AMMO_pistol);
        }

        [Fact]
        public void PickupsRefuseAMeleeHandAFreshDropAndAnOpenedChest()
        {
            Player player = Room.Enter(new Bandit());
            // Slot 1 holds the knife, and an ammo box under a melee hand stays untouched.
            player.weaponIndex = 1;
            AmmoBox box = new AmmoBox(player.ActorCenter - new Vector2(Main.ammoBox.Width / 2, Main.ammoBox.Height / 2));
            player.currentLevel.gameObjects.Add(box);
            int ammo = player.AMMO_pistol;
            for (int i = 0; i < 10; i++)
                Room.Frame();
            Assert.Contains(box, player.currentLevel.gameObjects);
            Assert.Equal(ammo, player.AMMO_pistol);
            player.currentLevel.gameObjects.Remove(box);

            IdleWeapon rifle = LyingAt(player, new Rifle(null));
            // A life of 0 stands for a fresh drop, which E must not pick up.
            rifle.life = 0;
            Room.Frame();
            Room.Frame(Keys.E);
            Assert.Contains(rifle, player.currentLevel.gameObjects);

            player.currentLevel.gameObjects.Remove(rifle);
            ItemBox chest = GoldChestAtFeetOf(player);
            Room.Frame(Keys.E);
            // A second E on the open chest adds no corks, so the count stays at 13.
            Room.Frame(Keys.E);
            Assert.Equal(13, player.currentLevel.gameObjects.Count(g => g is Cork));
        }

        private static Outlaw OutlawAt(Player player, Vector2 offset)
        {
            Outlaw outlaw = new Outlaw(player.position + offset);
            player.currentLevel.actors.Add(outlaw);
            return outlaw;
        }

        /// <summary>Aims at the target for a few frames, clicks once, and lets the shot fly.</summary>
        private static void ShootAt(Actor target)
        {
            // The click comes on frame 4 of 16, and the 11 frames after it let the shot reach the
            // target.
            for (int i = 0; i < 16; i++)
            {
                // The screen point is computed again every frame, so the aim stays on the target
                // wherever the camera moves.
                Main.screenMousePos = Vector2.Transform(target.ActorCenter, Camera2D.GetTransformation(Camera2D.cameraPos, Camera2D.cameraZoom, Camera2D.cameraRotation));
                Room.Frame(Drive.Mouse(i == 4 ? ButtonState.Pressed : ButtonState.Released));
            }
        }

        [Fact]
        public void ShotsHurtAndKillAnEnemyAndTheLastDeathOpensTheExit()
        {
            Player player = Room.Enter(new Sharpshooter());
            Outlaw outlaw = OutlawAt(player, new Vector2(50, 0));
            Room.Frame();
            ShootAt(outlaw);
            // One shot leaves the outlaw at 2 health, and no exit appears while it lives.
            Assert.Equal(2, outlaw.health);
            Assert.DoesNotContain(player.currentLevel.gameObjects, g => g is Exit);

            ShootAt(outlaw);
            ShootAt(outlaw);
            // Two more shots kill it, the player's kill count rises to 1, and the level gets its
            // exit.
            Assert.False(outlaw.alive);
            Assert.Equal(1, player.killCount);
            Assert.Contains(player.currentLevel.gameObjects, g => g is Exit);
        }

        [Fact]
        public void TheExitWaitsForTheLastEnemyThatPaysCorks()
        {
            Player player = Room.Enter(new Bandit());
            Outlaw first = OutlawAt(player, new Vector2(50, 0));
            Outlaw second = OutlawAt(player, new Vector2(-50, 0));
            Outlaw worthless = OutlawAt(player, new Vector2(0, 50));
            // A goldWorth of 0 makes this outlaw one the exit does not wait for.
            worthless.goldWorth = 0;
            Room.Frame();
            first.health = 0;
            Room.Frame();
            Assert.False(first.alive);
            Assert.DoesNotContain(player.currentLevel.gameObjects, g => g is Exit);

            second.health = 0;
            Room.Frame();
            // The exit opens once the second paying outlaw dies, even though the worthless one is
            // still alive.
            Assert.Contains(player.currentLevel.gameObjects, g => g is Exit);
            Assert.True(worthless.alive);
        }
    }
}
