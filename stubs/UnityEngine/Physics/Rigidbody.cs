// Stand-in for the Unity engine: Rigidbody (only held in a field by the game; no simulation).
namespace UnityEngine
{
    public class Rigidbody : Component
    {
    }
}
