// Stand-in for the Unity engine: Time, following the stand-in's frame loop.
namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
        /// <summary>
        /// fixedTime is plain time here and smoothDeltaTime below is plain deltaTime, without the
        /// fixed steps and smoothing they have in Unity.
        /// </summary>
        public static float fixedTime { get { return time; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static int frameCount { get; private set; }
        public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }
        static float levelLoadTime;

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = dt * scale;
            time += deltaTime;
            frameCount++;
        }
        internal static void LevelLoaded() { levelLoadTime = time; }
        internal static void Reset() { scale = 1f; time = deltaTime = unscaledTime = unscaledDeltaTime = 0f; frameCount = 0; fixedDeltaTime = 0.02f; levelLoadTime = 0f; }
    }
}
