// Stand-in for Unity's scene management (UnityEngine.SceneManagement), which can't be had here. Written
// from the calls in src/, not from Unity's code: a scene is its name, and the host builds its objects.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene active;
        private static string pending;

        /// <summary>
        /// Raised after a load, for the host to build the new scene.
        /// </summary>
        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => active;

        /// <summary>
        /// At the end of the frame the current scene's objects go and the named scene becomes active.
        /// </summary>
        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void Reset(string sceneName)
        {
            active = new Scene { name = sceneName };
            pending = null;
            sceneLoaded = null;
        }

        internal static void EndFrame()
        {
            if (pending == null) return;
            World.Unload();
            active = new Scene { name = pending };
            pending = null;
            sceneLoaded?.Invoke(active);
        }
    }
}
