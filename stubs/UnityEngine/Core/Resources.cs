// Stand-in for the Unity engine: Resources. Data files come from Resources/ beside the program; missing art loads
// as a blank placeholder named after its path; prefabs come from a registry that the host part fills.
using System;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly string[] textExtensions = { ".xml", ".txt", ".json", ".bytes", ".csv" };
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        // Stand-in only: the host part registers how a prefab is built; it is built once, as an asset outside the scene.
        public static void RegisterPrefab(string path, Func<GameObject> build) { prefabBuilders[path] = build; loaded.Remove("prefab:" + path); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, null); }
        public static Object Load(string path, Type type)
        {
            if (path == null) return null;
            if ((type == null || type == typeof(GameObject) || type == typeof(Object)) && prefabBuilders.ContainsKey(path)) return Prefab(path);
            if (type == null || type == typeof(TextAsset) || type == typeof(Object))
            {
                string file = textExtensions.Select(e => Path.Combine(root, path + e)).FirstOrDefault(File.Exists);
                if (file != null) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
                if (type == typeof(TextAsset)) return null;
            }
            if (type == typeof(GameObject)) return null;
            // A missing asset of an art type loads here as a cached blank placeholder named after
            // its path, whereas Unity's Resources.Load returns null.
            return Placeholder(type ?? typeof(Texture2D), path);
        }

        static Object Prefab(string path)
        {
            if (loaded.TryGetValue("prefab:" + path, out Object o) && o) return o;
            GameObject go;
            using (Engine.BuildingAsset()) go = prefabBuilders[path]();
            loaded["prefab:" + path] = go;
            return go;
        }

        static Object Placeholder(Type type, string path)
        {
            string key = type.Name + ":" + path;
            if (loaded.TryGetValue(key, out Object o)) return o;
            string name = Path.GetFileName(path);
            Object asset;
            if (type == typeof(Sprite)) asset = Sprite.Create(new Texture2D(2, 2) { name = name }, new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
            else if (type == typeof(AudioClip)) asset = AudioClip.Create(name, 44100, 1, 44100, false);
            else if (type == typeof(Texture) || type == typeof(Texture2D)) asset = new Texture2D(2, 2);
            else if (type == typeof(Material)) asset = new Material(Shader.Find("Standard"));
            else if (typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null) asset = (Object)Activator.CreateInstance(type);
            else return null;
            asset.name = name;
            return loaded[key] = asset;
        }

        /// <summary>
        /// Only the single asset at exactly this path is returned, unlike Unity, where LoadAll
        /// gathers every asset in the folder.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object { var one = Load<T>(path); return one != null ? new[] { one } : new T[0]; }
        /// <summary>
        /// Both unload calls free nothing in this stub, and this one returns an operation already
        /// marked finished.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { finished = true }; }
        public static void UnloadAsset(Object asset) { }
        internal static void Reset() { loaded.Clear(); }
    }
}
