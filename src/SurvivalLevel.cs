/*
 * Endless arena level. It builds a survival room, gives the player a chaingun, and each frame
 * spawns outlaws at a rate that speeds up over time before running the base level update.
 */
using System;
using Microsoft.Xna.Framework;

namespace Quararo
{

    public class SurvivalLevel : Level
    {
        public int spawnRate = 75;

        public SurvivalLevel()
            : base(-2, -2)
        {
        }

        public override void draw()
        {
            base.draw();
        }

        public override void drawActors()
        {
            base.drawActors();
        }


        public override void drawLevel()
        {
            base.drawLevel();
        }

        public override void initialize()
        {
            if (!initialized)
            {
                Info.dark = true;
                LevelFactory.generateSurvivalRoom(ref tiles);
                initialized = true;
                addOpenLocations();

                if (!extendInit)
                    assignExtentions();

                type = LEVELTYPE.cellar;
                Main.internalGame.player.weapons[0] = new Chaingun(Main.internalGame.player);
            }
        }

        public int lastKillCount;
        public override void update(ref Player player_, LEVELTYPE type)
        {
            // Forces world index -1 every frame, overriding whatever the game set.
            Main.internalGame.worldIndex = -1;
            player = player_;
            // Every spawnRate ticks, pistol ammo is reset to 500 and an outlaw spawns. On ticks
            // also divisible by 500, fireSpeed drops by one, but not below 4.
            if (Main.timer % spawnRate == 0 )
            {
                player.AMMO_pistol = 500;
                if (player.currentWeapon.fireSpeed > 4 && Main.timer % 500 == 0)
                    player.currentWeapon.fireSpeed--;

                Main.internalGame.currentLevel.actors.Add(new Outlaw(Main.internalGame.currentLevel.getOpenLocation()));
            }
            try
            {
                // Comparing with last frame's count drops one extra chaingun only on the tick the
                // kill count reaches 10.
                if(player.killCount == 10 && lastKillCount == 9)
                    Main.internalGame.currentLevel.gameObjects.Add(new IdleWeapon(new Chaingun(null), player.position));
                lastKillCount = player.killCount; 
            }
            catch (Exception e)
            {
            }
            // spawnRate shrinks by one every 150 ticks until it reaches 20.
            if(Main.timer % 150 == 0 && spawnRate > 20)
                spawnRate--;
                base.update(ref player_, type);
                initialize();

                Main.internalGame.player.cloakTimer = 1000;
        }
    }
}
