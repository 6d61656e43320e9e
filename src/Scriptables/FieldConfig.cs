/*
 * Designer-made assets describing a field: its name, background tile, a main resource and other
 * resources, each with a tile and breaking frames, the others also with an appearance rate.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;

namespace Modular.Scriptables
{
    [CreateAssetMenu(fileName = "FieldConfig", menuName = "Scriptable Objects/FieldConfig")]
    public class FieldConfig : ScriptableObject
    {
        public string fieldName;
        public Tile backgroundTile;
        public ResourceConfig mainResource;
        public List<OtherResourceConfig> otherResources;
    }

    [System.Serializable]
    public class ResourceConfig
    {
        public string resourceName;
        public Sprite resourceSprite;
        public int value;
        public Tile tile;
        /// <summary>
        /// A tile with n breaking frames takes n + 1 hits of power 1 to break.
        /// </summary>
        public Tile[] breakingTiles;
    }

    [System.Serializable]
    public class OtherResourceConfig : ResourceConfig
    {
        [Range(0, 1)]
        public float appearRate;
    }
}
