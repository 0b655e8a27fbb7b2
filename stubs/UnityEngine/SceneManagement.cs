// Stand-in for the Unity engine: scene loading by name, from the builders that the host registers.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        // The host's builders, standing where the build settings' scene files would.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string activeScene;
        internal static string pending;

        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName, LoadSceneMode mode) => pending = sceneName;

        // Empties the scene and has the host's builder of that name fill it.
        public static void Load(string sceneName)
        {
            Engine.objects.Clear();
            activeScene = sceneName;
            scenes[sceneName]();
        }
    }
}
