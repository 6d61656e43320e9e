// A plain stand-in for the Unity engine's API (namespace UnityEngine.SceneManagement); Unity does not run here.
namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name);

    public static class SceneManager
    {
        private static Scene _activeScene;

        public static void LoadScene(string sceneName) => _activeScene = new Scene(sceneName);
        public static Scene GetActiveScene() => _activeScene;
    }
}
