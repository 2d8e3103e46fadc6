/*
 * A weapon lying in the level, waiting to be picked up. The constructor picks a texture by the
 * weapon's type and a depth layer from its height on the map. update shows a prompt when the
 * player is near and calls activate on a fresh press of E. activate either turns a duplicate into
 * ammo or stores the weapon in the player's slot array, dropping the held weapon as a new
 * IdleWeapon. getRandomWeapon returns a new, ownerless weapon chosen by world and chance, and
 * activate is where the owner gets set.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Quararo
{
    public class IdleWeapon:GameObject
    {
        public Weapon weapon;

        public Texture2D texture;

        public int life;

        public string name;

        public IdleWeapon(Weapon weapon, Vector2 pos) : base(pos)
        {
            this.weapon = weapon;
            position = pos;
            // The type tests run in order and the first match supplies the texture; a weapon
            // matching none gets null.
            texture = weapon is Pistol ? Main.pistol : (weapon is AutoCannon ? Main.autocannon : (weapon is AutoShotgun ? Main.autoshotgun : (weapon is Derringer ? Main.derrenger : (weapon is DoubleShotgun? Main.doubleShotgun:(weapon is Dynamite? Main.dynamite : (weapon is DynamiteRevolver? Main.dynamiteRevolver : (weapon is QuickActionRifle? Main.quickActionRifle : (weapon is Rifle ? Main.rifle : (weapon is LaserRifle ? Main.laserRifle : (weapon is SawbladeLauncher ? Main.sawbladeLauncher : (weapon is EmptyHand ? Main.gibA : (weapon is Chaingun ? Main.chaingun : (weapon is HandCannon ? Main.handcannon : (weapon is Thompson ? Main.thompson : (weapon is Machete ? Main.sword : (weapon is TripMineWeapon ? Main.tripMineFront : (weapon is Tacticool ? Main.tacticool : (weapon is AutoCannonMKII? Main.autocannonmkII : (weapon is Knife? Main.knife : (weapon is Sniper ? Main.sniper : (weapon is Phaser ? Main.phaser : (weapon is Revolver? Main.revolver : (weapon is Katana? Main.katana : (weapon is PoisonBlade? Main.poisonBlade : (weapon is RocketLauncher? Main.rocketLauncher : (weapon is Flamethrower? Main.flamethrower : (weapon is Shotgun? Main.shotgun : null)))))))))))))))))))))))))));
            name = weapon.formalName;
            // Depth falls as the weapon's bottom edge moves down the level: with a level 800
            // pixels tall and the bottom edge at 400, layer is 1 - 0.5 - 0.01 = 0.49. Under a
            // BackToFront sort, lower values draw on top, so items lower on screen cover those
            // above them.
            layer = 1-(position.Y + texture.Height) / (Main.internalGame.currentLevel.tiles.GetLength(1) * Info.tileSize) - 0.01f;
        }
        public override void activate()
        {
            base.activate();
            // The counter rises on every activation, including the ammo-refill path below, which
            // removes the pickup early.
            Main.internalGame.currentLevel.pointHolder.weaponHandler++;
            // A matching name refills ammo instead of picking up a duplicate. An empty slot 0 is
            // passed over; an empty slot 1 makes the name lookup throw, the catch swallows it, and
            // control falls through to the normal pickup.
            try
            {
                if (Main.internalGame.player.weapons[0] != null && weapon.formalName.Equals(Main.internalGame.player.weapons[0].formalName))
                {
                    AmmoBox.giveAmmo(Main.internalGame.player.weapons[0].weaponType);
                    Main.internalGame.currentLevel.gameObjects.Remove(this);
                    return;
                }
                else if (weapon.formalName.Equals(Main.internalGame.player.weapons[1].formalName))
                {
                    AmmoBox.giveAmmo(Main.internalGame.player.weapons[1].weaponType);
                    Main.internalGame.currentLevel.gameObjects.Remove(this);
                    return;
                }
            }
            catch(Exception)
            {
 
            }
            // With both slots filled, the held weapon is dropped at the player's center as a new
            // pickup, so it is swapped out rather than discarded.
            if (Main.internalGame.player.currentWeapon != null && Main.internalGame.player.weapons[1] != null)
            {
                Main.internalGame.currentLevel.gameObjects.Add(new IdleWeapon(Main.internalGame.player.currentWeapon, Main.internalGame.player.ActorCenter));
            }
            // With slot 1 empty, the weapon in slot 0 moves to slot 1 and slot 0 is cleared before
            // the new weapon is written at weaponIndex.
            if (Main.internalGame.player.weapons[1] == null)
            {
                Main.internalGame.player.weapons[1] = Main.internalGame.player.weapons[0];
                Main.internalGame.player.weapons[0] = null;
            }
            // Weapons from getRandomWeapon carry a null owner; the player becomes owner here,
            // before the weapon enters a slot, because Gun methods read owner.
            weapon.owner = Main.internalGame.player;

            Main.internalGame.player.weapons[Main.internalGame.player.weaponIndex] = weapon;
            Main.internalGame.currentLevel.gameObjects.Remove(this);

            Main.internalGame.currentLevel.animinis.Add(new Riser(position, name, 1, Info.weaponTierToColor(weapon.weaponTier)));

            Sound.playSound(Main.reloadSfx, 0, 0, 0.5f);
            Sound.playSound(Main.wallImpactSfx, 0);
        }
        public override void update()
        {
            // Together with the check below, this keeps the prompt and pickup off for the first 75
            // updates.
            life++;
            
            if (Vector2.Distance(position + new Vector2(texture.Width / 2, texture.Height / 2), Main.internalGame.player.ActorCenter) < 25 && life > 75)
            {
                Main.spriteBatch.Draw(Main.exclamation, position + new Vector2(texture.Width / 2 - Main.exclamation.Width / 2, 0 - Main.exclamation.Height), Color.White);
                // Comparing this frame's keyboard state with the previous one triggers only on the
                // press itself, so holding E picks up once; ItemBox.pickupWait must also have run
                // out.
                if (Main.ks.IsKeyDown(Keys.E) && Main.oks.IsKeyUp(Keys.E) && ItemBox.pickupWait <= 0)
                {
                    activate();

                    Main.internalGame.currentLevel.animinis.Add(new Cloud(position));
                }
            }
            // Only the top-left corner is tested; if it lies in a Wall tile, the pickup moves to
            // the player's center.
            if (Main.internalGame.currentLevel.getTileAt(position.X, position.Y) is Wall)
            {
                position = Main.internalGame.player.ActorCenter;
            }
            base.update();
        }
        public override void draw()
        {

            Main.spriteBatch.Draw(texture, position, null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, layer);
            // A 30% black copy one pixel to the right forms a shadow; its layer is 0.01 higher,
            // which places it behind the weapon under a BackToFront sort.
            Main.spriteBatch.Draw(texture, position + new Vector2(1, 0), null, Color.Black * 0.3f, 0, Vector2.Zero, 1, SpriteEffects.None, layer + 0.01f);

            // Holding Q near the pickup shows its description, centered horizontally on the
            // weapon's left edge.
            if (Vector2.Distance(position + new Vector2(texture.Width / 2, texture.Height / 2), Main.internalGame.player.ActorCenter) < 25 && Main.ks.IsKeyDown(Keys.Q))
            {
                Main.spriteBatch.DrawString(Main.smallFont, weapon.description, position - new Vector2(Main.smallFont.MeasureString(weapon.description).X / 2, 0), Color.White);
            }
            base.draw();
        }
        public static Weapon getRandomWeapon(int chanceOverRide)
        {
            // Tiers are tried from rarest to commonest. A tier is entered when the world index
            // reaches it, chanceOverRide names it, or a percent roll passes (3% for the top tier,
            // 8% for the middle; the bottom tier has no roll). If the roll inside a tier lands in
            // no range, the method falls through to the next tier.
            if (Main.internalGame.worldIndex >= 3 || chanceOverRide == 3 ||Info.percentChance(3))
            {
                // Next(-10, 220) yields -10 to 219; for example, t = 40 falls in 21..50 and
                // returns a LaserRifle.
                int t = Main.r.Next(-10, 220);
                if (Info.between(t, -10, 20))
                {
                    return new HandCannon(null);
                }
                if (Info.between(t, 21, 50))
                {
                    return new LaserRifle(null);
                }
                if (Info.between(t, 51, 67))
                {
                    return new DoubleShotgun(null);
                }
                if (Info.between(t, 71, 100))
                {
                    return new Chaingun(null);
                }
                if (Info.between(t, 100, 130))
                {
                    return new SawbladeLauncher(null);
                }
                if (Info.between(t, 130, 160))
                {
                    return new DynamiteRevolver(null);
                }
                if (Info.between(t, 160, 180))
                {
                    return new Sniper(null);
                }
                if (Info.between(t, 180, 200))
                {
                    return new RocketLauncher(null);
                }
                if (Info.between(t, 180, 220))
                {
                    return new Flamethrower(null);
                }
            }
            if (Main.internalGame.worldIndex >= 2 || chanceOverRide == 2 || Info.percentChance(8))
            {
                // z runs from 0 to 139; z = 70 lands in 61..85 and gives a Thompson.
                int z = Main.r.Next(140);
                if (Info.between(z, 0, 20))
                {
                    return new Derringer(null);
                }
                if (Info.between(z, 21, 40))
                {
                    return new TripMineWeapon(null);
                }
                if (Info.between(z, 41, 60))
                {
                    return new AutoShotgun(null);
                }
                if (Info.between(z, 61, 85))
                {
                    return new Thompson(null);
                }
                if (Info.between(z, 85, 100))
                {
                    return new QuickActionRifle(null);
                }
                if (Info.between(z, 101, 120))
                {
                    return new Machete(null);
                }
                if (Info.between(z, 120, 140))
                {
                    return new PoisonBlade(null);
                }
            }
            if (Main.internalGame.worldIndex >= 1 || chanceOverRide == 1)
            {
                int q = Main.r.Next(125);
                if (Info.between(q, 0, 20))
                {

                    // Within this range, a further 20% roll upgrades the AutoCannon to the MKII.
                    return Info.percentChance(20) ? (Weapon)new AutoCannonMKII(null) : new AutoCannon(null);
                }
                if (Info.between(q, 21, 40))
                {
                    return new Dynamite(null);
                }
                if (Info.between(q, 41, 70))
                {
                    return new Shotgun(null);
                }
                if (Info.between(q, 71, 80))
                {
                    return new Knife(null);
                }
                if (Info.between(q, 81, 100))
                {
                    return new Rifle(null);
                }
                if (Info.between(q, 101, 104))
                {
                    return new Machete(null);
                }
                if (Info.between(q, 104, 120))
                {
                    return new Revolver(null);
                }
                if (Info.between(q, 122, 125))
                {
                    return new Tacticool(null);
                }
            }
            // This is reached when no tier is entered or every roll inside the tiers misses its
            // ranges; with worldIndex 0 and chanceOverRide 0, a call lands here unless the 3% or
            // 8% roll passes.
            return new Pistol(null);
        }
    }
}
