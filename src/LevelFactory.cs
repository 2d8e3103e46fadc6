/*
 * Carves tile maps for levels. generateArray returns a grid filled with Wall tiles, and the
 * generator methods turn cells into Ground through digRoom and digHallway. The random generators
 * branch rooms out from a center point kept in the Vector2 list, and every generator ends with
 * createBorder, which walls the outer ring again. Each stage writes a fixed value (10, 50, 70 or
 * 100) to the shared percentGenerated field, so the field shows the last stage reached rather than
 * a measured fraction. All randomness comes from Main.r.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace Quararo
{
    public static class LevelFactory
    {
        public static int percentGenerated = 0;
        
        /// <summary>
        /// Seeds the list with the map center, then on each outer pass adds rooms that branch from
        /// list[0], the center, each joined to it by an L-shaped hallway. Because every step adds
        /// to the list, i stays below list.Count and only the break ends a pass: roomSize 3 gives
        /// 13 rooms per pass. The list is never cleared, so it ends up holding the center plus
        /// every room center.
        /// </summary>
        public static void generateLevel(ref List<Vector2> list, ref Tile[,] tiles_, int roomSize, int iterations, int density, int hallwayWidth)
        {
            createRoomCenter(ref tiles_, ref list);

            for (int j = 0; j < iterations; j++)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // Next's upper bound is exclusive, so the offset runs from -density to
                    // density-1 on each axis; density must not be negative.
                    Vector2 end = new Vector2(list[0].X + Main.r.Next(-density, density), list[0].Y + Main.r.Next(-density, density));
                    list.Add(end);
                    // Room extents fall between 2 and roomSize*2-1 and between 2 and roomSize*3-1
                    // (2 when the upper bound is 2 or 3); roomSize below 1 makes Next throw.
                    digRoom(ref tiles_, end, Main.r.Next(2, roomSize * 2), Main.r.Next(2, roomSize * 3));
                    // Hallway widths range from 1 to hallwayWidth-1, or are exactly 1 when
                    // hallwayWidth is 1; hallwayWidth must be at least 1.
                    digHallway(ref tiles_, list[0], end, Main.r.Next(1, hallwayWidth), Main.r.Next(1, hallwayWidth));

                    if (i == roomSize * 4) { break; }
                }
            }

            createBorder(ref tiles_);
        }

        /// <summary>
        /// Same scheme as generateLevel, with a pass that ends at i == roomSize * 2 and the list
        /// cleared after each pass. Room extents come from Main.r.Next(n) and can be 0, and a zero
        /// extent makes digRoom carve nothing.
        /// </summary>
        public static void generateCompactRoomBasedLevel(ref List<Vector2> list, ref Tile[,] tiles_, int roomSize, int iterations, int density, int hallwayWidth)
        {
            createRoomCenter(ref tiles_, ref list);

            for (int j = 0; j < iterations; j++)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    Vector2 end = new Vector2(list[0].X + Main.r.Next(-density, density), list[0].Y + Main.r.Next(-density, density));
                    list.Add(end);
                    digRoom(ref tiles_, end, Main.r.Next(roomSize * 2), Main.r.Next(roomSize * 3));
                    digHallway(ref tiles_, list[0], end, Main.r.Next(1, hallwayWidth), Main.r.Next(1, hallwayWidth));

                    if (i == roomSize * 2) { break; }
                }
                list.Clear();
            }

            createBorder(ref tiles_);
        }

        public static void oldGeneration(ref List<Vector2> list, ref Tile[,] tiles_, int roomDistance, int iterations, int density, int hallwayWidth)
        {
            createRoomCenter(ref tiles_, ref list);

            for (int j = 0; j < iterations; j++)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // Room centers are uniform within a margin of roomDistance*2 from every edge,
                    // so each map dimension must be at least roomDistance*4 or Next throws.
                    Vector2 end = new Vector2(Main.r.Next(roomDistance * 2, tiles_.GetLength(0) - roomDistance * 2), Main.r.Next(roomDistance * 2, tiles_.GetLength(1) - roomDistance * 2));
                    createRoomCenter(ref tiles_, ref list);
                    list.Add(end);
                    digRoom(ref tiles_, end, Main.r.Next(roomDistance * 3), Main.r.Next(roomDistance * 3));
                    digHallway(ref tiles_, list[0], end, Main.r.Next(1, hallwayWidth), Main.r.Next(1, hallwayWidth));

                    if(i == roomDistance*2) { break; }
                }
                list.Clear();
            }

            createBorder(ref tiles_);

        }

        /// <summary>
        /// Overwrites every cell on the outer ring with a new light-gray Wall, including any Ground
        /// dug there.
        /// </summary>
        public static void createBorder(ref Tile[,] map)
        {
            for (int i = 0; i < map.GetLength(1); i++)
            {
                for (int j = 0; j < map.GetLength(0); j++)
                {
                    if (j == 0 || i == 0 || j == map.GetLength(0) - 1 || i == map.GetLength(1) - 1)
                    {
                        map[j, i] = new Wall();
                        int gray = 230;
                        map[j, i].c = new Color(gray, gray, gray);
                    }
                }
            }

            percentGenerated = 100;
        }

        public static void createRoomCenters(ref Tile[,] map, ref List<Vector2> list, int roomCount)
        {
            int width = map.GetLength(0);
            int height = map.GetLength(1);
            for (int i = 0; i < roomCount; i++)
            {
                list.Add(new Vector2(Main.r.Next(width), Main.r.Next(height)));
            }
        }

        public static void createRoomCenter(ref Tile[,] map, ref List<Vector2> list)
        {
            int width = map.GetLength(0);
            int height = map.GetLength(1);

            // Uses integer division, so a 51-by-51 map gives (25, 25).
            list.Add(new Vector2(width / 2, height / 2));
        }

        public static Tile[,] generateArray(int width, int height)
        {
            Tile[,] tempArray = new Tile[width, height];

            for (int i = 0; i < tempArray.GetLength(1); i++)
            {
                for (int j = 0; j < tempArray.GetLength(0); j++)
                {
                    tempArray[j, i] = new Wall();
                }
            }
            percentGenerated = 10;
            return tempArray;
        }

        /// <summary>
        /// Offsets run from -w/2 up to w-1 on each axis, so the room is not centered: yWidth 8
        /// around row 25 covers rows 21 to 32. yWidth spans rows (Y) and xWidth spans columns (X).
        /// Writes outside the array throw and the catch skips them, so rooms near an edge are
        /// clipped.
        /// </summary>
        public static void digRoom(ref Tile[,] map, Vector2 center, int yWidth, int xWidth)
        {
            for (int i = -yWidth / 2; i < yWidth; i++)
            {
                for (int j = -xWidth / 2; j < xWidth; j++)
                {
                    try
                    {
                        map[(int)center.X + j, (int)center.Y + i] = new Ground();
                    }
                    catch (Exception) { }
                }
            }

            percentGenerated = 50;

        }

        /// <summary>
        /// Digs an L shape. The first leg runs along X from start to end over rows startingPos.Y to
        /// startingPos.Y+yWidth-1. The second runs along Y over columns endingPos.X to
        /// endingPos.X+xWidth-1. Each leg stops one short of the end coordinate, and an axis on
        /// which start and end match gets no leg.
        /// </summary>
        public static void digHallway(ref Tile[,] map, Vector2 startingPos, Vector2 endingPos, int yWidth, int xWidth)
        {
            // The result is discarded; the call only advances Main.r.
            Main.r.Next(100);

            // One try covers both legs, so the first out-of-range cell ends the hallway there, and
            // nothing after it is dug.
            try
            {

                for (int i = (int)startingPos.X; i != endingPos.X; incDec(ref i, startingPos, endingPos, 0))
                {
                    for (int k = 0; k < yWidth; k++)
                    {
                        map[i, (int)startingPos.Y + k] = new Ground();
                    }
                }

                for (int j = (int)startingPos.Y; j != endingPos.Y; incDec(ref j, startingPos, endingPos, 1))
                {
                    for (int k = 0; k < xWidth; k++)
                    {
                        map[(int)endingPos.X + k, j] = new Ground();
                    }
                }
            }

            catch (Exception) { }

            percentGenerated = 70;
        }

        /// <summary>
        /// Moves variable one step toward end on axis 0 (X) or 1 (Y). It leaves variable unchanged
        /// when the two coordinates match or the dimension is anything else.
        /// </summary>
        public static void incDec(ref int variable, Vector2 start, Vector2 end, int dimension)
        {
            if (dimension == 0)
            {
                if (start.X < end.X)
                {
                    variable += 1;
                }

                if (start.X > end.X)
                {
                    variable -= 1;
                }
            }

            if (dimension == 1)
            {
                if (start.Y < end.Y)
                {
                    variable += 1;
                }

                if (start.Y > end.Y)
                {
                    variable -= 1;
                }
            }
        }

        public static void generateTutorialRoom(ref Tile[,] tiles_)
        {
            // An 8-by-8 digRoom around (25, 25) clears rows and columns 21 to 32.
            digRoom(ref tiles_, new Vector2(25, 25), 8, 8);
            createBorder(ref tiles_);
            percentGenerated = 100;
        }

        public static void generateWineRoom(ref Tile[,] tiles_)
        {
            digRoom(ref tiles_, new Vector2(25, 20), 4, 4);
            // Start and end share X, so only the vertical leg is dug: columns 25 and 26 from row
            // 20 to row 34.
            digHallway(ref tiles_, new Vector2(25, 20), new Vector2(25, 35), 1, 2);
            createBorder(ref tiles_);
            percentGenerated = 100;
        }

        public static void generateSurvivalRoom(ref Tile[,] tiles_)
        {
            digRoom(ref tiles_, new Vector2(25, 25), 8, 8);
            createBorder(ref tiles_);
            percentGenerated = 100;
        }

        public static void generateBossRoom(ref Tile[,] tiles_, int size)
        {
            // size is used for both extents.
            digRoom(ref tiles_, new Vector2(25, 25), size, size);
            createBorder(ref tiles_);
            percentGenerated = 100;
        }

    }
}
