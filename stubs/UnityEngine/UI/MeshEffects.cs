// Stand-in for the Unity engine: UIVertex, VertexHelper and BaseMeshEffect (UI mesh modifiers).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Only three fields here; Unity's UIVertex also has normal, tangent and uv1 to uv3.
    /// </summary>
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;
    }

    // A UI mesh being built: vertices and triangle indices.
    public class VertexHelper
    {
        readonly List<UIVertex> verts = new List<UIVertex>();
        readonly List<int> indices = new List<int>();

        public int currentVertCount { get { return verts.Count; } }
        public int currentIndexCount { get { return indices.Count; } }

        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = verts[i]; }
        public void SetUIVertex(UIVertex vertex, int i) { verts[i] = vertex; }

        public void AddVert(UIVertex v) { verts.Add(v); }
        public void AddVert(Vector3 position, Color32 color, Vector2 uv0) { verts.Add(new UIVertex { position = position, color = color, uv0 = uv0 }); }
        public void AddTriangle(int idx0, int idx1, int idx2) { indices.Add(idx0); indices.Add(idx1); indices.Add(idx2); }

        // Appends the vertices and the indices as given.
        public void AddUIVertexStream(List<UIVertex> verts, List<int> indices)
        {
            if (verts != null) this.verts.AddRange(verts);
            if (indices != null) this.indices.AddRange(indices);
        }

        public void Clear() { verts.Clear(); indices.Clear(); }

        // Writes positions, uv and triangles into the mesh.
        public void FillMesh(Mesh mesh)
        {
            // Vertex colors are dropped here, unlike Unity, whose FillMesh also writes colors,
            // normals and tangents into the mesh.
            mesh.Clear();
            var p = new Vector3[verts.Count];
            var uv = new Vector2[verts.Count];
            for (int i = 0; i < verts.Count; i++) { p[i] = verts[i].position; uv[i] = verts[i].uv0; }
            mesh.vertices = p;
            mesh.uv = uv;
            mesh.triangles = indices.ToArray();
        }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        protected BaseMeshEffect() { }

        public abstract void ModifyMesh(VertexHelper vh);
    }
}
