// Stand-in for the Unity engine: UnityEngine.SocialPlatforms and UnityEngine.Networking, which the game imports
// without using a member; a namespace exists in an assembly only through a type in it.
namespace UnityEngine.SocialPlatforms
{
    internal static class NamespaceMarker { }
}

namespace UnityEngine.Networking
{
    internal static class NamespaceMarker { }
}
