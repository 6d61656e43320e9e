/*
 * Asset holding a list of screen resolutions as Vector2 values.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Modular.Scriptables
{
    [CreateAssetMenu(fileName = "ResolutionList", menuName = "Scriptable Objects/ResolutionList")]
    public class ResolutionList : ScriptableObject
    {
        public List<Vector2> resolutions;
    }
}
