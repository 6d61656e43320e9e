/*
 * Runs a cutscene as an ordered list of UnityEvents: StartScenario fires onStart and then the
 * current step, and each NextStep call advances one index and fires that step, or fires onEnd once
 * the index passes the last step.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Modular.Game.Cutscene
{
    public class CutsceneManager : MonoBehaviour
    {
        [SerializeField]
        private UnityEvent onStart;
        [SerializeField]
        private UnityEvent onEnd;

        [SerializeField]
        private List<UnityEvent> scenario;

        private int _currentStep;

        public void StartScenario()
        {
            onStart.Invoke();

            scenario[_currentStep].Invoke();
        }

        public void NextStep()
        {
            _currentStep++;

            if (_currentStep < scenario.Count)
            {
                scenario[_currentStep].Invoke();
            }
            else
            {
                onEnd.Invoke();
            }
        }
    }
}
