// Stand-in for the Unity engine: not the engine, only the members that src/ calls, in plain code.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    /// <summary>
    /// A load is carried out at the end of the frame: every object not kept by DontDestroyOnLoad
    /// is destroyed, the loaded scene becomes the active one, and the host builds its objects
    /// when told through sceneLoaded.
    /// </summary>
    public static class SceneManager
    {
        /// <summary>
        /// The build list, in build index order; the host sets it with Engine.Reset.
        /// </summary>
        internal static string[] build = new string[0];
        internal static Scene active;
        internal static Scene? pending;

        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string sceneName)
        {
            pending = new Scene { name = sceneName, buildIndex = Array.IndexOf(build, sceneName) };
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            pending = new Scene { name = build[sceneBuildIndex], buildIndex = sceneBuildIndex };
        }

        internal static void Loaded()
        {
            active = pending.Value;
            pending = null;
            sceneLoaded?.Invoke(active);
        }

        internal static void Clear()
        {
            sceneLoaded = null;
            pending = null;
        }
    }
}
