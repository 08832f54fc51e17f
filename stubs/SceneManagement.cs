// Stand-in for the Unity engine (not Unity): scenes, a list of loaded scene names with the first scene "Main".
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{

    public struct Scene
    {
        internal Scene(string name) => this.name = name;
        public string name { get; }
    }

    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static class SceneManager
    {
        const string First = "Main";
        static readonly List<string> loaded = new List<string> { First };
        internal static string creating = First;
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static int sceneCount => loaded.Count;

        public static void LoadScene(string name, LoadSceneMode mode)
        {
            // Both modes only record the name and raise sceneLoaded; Single unloads nothing here,
            // unlike Unity, and no scene content is built.
            loaded.Add(name);
            var previous = creating;
            creating = name;
            try { sceneLoaded?.Invoke(new Scene(name), mode); }
            finally { creating = previous; }
        }

        public static void UnloadSceneAsync(string name)
        {
            foreach (var go in Player.objects.ToArray())
                if (!go.destroyed && go.transform.parent == null && go.sceneName == name) Object.Destroy(go);
            loaded.Remove(name);
        }

        internal static void Reset()
        {
            loaded.Clear();
            loaded.Add(First);
            creating = First;
            sceneLoaded = null;
        }
    }
}
