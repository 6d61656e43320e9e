/*
 * Contract for building a Field from a config onto a given tilemap; CaveGenerator implements it.
 */
using Modular.Game.Fields;
using Modular.Scriptables;
using UnityEngine.Tilemaps;

namespace Modular.Game.Generation
{
    public interface IFieldGenerator
    {
        Field Generate(FieldConfig fieldConfig, Tilemap tilemap);
    }
}
