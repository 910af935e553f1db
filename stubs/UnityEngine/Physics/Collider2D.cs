// Stand-in for the Unity engine: 2D colliders (Collider2D, BoxCollider2D) in the transform's x/y plane.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset = Vector2.zero;

        // The shape's corners in world x/y, in order round the outline; null when there is no shape.
        internal virtual Vector2[] WorldOutline() { return null; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override Vector2[] WorldOutline()
        {
            Transform t = transform;
            float hx = size.x * 0.5f, hy = size.y * 0.5f;
            return new Vector2[]
            {
                t.TransformPoint(new Vector3(offset.x - hx, offset.y - hy, 0f)),
                t.TransformPoint(new Vector3(offset.x + hx, offset.y - hy, 0f)),
                t.TransformPoint(new Vector3(offset.x + hx, offset.y + hy, 0f)),
                t.TransformPoint(new Vector3(offset.x - hx, offset.y + hy, 0f)),
            };
        }
    }
}
