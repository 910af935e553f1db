// Stand-in for the Unity engine: SystemInfo.
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceName { get { return "Stand-in Device"; } }
    }
}
