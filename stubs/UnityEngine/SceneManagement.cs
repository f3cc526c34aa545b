// A stand-in for the game engine, written from what the scripts in src/ call: a scene is a name; the
// host creates a scene's objects when sceneLoaded is raised.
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
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        // Loads at the end of the frame: every root object not kept by DontDestroyOnLoad goes.
        public static void LoadScene(string sceneName) { Engine.sceneToLoad = sceneName; }
        public static Scene GetActiveScene() { return new Scene { name = Engine.sceneName }; }

        internal static void RaiseSceneLoaded() { sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single); }
        internal static void Clear() { sceneLoaded = null; }
    }
}
