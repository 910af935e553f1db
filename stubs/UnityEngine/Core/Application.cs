// Stand-in for the Unity engine: Application (data folder, platform, URLs, quit, screenshots, old level API).
using System;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum SystemLanguage { Arabic = 1, Chinese = 6, Czech = 7, Danish = 8, Dutch = 9, English = 10, French = 14, German = 15, Italian = 21, Japanese = 22, Korean = 23, Portuguese = 28, Russian = 30, Spanish = 34, Turkish = 37, Unknown = 43 }

    public static class Application
    {
        static string dataDir;
        public static readonly List<string> openedUrls = new List<string>();
        public static bool quitRequested;
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return true; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static string version { get { return "1.0"; } }
        public static string identifier { get { return "com.standin.game"; } }

        // A folder; the environment variable GAME_DATA_DIR overrides it.
        public static string persistentDataPath
        {
            get
            {
                if (dataDir == null)
                {
                    dataDir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                    if (string.IsNullOrEmpty(dataDir)) dataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityStandIn");
                    Directory.CreateDirectory(dataDir);
                }
                return dataDir;
            }
        }
        public static string temporaryCachePath { get { return persistentDataPath; } }
        public static string dataPath { get { return AppContext.BaseDirectory; } }

        public static void OpenURL(string url) { openedUrls.Add(url); Debug.Log("OpenURL: " + url); }
        public static void Quit() { quitRequested = true; Engine.Quit(); }

        // A blank image of the screen's size, written as a PNG under persistentDataPath, as on a phone.
        public static void CaptureScreenshot(string filename) { CaptureScreenshot(filename, 1); }
        public static void CaptureScreenshot(string filename, int superSize)
        {
            int s = Math.Max(1, superSize);
            var tex = new Texture2D(Screen.width * s, Screen.height * s);
            // On mobile platforms the file name is appended to persistentDataPath.
            string path = isMobilePlatform ? persistentDataPath + (filename.StartsWith("/") ? "" : "/") + filename : Path.IsPathRooted(filename) ? filename : Path.Combine(persistentDataPath, filename);
            File.WriteAllBytes(path, tex.EncodeToPNG());
        }

        public static int loadedLevel { get { return SceneManager.GetActiveScene().buildIndex; } }
        public static string loadedLevelName { get { return SceneManager.GetActiveScene().name; } }
        public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
        public static void LoadLevel(string name) { SceneManager.LoadScene(name); }

        internal static void Reset() { dataDir = null; openedUrls.Clear(); quitRequested = false; platform = RuntimePlatform.Android; systemLanguage = SystemLanguage.English; internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }
    }
}
