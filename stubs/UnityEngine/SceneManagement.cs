// Plain stand-in for the Unity engine's scene management: a load asked for takes effect at the end
// of the frame (see Engine.RunFrame), and sceneLoaded lets the host build the scene's objects.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        static Scene active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>Called several times in one frame, the last name wins.</summary>
        public static void LoadScene(string sceneName) { Engine.sceneToLoad = sceneName; }

        public static Scene GetActiveScene() { return active; }

        internal static void Loaded(string sceneName)
        {
            active = new Scene { name = sceneName };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            active = new Scene();
            sceneLoaded = null;
        }
    }
}
