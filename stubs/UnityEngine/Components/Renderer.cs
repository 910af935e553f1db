// Stand-in for the Unity engine: Renderer, MeshRenderer, SpriteRenderer and SkinnedMeshRenderer (state, no drawing).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        Material[] shared = new Material[1];
        bool[] owned = new bool[1];     // slots that already hold this renderer's own copy

        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set { SetSlot(0, value); }
        }

        // The first get makes this renderer's own copy of the shared material, as Unity does; later gets return it.
        public Material material
        {
            get { return Own(0); }
            set { SetSlot(0, value); }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])shared.Clone(); }
            set
            {
                shared = value != null ? (Material[])value.Clone() : new Material[0];
                owned = new bool[shared.Length];
            }
        }

        public Material[] materials
        {
            get
            {
                var result = new Material[shared.Length];
                for (int i = 0; i < shared.Length; i++) result[i] = Own(i);
                return result;
            }
            set { sharedMaterials = value; }
        }

        // A copy made by Instantiate shares the materials but owns none of them yet.
        internal override void ResetForCopy(GameObject newOwner)
        {
            base.ResetForCopy(newOwner);
            owned = new bool[shared.Length];
        }

        void SetSlot(int i, Material m)
        {
            if (shared.Length <= i) { System.Array.Resize(ref shared, i + 1); System.Array.Resize(ref owned, i + 1); }
            shared[i] = m;
            owned[i] = false;
        }

        Material Own(int i)
        {
            if (shared.Length <= i || shared[i] == null) return null;
            if (!owned[i])
            {
                var copy = new Material(shared[i]);
                copy.name = shared[i].name + " (Instance)";
                shared[i] = copy;
                owned[i] = true;
            }
            return shared[i];
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
        Dictionary<int, float> weights = new Dictionary<int, float>();

        public float GetBlendShapeWeight(int index) { float w; return weights.TryGetValue(index, out w) ? w : 0f; }
        public void SetBlendShapeWeight(int index, float value) { weights[index] = value; }

        // The snapshot is the shared mesh's geometry (no skinning or blend-shape deformation is computed).
        public void BakeMesh(Mesh mesh)
        {
            mesh.Clear();
            if (sharedMesh == null) return;
            mesh.vertices = sharedMesh.vertices;
            mesh.uv = sharedMesh.uv;
            mesh.triangles = sharedMesh.triangles;
            mesh.RecalculateBounds();
        }
    }
}
