// Stand-in for the Unity engine's SceneManager: loading a scene ends the current one (its objects
// are destroyed) and records the name in Engine.LoadedScene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject gameObject in Engine.Objects)
                Object.Destroy(gameObject);
            Engine.LoadedScene = sceneName;
        }
    }
}
