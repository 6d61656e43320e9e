/*
 * Holds one resource tile's graphics and position and counts the damage it has taken.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

namespace Modular.Game.Fields
{
    public class ResourceTile
    {
        public string ResourceName { get; }
        public Tile Tile { get; }
        public Tile[] BreakingTiles { get; }
        public Vector3Int Position { get; }

        /// <summary>
        /// Accumulated break power; it only grows, and the tile breaks once it exceeds the number
        /// of breaking frames, so with no frames the first hit breaks it.
        /// </summary>
        private int _breakCount;
        private int _breakAmount => BreakingTiles.Length;

        public ResourceTile(string resourceName, Tile tile, Tile[] breakingTiles, Vector3Int position)
        {
            ResourceName = resourceName;
            Tile = tile;
            BreakingTiles = breakingTiles;
            Position = position;
        }

        public bool TryBreak(int breakPower = 1)
        {
            _breakCount += breakPower;

            return _breakCount > _breakAmount;
        }

        public Tile GetBreakingTile()
        {
            if (_breakCount > _breakAmount)
            {
                return null;
            }

            // Reads the frame for the current count, so it must follow at least one TryBreak call;
            // with power 2 and three frames, the first hit shows frame 1.
            return BreakingTiles[_breakCount - 1] != null ? BreakingTiles[_breakCount - 1] : null;
        }
    }
}
