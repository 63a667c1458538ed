// Stand-in for the Unity engine API: UnityEngine.UI and UnityEngine.SceneManagement as src/ uses them.
namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; public Color color = Color.white; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }
    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Application.loadedLevelName };
        public static void LoadScene(string name) => Application.LoadLevel(name);
    }
}
