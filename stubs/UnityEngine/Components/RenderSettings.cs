// Stand-in for the Unity engine: RenderSettings (the scene's ambient light).
namespace UnityEngine
{
    public static class RenderSettings
    {
        static readonly Color defaultAmbient = new Color(0.212f, 0.227f, 0.259f, 1f);

        public static Color ambientLight = defaultAmbient;

        internal static void Reset() { ambientLight = defaultAmbient; }
    }
}
