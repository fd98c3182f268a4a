// A stand-in for the Unity engine, not Unity's code: scenes, saves and resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static readonly List<string> build = new List<string>();
        static Scene active;

        public static Scene GetActiveScene() => active;

        // The scene loads at the end of the frame: every object of the old one is destroyed.
        public static void LoadScene(string sceneName)
        {
            if (build.Contains(sceneName)) Engine.sceneToLoad = sceneName;
            else Console.Error.WriteLine("Scene '" + sceneName + "' is not in the build's scene list; nothing loads.");
        }

        /// <summary>
        /// Unity returns an AsyncOperation here; this stub returns nothing and defers the load as
        /// LoadScene does.
        /// </summary>
        public static void LoadSceneAsync(string sceneName) => LoadScene(sceneName);

        internal static void Open(string sceneName)
        {
            Engine.ClearScene();
            active = new Scene { name = sceneName, buildIndex = build.IndexOf(sceneName) };
        }
    }
}

namespace UnityEngine
{
    /// <summary>
    /// Saves, in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        public static int GetInt(string key) => saved.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => saved.TryGetValue(key, out object v) && v is float f ? f : 0;
        public static string GetString(string key) => saved.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => saved[key] = value;
        public static void SetFloat(string key, float value) => saved[key] = value;
        public static void SetString(string key, string value) => saved[key] = value;
        public static bool HasKey(string key) => saved.ContainsKey(key);
        public static void DeleteKey(string key) => saved.Remove(key);
        public static void DeleteAll() => saved.Clear();
    }

    /// <summary>
    /// Reads Resources/&lt;path&gt;.prefab beside the built program, once, into a prefab asset named
    /// and tagged as the file's m_Name and m_TagString say.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

        public static T Load<T>(string path) where T : Object
        {
            if (!loaded.TryGetValue(path, out GameObject prefab)) loaded[path] = prefab = Read(path);
            // Only GameObject prefabs load here; asking for a Sprite or other asset type gives
            // null, where Unity loads it.
            return prefab as T;
        }

        static GameObject Read(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
            if (!File.Exists(file)) return null;
            string text = File.ReadAllText(file);
            // Only the name and tag are taken; Unity would also build the prefab's components and
            // children.
            var prefab = new GameObject(Field(text, "m_Name")) { tag = Field(text, "m_TagString") };
            Engine.Hold(prefab);
            return prefab;
        }

        static string Field(string text, string key) => Regex.Match(text, key + @":[ \t]*(\S*)").Groups[1].Value;

        internal static void Clear() => loaded.Clear();
    }
}
