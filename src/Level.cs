/*
 * Holds one playable level: a tile grid plus lists of actors, game objects, projectiles, short
 * animations and explosions, each walked by index every frame. initialize must run once before
 * play. It generates tiles for the current world, gathers spawn points from pairs of stacked
 * ground tiles, marks wall extensions and, except in tutorial levels, populates the map through
 * fillLevel. update runs logic for the player, actors, animations and explosions. drawLevel draws
 * in a fixed order and also advances projectiles and game objects, so those two lists only move
 * when the level is drawn.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

using System;
using System.Collections.Generic;

namespace Quararo
{
    /// <summary>
    /// A level contains tiles, enemies, gameobjects
    /// </summary>

    public class Level
    {
        public enum LEVELTYPE : int
        {
            desert = 0,
            cellar = 1,
            moon = 2,
            hell = 3
        }
        /// <summary>
        /// new LEVELTYPE() is value 0, desert, which stays the type for world indexes the
        /// constructor does not match.
        /// </summary>
        public LEVELTYPE type = new LEVELTYPE();
        public bool initialized = false;
        public bool extendInit = false;

        public int percentGenerated = 0;

        public Player player;

        public List<Vector2> roomCenters = new List<Vector2>();
        public List<Actor> actors = new List<Actor>();
        public List<GameObject> gameObjects = new List<GameObject>();
        public List<Projectile> projectiles = new List<Projectile>();
        public List<Animini> animinis = new List<Animini>();

        public List<Vector2> openLocations = new List<Vector2>();
        
        public bool perfectAccuracy = true;
        public bool noLightsUsed = true;
        public int enemiesAlive;

        public int dashCount;

        public PointHolder pointHolder = new PointHolder();

        public bool exitSpawned = false;
        public List<Explosion> explosions = new List<Explosion>();
        /// <summary>
        /// Static pixel radius shared by all levels. Tiles whose top-left corner is farther than
        /// this from the camera or player are not drawn.
        /// </summary>
        public static int drawDistance = 350;
        /// <summary>
        /// Score bonus that shrinks over time while scoring enemies remain; see updateTimeBonus.
        /// </summary>
        public int timeBonus = 2000;
        public Tile[,] tiles = LevelFactory.generateArray(50, 50);

        public Level(int worldIndex, int levelIndex)
        {
            // Resets the static placement flag on Player each time a level is built.
            Player.placed = false;
            
            // Worlds 1 to 3 use the cellar look; world 4 and any other index keep the desert
            // default.
            switch (worldIndex)
            {
                case 1:
                    type = LEVELTYPE.cellar;
                    break;

                case 2:                    
                    type = LEVELTYPE.cellar;
                    break;

                case 3:                    
                    type = LEVELTYPE.cellar;                    
                    break;

                case 4:
                    break;
            }

            initialized = false;
            Info.dark = true;
        }

        public virtual void update(ref Player player_, LEVELTYPE type)
        {            
            player = player_;
            updateTimeBonus();
            countAliveEnemies();
            player.update(this);            
            updateActors();
            updateAniminis();
            updateExplosions();
            updateSoundTimeScale();
        }

        public virtual void initialize()
        {
            if (!initialized)
            {
                //Chooses a certain level generation depending on worldIndex
                switch (Main.internalGame.worldIndex)
                {
                    case 1:
                        LevelFactory.generateLevel(ref roomCenters, ref tiles, 1, 2, 8, 1);
                        break;

                    case 2:
                        LevelFactory.generateLevel(ref roomCenters, ref tiles, 1, 2, 11, 1);
                        break;

                    case 3:
                        LevelFactory.generateLevel(ref roomCenters, ref tiles, 1, 3, 11, 2);
                        break;

                    case 4:
                        LevelFactory.generateTutorialRoom(ref tiles);
                        break;

                    case -2:
                        LevelFactory.generateTutorialRoom(ref tiles);
                        break;
                }

                // Open locations must be gathered after generation, because fillLevel and
                // getOpenLocation take every spawn point from them.
                addOpenLocations();
                initialized = true;

                
                if (!extendInit)
                    assignExtentions();

                if (this is TutorialLevel == false)
                    fillLevel(type);

                if (Main.internalGame.worldIndex == 1)
                    noLightsUsed = false;

                // Starts the camera at the player's position, so draw culling in the first frame
                // is measured from there.
                Camera2D.cameraPos = Main.internalGame.player.position;

            }            
        }

        public virtual void draw()
        {
            drawLevel();
        }

        public virtual void drawLevel()
        {
            drawGround();
            drawShadows();
            drawWallBases();
            drawActors();
            drawProjectiles();
            drawAniminis();
                       
            if (player != null)
                player.draw();

            
            drawExplosions();
            
            // Game objects are drawn and updated here in the draw pass, after explosions and
            // before wall tops.
            updateGameObjects();
            drawTops();
            
        }

        public void updateTimeBonus()
        {
            // Every 60 ticks, while the bonus is positive and scoring enemies remain, it drops by
            // 20 / worldIndex in integer division: 20 in world 1, 10 in world 2, 6 in world 3.
            if (Main.timer % 60 == 0 & timeBonus > 0 && enemiesAlive > 0)
                timeBonus -= 20 / Main.internalGame.worldIndex;
        }

        public void countAliveEnemies()
        {
            int count = 0;

            for (int i = 0; i < actors.Count; i++)
            {
                // Only living enemies with a positive goldWorth count, so enemies worth no gold do
                // not hold back the time bonus.
                if (actors[i] is Enemy && actors[i].alive && ((Enemy)actors[i]).goldWorth > 0)
                    count++;                               
            }

            enemiesAlive = count;
        }

        /// <summary>
        /// Gives the same count as countAliveEnemies but returns it without storing it in
        /// enemiesAlive.
        /// </summary>
        public int getAliveEnemies()
        {
            int count = 0;

            for (int i = 0; i < actors.Count; i++)
            {
                if (actors[i] is Enemy && actors[i].alive && ((Enemy)actors[i]).goldWorth > 0)
                    count++;
            }
            return count;
        }

        public void updateGameObjects()
        {
            // Count is re-read on each pass, so objects added during an update, such as corks or
            // dropped weapons, are drawn and updated in the same pass.
            for (int i = 0; i < gameObjects.Count; i++)
            {
                gameObjects[i].draw();
                gameObjects[i].update();
            }
        }

        public void addGhostChildren(Vector2 pos, int count)
        {
            for (int i = 0; i < count; i++)
            {
                // Each ghost lands at a random point within one tile of pos. A sample that is not
                // on Ground is retried by undoing the increment, so exactly count ghosts are
                // added.
                Vector2 offset = new Vector2(Main.r.Next(Info.tileSize), Main.r.Next(Info.tileSize));
                if (getTileAt(pos + offset) is Ground)
                    actors.Add(new GhostChild(pos + offset - new Vector2(10, 21)));
                else i--;
            }
        }

        public void fillLevel(LEVELTYPE type)
        {
            // Next(1, 4) excludes 4, so 1 to 3 ammo boxes are placed.
            int itemBoxes = Main.r.Next(1,4);
            // Enemy counts scale with intensity. World 1 level 3 has intensity 4, giving 6
            // Outlaws, 2 Crazy, 2 Riflemen, 1 LightTaker and 6 ghost children.
            int intensity = Main.internalGame.worldIndex + Main.internalGame.levelIndex;

            
            if (Main.internalGame.worldIndex == 1)
            {
                if (Main.internalGame.levelIndex > 1)
                    addGhostChildren(getOpenLocation(), 3 + Main.internalGame.levelIndex);

                for (int i = 0; i < 4 + intensity / 2; i++)
                    actors.Add(new Outlaw(getOpenLocation()));

                for (int i = 0; i < intensity / 2; i++)
                    actors.Add(new Crazy(getOpenLocation()));

                for (int i = 0; i < intensity / 2; i++)
                    actors.Add(new Rifleman(getOpenLocation()));

                addSpikes(Main.r.Next(3, 5), Main.r.Next(3, 5), getOpenLocation());

                for (int i = 0; i < intensity / 2 - 1; i++)
                    actors.Add(new LightTaker(getOpenLocation()));
            }

            if (Main.internalGame.worldIndex == 2)
            {
                // Loops with a negative bound add nothing. In world 2 level 1, intensity 3 gives 3
                // / 2 - 2 = -1, so no outlaws. Trap cannons, at levelIndex - 2, likewise start
                // only at level 3.
                for (int i = 0; i < intensity / 2 - 2; i++)
                    actors.Add(new Outlaw(getOpenLocation()));

                for (int i = 0; i < intensity; i++)
                    actors.Add(new Crazy(getOpenLocation()));

                for (int i = 0; i < intensity - 1; i++)
                    actors.Add(new Rifleman(getOpenLocation()));

                for (int i = 0; i < intensity - 1; i++)
                    actors.Add(new Heavy(getOpenLocation()));

                for (int i = 0; i < intensity - 1; i++)
                    actors.Add(new LightTaker(getOpenLocation()));

                addSpikes(Main.r.Next(2, 5), Main.r.Next(2, 5), getOpenLocation());
                // Next(2, 3) always returns 2, so this second patch is 2 by 2 tiles; the first
                // patch is 2 to 4 tiles per side.
                addSpikes(Main.r.Next(2, 3), Main.r.Next(2, 3), getOpenLocation());

                for (int i = 0; i < Main.internalGame.levelIndex - 2; i++)
                    Main.internalGame.currentLevel.gameObjects.Add(new TrapCannon(getOpenLocation()));
                
            }

            if (Main.internalGame.worldIndex == 3)
            {                
                for (int i = 0; i < intensity-4 ; i++)
                    actors.Add(new Rifleman(getOpenLocation()));

                for (int i = 0; i < intensity; i++)
                    actors.Add(new BeamCaster(getOpenLocation()));

                for (int i = 0; i < intensity+1; i++)
                    actors.Add(new LightTaker(getOpenLocation()));

                // Next(2) returns 0 or 1, so one or two pods are added.
                for (int i = 0; i < 1 + Main.r.Next(2); i++)
                    Main.internalGame.currentLevel.actors.Add(new Pod(getOpenLocation()));

                addSpikes(Main.r.Next(2, 3), Main.r.Next(2, 3), getOpenLocation());

                for (int i = 0; i < Main.internalGame.levelIndex-1; i++)
                Main.internalGame.currentLevel.gameObjects.Add(new TrapCannon(getOpenLocation()));
            }


            // Only place boxes and decors if worldIndex > 0
            if (Main.internalGame.worldIndex > 0)
            {
                for (int i = 0; i < itemBoxes; i++)
                    gameObjects.Add(new AmmoBox(getOpenLocation()));

                gameObjects.Add(new ItemBox(getOpenLocation()));
                gameObjects.Add(new ItemBox(getOpenLocation()));

                // The loop starts at a random 0 to 14, so world 1 gets 36 to 50 decor pieces and
                // each later world adds 30. Each piece is offset randomly within its tile so the
                // grass texture stays inside it.
                for (int i = Main.r.Next(15); i < 50 + (Main.internalGame.worldIndex - 1) * 30; i++)
                    gameObjects.Add(new Decor(getOpenLocation() + new Vector2(Main.r.Next(Info.tileSize - Main.desertGrass.Width), Main.r.Next(Info.tileSize - Main.desertGrass.Height)), Main.desertGrass));
            }

            // The rune roll happens in every world, including those skipped by the worldIndex > 0
            // check.
            if (Info.percentChance(50))
                gameObjects.Add(new Rune(getOpenLocation()));

        }

        public Vector2 getOpenLocation()
        {
            try
            {
                // With an empty list, Next(0) returns 0 and the index throws. The catch then falls
                // through to Vector2.Zero, which the caller receives as its spawn point.
                return openLocations[Main.r.Next(openLocations.Count)];
            }
            catch (Exception e)
            {

            }
            return Vector2.Zero;
            
            
        }

        public virtual void addOpenLocations()
        {
            for (int y = 0; y < tiles.GetLength(1); y++)
            {
                for (int x = 0; x < tiles.GetLength(0); x++)
                {
                    // A cell qualifies when it and the cell below are both Ground. It is stored as
                    // the pixel top-left corner of the upper cell.
                    if (tiles[x, y] is Ground && tiles[x, y + 1] is Ground)
                        openLocations.Add(new Vector2(x * Info.tileSize, y * Info.tileSize));
                }
            }
        }

        public void updateExplosions()
        {
            for (int i = 0; i < explosions.Count; i++)
            {
                explosions[i].update();
            }
        }

        public void updateSoundTimeScale()
        {
            // Maps time scale to a pitch offset: a timeScale of 1 gives 0, and 0.5 gives -0.5.
            Sound.timeScalePitch = -1 + Info.timeScale;
        }
                

        public void updateActors()
        {
            for (int i = 0; i < actors.Count; i++)
            {
                actors[i].update(this);
            }
        }

        public void drawExplosions()
        {
            for (int i = 0; i < explosions.Count; i++)
            {
                explosions[i].draw();
            }
        }

        public void createLevel()
        {

        }
               

        public void drawProjectiles()
        {

            // Projectiles are drawn and then updated, so they only move during the draw pass.
            for (int i = 0; i < projectiles.Count; i++)
            {
                projectiles[i].draw();
                projectiles[i].update(this);
            }
        }

        public virtual void drawActors()
        {
            for (int i = 0; i < actors.Count; i++)
            {
                actors[i].draw();
            }
        }

        public void updateAniminis()
        {
            {
                for (int i = 0; i < animinis.Count; i++)
                    animinis[i].update();
            }
        }

        public void drawAniminis()
        {
            {
                for (int i = 0; i < animinis.Count; i++)
                    animinis[i].draw();
            }
        }

        public void drawShadows()
        {
            for (int i = 0; i < actors.Count; i++)
            {
                // Dead actors keep a shadow only if they are enemies flagged shadowOnDeath. The
                // shadow fades with the actor's alpha.
                if (actors[i].alive || (actors[i] is Enemy && ((Enemy)actors[i]).shadowOnDeath))
                {
                    {
                        if (actors[i].drawShadow)
                        Main.spriteBatch.Draw(Main.shadow, actors[i].position + new Vector2(3.5f, 0), null, Color.White * (0.5f * actors[i].alpha), 0, Vector2.Zero, 1, SpriteEffects.None, actors[i].layer + 0.01f);
                    }
                }
            }
            // The player's shadow is drawn unconditionally at half opacity.
            Main.spriteBatch.Draw(Main.shadow, Main.internalGame.player.position + new Vector2(3.5f, 0), null, Color.White * 0.5f, 0, Vector2.Zero, 1, SpriteEffects.None, Main.internalGame.player.layer + 0.01f);
        }

        public void drawGround()
        {
            for (int y = 0; y < tiles.GetLength(1); y++)
            {
                for (int x = 0; x < tiles.GetLength(0); x++)
                {
                    Vector2 tilePos = new Vector2(x * Main.sand.Width, y * Main.sand.Height);
                    // Tile positions use the sand texture's size as the tile pitch. Culling
                    // compares each tile's top-left corner to the camera.
                    if (Vector2.Distance(tilePos,Camera2D.cameraPos) < drawDistance && tiles[x, y] is Ground)
                        tiles[x, y].drawBase(tilePos, type);                    
                }
            }            
        }

        public void drawWallBases()
        {
            for (int y = 0; y < tiles.GetLength(1); y++)
            {
                for (int x = 0; x < tiles.GetLength(0); x++)
                {
                    Vector2 tilePos = new Vector2(x * Main.sand.Width, y * Main.sand.Height);
                    if (Vector2.Distance(tilePos, Camera2D.cameraPos) < drawDistance && tiles[x, y] is Wall)
                        tiles[x, y].drawBase(tilePos, type);                    
                }
            }
        }

        public void assignExtentions()
        {
            // Each check has its own try, so an out-of-range neighbour read skips only that check
            // and the scan continues.
            for (int y = 0; y <= tiles.GetLength(1); y++)
            {
                for (int x = 0; x <= tiles.GetLength(0); x++)
                {
                    try
                    {
                        // A wall with ground directly below is marked not extended.
                        if (tiles[x, y] is Wall && tiles[x, y + 1] is Ground)
                            tiles[x, y].extended = false;
                    }
                    catch (Exception e) { }

                    try //IF GROUND IS BESIDE WALL, MAKE GRAY
                    {
                        // Ground with a wall on its left is tinted gray only when Info.dark is
                        // false at this point; the constructor sets it to true.
                        if (Info.dark == false && tiles[x, y] is Ground && tiles[x - 1, y] is Wall)
                            tiles[x, y].c = Color.Gray;
                    }
                    catch (Exception e) { }
                }
            }
            extendInit = true;
        }

        public void drawTops()
        {
            for (int y = 0; y < tiles.GetLength(1); y++)
            {
                for (int x = 0; x < tiles.GetLength(0); x++)
                {
                    Vector2 tilePos = new Vector2(x * Main.sand.Width, y * Main.sand.Height);
                    // Tops are culled against the player's position rather than the camera, and
                    // every tile type is drawn.
                    if (Vector2.Distance(tilePos, Main.internalGame.player.position) < drawDistance)
                        tiles[x, y].drawTop(tilePos, type);
                }
            }
        }

        public Tile getTileAt(float x, float y)
        {
            try
            {
                // Converts pixels to grid indexes with Info.tileSize, and indexes outside the grid
                // return null. Casting truncates toward zero, so coordinates just below 0 map to
                // index 0.
                return tiles[(int)(x / Info.tileSize), (int)(y / Info.tileSize)];
            }
            catch (Exception e)
            {
            }
            return null;
        }

        public Tile getTileAt(Vector2 pos)
        {
            try
            {
                // Same lookup, using the sand texture's width and height as the tile size.
                return tiles[(int)(pos.X / Main.sand.Width), (int)(pos.Y / Main.sand.Height)];
            }
            catch (Exception e)
            {
            }
            return null;
        }

        public void drawTexts()
        {
            for (int i = 0; i < animinis.Count; i++)
            {
                // Draws only Riser animations whose s is set.
                if (animinis[i] is Riser && ((Riser)animinis[i]).s != null)
                    animinis[i].draw();
            }
        }

        public void addSpikes(int xCount, int yCount, Vector2 topLeftCorner)
        {
            // The pixel corner becomes tile coordinates. With a tile size of 32, (64, 96) becomes
            // (2, 3), and xCount 3 covers columns 2 to 4, clipped at the grid's right and bottom
            // edges. Only Ground cells get a spike trap.
            topLeftCorner /= Info.tileSize;
            for (int x = (int)topLeftCorner.X; x < topLeftCorner.X + xCount && x < tiles.GetLength(0); x++)
                for (int y = (int)topLeftCorner.Y; y < topLeftCorner.Y + yCount && y < tiles.GetLength(1); y++)
                    if (tiles[x, y] is Ground)
                        gameObjects.Add(new SpikeTrap(new Vector2(x * Info.tileSize, y * Info.tileSize)));
        }
    }
}
