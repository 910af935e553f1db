// Stand-in for the Unity engine: 3D colliders (Collider, BoxCollider, MeshCollider) as boxes for raycasts.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        // The box that raycasts test, in the transform's local space; false when there is none.
        internal virtual bool LocalBox(out Bounds box) { box = default(Bounds); return false; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override bool LocalBox(out Bounds box) { box = new Bounds(center, size); return true; }
    }

    // Tested as the mesh's bounds when a mesh with bounds is set, else as a unit box.
    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;

        internal override bool LocalBox(out Bounds box)
        {
            if (sharedMesh != null && sharedMesh.bounds.size != Vector3.zero) box = sharedMesh.bounds;
            else box = new Bounds(Vector3.zero, Vector3.one);
            return true;
        }
    }
}
