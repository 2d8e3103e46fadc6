/*
 * Tests enemies' guns and the player's blades. An enemy's gun uses the enemy's own ammo. The "ENA"
 * skill does nothing for shots that are not the player's. An enemy's semi-automatic gun waits its
 * fireSpeed whether or not the player's button is down. A blade moves the camera once per swing
 * and hits across the aim angle. Weapons are fired directly with fire(0), after fireTimer or
 * swingTimer is set. ShotsOf counts the current level's projectiles by owner, so a count taken
 * before and after a call shows whether that call fired.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Quararo.Tests
{
    [Collection("Game")]
    public class WeaponFindTests
    {
        public WeaponFindTests(GameFixture fixture)
        {
        }

        /// <summary>
        /// Sixty pixels right of the player and already alerted.
        /// </summary>
        private static Outlaw AlertedOutlawBeside(Player player)
        {
            Outlaw outlaw = new Outlaw(player.position + new Vector2(60, 0));
            outlaw.alerted = true;
            player.currentLevel.actors.Add(outlaw);
            return outlaw;
        }

        private static int ShotsOf(Actor owner)
        {
            // Owner is compared by reference, so the player's shots are never counted for the
            // outlaw.
            return Main.internalGame.currentLevel.projectiles.Count(p => p.owner == owner);
        }

        [Fact]
        public void AGunHeldByAnEnemyFiresOnTheEnemysOwnAmmo()
        {
            Player player = Room.Enter(new Bandit());
            Outlaw outlaw = AlertedOutlawBeside(player);
            Gun[] guns = { new LaserRifle(outlaw), new HandCannon(outlaw), new Chaingun(outlaw) };
            foreach (Gun gun in guns)
            {
                // Only the chaingun has a spinup. Setting it to fireStart lets its fire call be
                // judged on ammo, like the other two guns.
                if (gun is Chaingun chaingun)
                    chaingun.spinup = chaingun.fireStart;
                int shots = ShotsOf(outlaw);
                // The outlaw has no ammo and the player has 80. No shot comes out, and the
                // outlaw's count stays 0.
                outlaw.AMMO_pistol = 0;
                player.AMMO_pistol = 80;
                gun.fire(0);
                Assert.Equal(shots, ShotsOf(outlaw));
                Assert.Equal(0, outlaw.AMMO_pistol);

                outlaw.AMMO_pistol = 5;
                player.AMMO_pistol = 0;
                // The first call may have started the wait, so the timer is cleared before firing
                // on the outlaw's 5 rounds.
                gun.fireTimer = 0;
                gun.fire(0);
                Assert.True(ShotsOf(outlaw) > shots, gun.formalName + " did not fire");
            }
        }

        [Fact]
        public void TheFreeShotSkillRefundsOnlyThePlayersOwnShots()
        {
            Player player = Room.Enter(new Bandit());
            // The player holds "ENA", but every shot in this test belongs to the caster.
            player.skills.Add("ENA");
            BeamCaster caster = new BeamCaster(player.position + new Vector2(60, 0));
            player.currentLevel.actors.Add(caster);
            caster.AMMO_pistol = 500;
            int ammo = player.AMMO_pistol;
            // Silent, so 200 shots in one frame do not take all of the sound voices.
            bool volume = Info.gameVolume;
            Info.gameVolume = false;
            try
            {
                for (int i = 0; i < 200; i++)
                {
                    // Clearing the timer on each pass lets all 200 calls fire.
                    caster.currentWeapon.fireTimer = 0;
                    caster.currentWeapon.fire(0);
                }
            }
            finally
            {
                Info.gameVolume = volume;
            }
            // The player's ammo is unchanged, and no "Free Shot!" riser appears, so none of the
            // caster's shots counted for the skill.
            Assert.Equal(ammo, player.AMMO_pistol);
            Assert.DoesNotContain(player.currentLevel.animinis, a => a is Riser r && r.s == "Free Shot!");
        }

        [Fact]
        public void AnEnemysSemiAutomaticGunWaitsItsFireSpeedWhateverThePlayersButton()
        {
            Player player = Room.Enter(new Bandit());
            Outlaw outlaw = AlertedOutlawBeside(player);
            HandCannon gun = new HandCannon(outlaw);
            try
            {
                Main.ms = new MouseState();
                // With the mouse released, two update and fire pairs give only one shot.
                gun.update(outlaw.ActorCenter, 0, 2);
                gun.fire(0);
                gun.update(outlaw.ActorCenter, 0, 2);
                gun.fire(0);
                Assert.Equal(1, ShotsOf(outlaw));

                // A pressed button makes no difference. Only after fireSpeed + 1 updates does the
                // next fire call shoot.
                Main.ms = Drive.Mouse(ButtonState.Pressed);
                for (int i = 0; i <= gun.fireSpeed; i++)
                    gun.update(outlaw.ActorCenter, 0, 2);
                gun.fire(0);
                Assert.Equal(2, ShotsOf(outlaw));
            }
            finally
            {
                // Main.ms is static, so the mouse is released again even when an assert fails.
                Main.ms = new MouseState();
            }
        }

        private static Melee[] BladesOf(Player player)
        {
            return new Melee[] { new Knife(player), new Katana(player), new Machete(player), new PoisonBlade(player) };
        }

        [Fact]
        public void ABladeSwingKicksTheCameraOnceWhateverTheActorCount()
        {
            Player player = Room.Enter(new Bandit());
            for (int i = 0; i < 20; i++)
                player.currentLevel.actors.Add(new Outlaw(player.position + new Vector2(150, 20 * i)));
            player.aimAngle = MathHelper.TwoPi;
            foreach (Melee blade in BladesOf(player))
            {
                // A large swingTimer is set before each swing.
                blade.swingTimer = 1000;
                Vector2 camera = Camera2D.cameraPos;
                blade.fire(0);
                // Each blade moves the camera X by exactly 1, within 0.001, however many actors
                // are present.
                Assert.True(Math.Abs(Camera2D.cameraPos.X - camera.X - 1) < 0.001f, blade.formalName + " kicked the camera by " + (Camera2D.cameraPos.X - camera.X));
            }
        }

        [Fact]
        public void ABladeSwungDownwardHitsAcrossTheWrapOfTheAimAngle()
        {
            Player player = Room.Enter(new Bandit());
            // Aiming down and a little to the left; the enemy stands down and a little to the right,
            // 0.6 radians off the aim.
            player.aimAngle = MathHelper.PiOver2 + 0.3f;
            float side = MathHelper.PiOver2 - 0.3f;
            // The point 30 pixels from the player's centre in the direction side.
            Vector2 spot = player.ActorCenter + new Vector2((float)Math.Cos(side), (float)Math.Sin(side)) * 30;
            foreach (Melee blade in BladesOf(player))
            {
                Outlaw outlaw = new Outlaw(spot);
                // The centre is set after construction, so the outlaw's middle is exactly on the
                // spot.
                outlaw.ActorCenter = spot;
                player.currentLevel.actors.Add(outlaw);
                // An enemy shot at the same spot, owned by the outlaw, shows which blades take
                // shots over.
                EnemyProjectile shot = new EnemyProjectile(0, spot, 0, outlaw, 1, Color.White);
                player.currentLevel.projectiles.Add(shot);
                float health = outlaw.health;

                blade.swingTimer = 1000;
                blade.fire(0);
                Assert.True(outlaw.health < health, blade.formalName + " missed");
                // For Katana and Machete, the swing makes the player the shot's owner.
                if (blade is Katana || blade is Machete)
                    Assert.Same(player, shot.owner);
                // The outlaw and the shot are removed, so each blade meets a fresh outlaw and a
                // fresh shot.
                player.currentLevel.actors.Remove(outlaw);
                player.currentLevel.projectiles.Remove(shot);
            }
        }
    }
}
