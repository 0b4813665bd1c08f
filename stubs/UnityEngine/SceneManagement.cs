// Stand-in for UnityEngine.SceneManagement: the active scene's name; scenes themselves are not loaded.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        private static string activeScene = string.Empty;

        public static Scene GetActiveScene()
        {
            return new Scene { name = activeScene };
        }

        public static void LoadScene(string sceneName)
        {
            activeScene = sceneName;
            Debug.Log("LoadScene " + sceneName);
        }
    }
}
