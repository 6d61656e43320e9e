/*
 * Builds a cave map as a grid of wall flags: Generate fills a grid at random, then reshapes it
 * over several smoothing passes, each computed from the previous grid, and wraps the final grid.
 * GetAllCells hands the result out as Cell objects.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Modular.Utils
{
    /// <summary>
    /// A cave map: random walls, smoothed over several passes by birth and death limits.
    /// </summary>
    public class CellularAutomata
    {
        private readonly bool[,] _walls;

        private CellularAutomata(bool[,] walls)
        {
            _walls = walls;
        }

        /// <summary>
        /// fillPercent is compared with Random.value, so it is a fraction from 0 to 1. Iterations
        /// of 0 return only the random fill, and a negative count skips every pass and returns an
        /// all-empty grid.
        /// </summary>
        public static CellularAutomata Generate(int width, int height, float fillPercent, int birthLimit, int deathLimit, int iterations, bool wallBorder)
        {
            var walls = new bool[width, height];

            // The first pass fills the map at random; each later one reads only the grid of the pass before.
            for (var pass = 0; pass <= iterations; pass++)
            {
                // Writing into a fresh grid keeps neighbour counts in one pass from seeing changes
                // already made in that pass.
                var next = new bool[width, height];

                for (var x = 0; x < width; x++)
                {
                    for (var y = 0; y < height; y++)
                    {
                        var wallNeighbours = CountWallNeighbours(walls, x, y);
                        var isEdge = x == 0 || y == 0 || x == width - 1 || y == height - 1;
                        // With deathLimit 4, a wall with 4 wall neighbours stays a wall; with
                        // birthLimit 4, an empty cell needs 5 to become one. With wallBorder set,
                        // edge cells are walls on every pass.
                        next[x, y] = (wallBorder && isEdge) || (pass == 0
                            ? Random.value < fillPercent
                            : walls[x, y] ? wallNeighbours >= deathLimit : wallNeighbours > birthLimit);
                    }
                }

                walls = next;
            }

            return new CellularAutomata(walls);
        }

        /// <summary>
        /// Cells come lazily, x outer and y inner, one per grid position.
        /// </summary>
        public IEnumerable<Cell> GetAllCells()
        {
            for (var x = 0; x < _walls.GetLength(0); x++)
            {
                for (var y = 0; y < _walls.GetLength(1); y++)
                {
                    yield return new Cell(new Vector2Int(x, y), _walls[x, y]);
                }
            }
        }

        private static int CountWallNeighbours(bool[,] walls, int x, int y)
        {
            var count = 0;

            for (var nx = x - 1; nx <= x + 1; nx++)
            {
                for (var ny = y - 1; ny <= y + 1; ny++)
                {
                    // A neighbour off the map counts as wall.
                    var offMap = nx < 0 || ny < 0 || nx >= walls.GetLength(0) || ny >= walls.GetLength(1);
                    // The off-map test comes first, so the array is never indexed out of range.
                    // The centre cell is skipped, so the count runs from 0 to 8.
                    if ((nx != x || ny != y) && (offMap || walls[nx, ny]))
                    {
                        count++;
                    }
                }
            }

            return count;
        }
    }

    /// <summary>
    /// One cell of a CellularAutomata map.
    /// </summary>
    public class Cell
    {
        public Vector2Int Position { get; }
        public bool IsWall { get; }
        public bool IsEmpty => !IsWall;

        public Cell(Vector2Int position, bool isWall)
        {
            Position = position;
            IsWall = isWall;
        }
    }
}
