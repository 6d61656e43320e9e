/*
 * Starts the referenced CutsceneManager's scenario from Unity's Start callback.
 */
using Modular.Game.Cutscene;
using UnityEngine;

namespace Modular.Game.Demo
{
    public class WUDCutscene : MonoBehaviour
    {
        [SerializeField]
        private CutsceneManager cutsceneManager;

        private void Start()
        {
            cutsceneManager.StartScenario();
        }
    }
}
