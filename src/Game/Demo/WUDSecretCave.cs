/*
 * Regenerates a cave on demand: Generate takes the Tilemap on the grid's first child, clears every
 * tile on it and has CaveGenerator fill it again from the field config, doing nothing when the
 * grid has no children.
 */
using Modular.Game.Generation;
using Modular.Scriptables;
using UnityEngine;
using UnityEngine.Tilemaps;

namespace Modular.Game.Demo
{
    public class WUDSecretCave : MonoBehaviour
    {
        [SerializeField]
        private Grid grid;
        [SerializeField]
        private FieldConfig fieldConfig;

        private CaveGenerator caveGenerator = new();

        public void Generate()
        {
            if (grid.transform.childCount == 0)
            {
                return;
            }

            var tilemap = grid.transform.GetChild(0).GetComponent<Tilemap>();
            tilemap.ClearAllTiles();
            caveGenerator.Generate(fieldConfig, tilemap);
        }
    }
}
