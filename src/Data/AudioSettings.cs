/*
 * Serializable holder of music, sound and ambient volume levels, each defaulting to 1.
 */
using UnityEngine;

namespace Modular.Data
{
    [System.Serializable]
    public class AudioSettings
    {
        public float musicVolume = 1f;
        public float soundsVolume = 1f;
        public float ambientVolume = 1f;
    }
}
