/*
 * Loads the scene named by the inspector field mainMenuSceneName when ReturnToMainMenu is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Modular.Game.Demo
{
    public class WUDScene : MonoBehaviour
    {
        [SerializeField]
        private string mainMenuSceneName;

        public void ReturnToMainMenu()
        {
            SceneManager.LoadScene(mainMenuSceneName);
        }
    }
}
