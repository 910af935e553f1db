// Stand-in for the Unity engine: Mesh (vertices, triangles, uv, bounds).
namespace UnityEngine
{
    public class Mesh : Object
    {
        Vector3[] verts = new Vector3[0];
        int[] tris = new int[0];
        Vector2[] uvs = new Vector2[0];
        public Bounds bounds;

        public Vector3[] vertices { get { return (Vector3[])verts.Clone(); } set { verts = value != null ? (Vector3[])value.Clone() : new Vector3[0]; } }
        /// <summary>
        /// Here a uv array of any length is kept; Unity rejects one whose length differs from the
        /// vertex count and logs an error.
        /// </summary>
        public Vector2[] uv { get { return (Vector2[])uvs.Clone(); } set { uvs = value != null ? (Vector2[])value.Clone() : new Vector2[0]; } }

        // Setting the triangles recalculates the bounds, as in Unity.
        public int[] triangles
        {
            get { return (int[])tris.Clone(); }
            set
            {
                int[] t = value != null ? (int[])value.Clone() : new int[0];
                foreach (int i in t)
                    if (i < 0 || i >= verts.Length)
                    {
                        Debug.LogError("Failed setting triangles. Some indices are referencing out of bounds vertices.");
                        return;
                    }
                tris = t;
                RecalculateBounds();
            }
        }

        public void RecalculateBounds()
        {
            if (verts.Length == 0) { bounds = default(Bounds); return; }
            var b = new Bounds(verts[0], Vector3.zero);
            for (int i = 1; i < verts.Length; i++) b.Encapsulate(verts[i]);
            bounds = b;
        }

        public void Clear()
        {
            verts = new Vector3[0];
            tris = new int[0];
            uvs = new Vector2[0];
            bounds = default(Bounds);
        }
    }
}
