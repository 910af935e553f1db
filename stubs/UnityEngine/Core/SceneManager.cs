// Stand-in for the Unity engine: scenes. The host part registers a builder for each scene; loading destroys the old
// scene's objects (not DontDestroyOnLoad ones) and builds the new one, at the end of the frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal int index;
        internal string sceneName;
        public int buildIndex { get { return index; } }
        public string name { get { return sceneName; } }
        public bool isLoaded { get { return true; } }
        public bool IsValid() { return index >= 0; }
        public GameObject[] GetRootGameObjects() { return GameObject.all.Where(g => g.transform.parent == null && !g.dontDestroyOnLoad && !g.isAsset).ToArray(); }
    }

    public static class SceneManager
    {
        class Entry { public int index; public string name; public Action build; }
        static readonly List<Entry> registry = new List<Entry>();
        static Scene active = new Scene { index = 0, sceneName = "" };
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static int sceneCountInBuildSettings { get { return registry.Count; } }

        // Stand-in only: a scene at a build index, built by the given code.
        public static void Register(int buildIndex, string name, Action build)
        {
            registry.RemoveAll(e => e.index == buildIndex);
            registry.Add(new Entry { index = buildIndex, name = name, build = build });
        }
        public static void Clear() { registry.Clear(); }

        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(int sceneBuildIndex) { Queue(Find(sceneBuildIndex, null), new AsyncOperation()); }
        public static void LoadScene(string sceneName) { Queue(Find(-1, sceneName), new AsyncOperation()); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadScene(sceneBuildIndex); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadScene(sceneName); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { var op = new AsyncOperation(); QueueLater(Find(sceneBuildIndex, null), op); return op; }
        public static AsyncOperation LoadSceneAsync(string sceneName) { var op = new AsyncOperation(); QueueLater(Find(-1, sceneName), op); return op; }

        static Entry Find(int index, string name)
        {
            Entry e = registry.FirstOrDefault(r => name != null ? r.name == name : r.index == index);
            if (e == null) Debug.LogError("Scene '" + (name ?? index.ToString()) + "' couldn't be loaded because it has not been added to the build settings");
            return e;
        }
        static void Queue(Entry e, AsyncOperation op) { if (e != null) Engine.endOfFrameWork += () => Load(e, op); }
        // An asynchronous load completes on a following frame.
        static void QueueLater(Entry e, AsyncOperation op) { if (e != null) Engine.endOfFrameWork += () => Queue(e, op); }

        static void Load(Entry e, AsyncOperation op)
        {
            foreach (GameObject go in GameObject.all.Where(g => g.transform.parent == null && !g.dontDestroyOnLoad && !g.isAsset).ToList())
                go.DestroyNow();
            active = new Scene { index = e.index, sceneName = e.name };
            Time.LevelLoaded();
            using (Engine.Building()) e.build();
            op.finished = true;
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void Reset() { registry.Clear(); active = new Scene { index = 0, sceneName = "" }; sceneLoaded = null; }
        // Stand-in only: make this the active scene without building anything (for a host or test that builds its own objects).
        public static void SetActive(int buildIndex, string name) { active = new Scene { index = buildIndex, sceneName = name }; }
    }
}
