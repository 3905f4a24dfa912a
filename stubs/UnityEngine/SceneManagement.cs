// Stand-in for the Unity engine: scenes by name (there are no scene files, so a loaded scene starts
// empty), and an empty UnityEngine.Rendering so that a script's using resolves.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            active = new Scene { name = sceneName };
            foreach (var gameObject in EngineHost.scene.ToArray())
            {
                EngineHost.Remove(gameObject);
            }
        }
    }
}

namespace UnityEngine.Rendering
{
    public static class Placeholder
    {
    }
}
