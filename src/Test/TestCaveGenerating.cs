/*
 * On Start, generates a cave on the Tilemap of the grid's first child without clearing it first,
 * and does nothing if the grid has no children.
 */
using Modular.Game.Generation;
using Modular.Scriptables;
using UnityEngine;
using UnityEngine.Tilemaps;

namespace Modular.Test
{
    public class TestCaveGenerating : MonoBehaviour
    {
        [SerializeField]
        private Grid grid;
        [SerializeField]
        private FieldConfig fieldConfig;

        private CaveGenerator caveGenerator = new();

        private void Start()
        {
            if (grid.transform.childCount == 0)
            {
                return;
            }

            var tilemap = grid.transform.GetChild(0).GetComponent<Tilemap>();
            caveGenerator.Generate(fieldConfig, tilemap);
        }
    }
}
