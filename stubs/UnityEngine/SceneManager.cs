// Stand-in for UnityEngine.SceneManagement: scenes are built by the builder the host registered under their name (none: an empty scene).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    /// <summary>
    /// Carries only a name, while Unity's Scene also has buildIndex, path, isLoaded and rootCount.
    /// </summary>
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        internal static readonly List<string> s_BuildScenes = new List<string>();

        internal static void RaiseLoaded(string name, bool additive = false)
        {
            sceneLoaded?.Invoke(new Scene { name = name }, additive ? LoadSceneMode.Additive : LoadSceneMode.Single);
        }
        internal static void ClearEvents() { sceneLoaded = null; }

        public static Scene GetActiveScene() { return new Scene { name = Engine.s_ActiveScene }; }
        public static void LoadScene(string sceneName) { Engine.s_PendingScene = sceneName; }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(s_BuildScenes[sceneBuildIndex]); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return AsyncOperation.LoadScene(sceneName); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(s_BuildScenes[sceneBuildIndex]); }
    }
}
