/*
 * Builds a boss arena level. The constructor picks a boss name from the current world index.
 * initialize runs its body once, guarded by the inherited initialized flag: it generates the room,
 * marks the level dark and of cellar type, places two blue fire pits, and spawns the matching boss
 * actors near tile (25, 25). World index -2 selects the "tri" fight, which spawns all three bosses
 * together.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo
{
    class BossLevel : Level
    {
        /// <summary>
        /// Stays empty when the world index is not 1, 2, 3 or -2. initialize then still builds a
        /// size-10 room, but no boss is added.
        /// </summary>
        public string bossType = "";

        public BossLevel() : base(0, 0)
        {
            switch (Main.internalGame.worldIndex)
            {
                case 1: bossType = "wonkey"; break;
                case 2: bossType = "honkey"; break;
                case 3: bossType = "bonkey"; break;
                case -2: bossType = "tri"; break;
            }
        }

        public override void initialize()
        {
            if (!initialized)
            {
                Info.dark = true;

                if (bossType.Equals("honkey"))
                {
                    // "honkey" passes 8 to generateBossRoom. Every other name, including "tri" and
                    // the empty name, passes 10.
                    LevelFactory.generateBossRoom(ref tiles, 8);
                }
                else if (bossType.Equals("bonkey"))
                {
                    LevelFactory.generateBossRoom(ref tiles, 10);
                }
                else if (bossType.Equals("wonkey"))
                {
                    LevelFactory.generateBossRoom(ref tiles, 10);
                }
                else
                {
                    LevelFactory.generateBossRoom(ref tiles, 10);
                }

                // Once this flag is true, later calls to initialize skip the whole setup block.
                initialized = true;

                addOpenLocations();
                // assignExtentions only runs when extendInit is still false.
                if (!extendInit) assignExtentions();
                

                type = LEVELTYPE.cellar;

                // The anchor is the pixel position of tile (25, 25), which is (625, 625) with
                // tileSize 25. The first pit sits at (620, 545) and the second at (710, 545), 90
                // px to its right.
                LightSource torch1 = new LightSource(new Vector2(25 * Info.tileSize, 25 * Info.tileSize) - new Vector2(5, 80), LightSource.LightSourceType.firepit);
                torch1.texture = Main.firePitBlue;
                torch1.color = Color.Cyan;
                this.gameObjects.Add(torch1);
                LightSource torch2 = new LightSource(new Vector2(25 * Info.tileSize, 25 * Info.tileSize) - new Vector2(-85, 80), LightSource.LightSourceType.firepit);
                torch2.texture = Main.firePitBlue;
                torch2.color = Color.Cyan;
                this.gameObjects.Add(torch2);

                this.gameObjects.Add(torch1);
                this.gameObjects.Add(torch2);

                switch(bossType)
                {
                    // Each boss spawns at anchor - (-30, 80), which is (655, 545) with tileSize
                    // 25, between the two pits.
                    case "wonkey": actors.Add(new Wonkey(new Vector2(25 * Info.tileSize, 25 * Info.tileSize) - new Vector2(-30,80))); break;
                    case "bonkey": actors.Add(new Bonkey(new Vector2(25 * Info.tileSize, 25 * Info.tileSize) - new Vector2(-30, 80))); break;
                    case "honkey": actors.Add(new Honkey(new Vector2(25 * Info.tileSize, 25 * Info.tileSize) - new Vector2(-30, 80))); break;
                    // All three bosses are created at the same point, so they overlap when the
                    // fight starts.
                    case "tri":
                        actors.Add(new Wonkey(new Vector2(25 * Info.tileSize, 25 * Info.tileSize) - new Vector2(-30, 80)));
                        actors.Add(new Bonkey(new Vector2(25 * Info.tileSize, 25 * Info.tileSize) - new Vector2(-30, 80)));
                        actors.Add(new Honkey(new Vector2(25 * Info.tileSize, 25 * Info.tileSize) - new Vector2(-30, 80))); break;
                }

                
            }
        }
    }
}
