/*
 * Builds a 64 by 64 cave field: a cellular automaton marks cells as empty or wall, empty cells get
 * the background tile, and each wall cell gets a resource picked by WeightedRandom from the main
 * resource and the other resources. Every wall tile placed is also recorded as a ResourceTile
 * keyed by its position, and that dictionary, the background tile and the tilemap form the
 * returned Field.
 */
using Modular.Game.Fields;
using Modular.Scriptables;
using Modular.Utils;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Tilemaps;

namespace Modular.Game.Generation
{
    public class CaveGenerator : IFieldGenerator
    {
        private const int CaveSize = 64;

        public Field Generate(FieldConfig fieldConfig, Tilemap tilemap)
        {
            var resourceTiles = new Dictionary<Vector3Int, ResourceTile>();

            var map = CellularAutomata.Generate(CaveSize, CaveSize, 0.45f, 4, 4, 5, true).GetAllCells();

            // The main resource always has weight 1 and the others add their appearRate, so rates
            // 0.5 and 0.25 give weights 1, 0.5 and 0.25.
            var weights = new List<float>() { 1f };
            weights.AddRange(fieldConfig.otherResources.Select(resource => resource.appearRate));

            // This list must keep the same order as weights, so that a picked index maps to
            // the matching resource.
            var resources = new List<ResourceConfig>() { fieldConfig.mainResource };
            resources.AddRange(fieldConfig.otherResources);

            foreach (var cell in map)
            {
                var position = new Vector3Int(cell.Position.x, cell.Position.y, 0);

                if (cell.IsEmpty)
                {
                    tilemap.SetTile(position, fieldConfig.backgroundTile);
                }
                else if (cell.IsWall)
                {
                    var selected = WeightedRandom.Select(weights.ToArray());
                    var resource = resources[selected];
                    
                    tilemap.SetTile(position, resource.tile);
                    resourceTiles.Add(position, new ResourceTile(resource.resourceName, resource.tile, resource.breakingTiles, position));
                }
            }

            return new Field(fieldConfig.fieldName, fieldConfig.backgroundTile, resourceTiles, tilemap);
        }
    }
}
