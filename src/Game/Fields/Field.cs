/*
 * Tracks the breakable resource tiles of one generated field and updates its tilemap as they are
 * hit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;

namespace Modular.Game.Fields
{
    public class Field
    {
        public string Name { get; }

        private Tile _backgroundTile;
        private Dictionary<Vector3Int, ResourceTile> _resourceTiles;
        private Tilemap _tilemap;

        public Field(string name, Tile backgroundTile, Dictionary<Vector3Int, ResourceTile> resourceTiles, Tilemap tilemap)
        {
            Name = name;

            _backgroundTile = backgroundTile;
            _resourceTiles = resourceTiles;
            _tilemap = tilemap;
        }

        /// <summary>
        /// Positions not in the dictionary are ignored; a hit either removes a tile that has taken
        /// more hits than it has breaking frames and draws the background there, or draws its next
        /// breaking frame. With three frames and power 1, hits one to three show frames 0, 1 and 2,
        /// and the fourth clears it.
        /// </summary>
        public void BreakTile(Vector3Int position, int breakPower = 1)
        {
            if (!_resourceTiles.TryGetValue(position, out var tile))
            {
                return;
            }

            if (tile.TryBreak(breakPower))
            {
                _resourceTiles.Remove(position);
                _tilemap.SetTile(tile.Position, _backgroundTile);
            }
            else
            {
                _tilemap.SetTile(tile.Position, tile.GetBreakingTile());
            }
        }
    }
}
