// Stand-in for the Unity engine: Sprite (a rectangle of a texture, with a quad or an overridden polygon mesh).
using System;

namespace UnityEngine
{
    public class Sprite : Object
    {
        Texture2D spriteTexture;
        Rect spriteRect;
        Vector2 pivotPixels;
        float ppu = 100f;
        // The mesh in pixels from the rect's bottom-left corner.
        Vector2[] meshPixels;
        ushort[] meshTriangles;

        // pivot is normalized within rect ((0.5, 0.5) is the centre).
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            if (texture == null) throw new ArgumentException("Texture is null");
            var s = new Sprite();
            s.spriteTexture = texture;
            s.spriteRect = rect;
            s.pivotPixels = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
            s.ppu = pixelsPerUnit;
            s.meshPixels = new[] { new Vector2(0f, 0f), new Vector2(0f, rect.height), new Vector2(rect.width, rect.height), new Vector2(rect.width, 0f) };
            s.meshTriangles = new ushort[] { 0, 1, 2, 2, 3, 0 };
            return s;
        }

        public Texture2D texture { get { return spriteTexture; } }
        public Rect rect { get { return spriteRect; } }
        // In pixels from the rect's bottom-left corner.
        public Vector2 pivot { get { return pivotPixels; } }
        public float pixelsPerUnit { get { return ppu; } }

        // In local units around the pivot.
        public Bounds bounds
        {
            get
            {
                var center = new Vector3((spriteRect.width * 0.5f - pivotPixels.x) / ppu, (spriteRect.height * 0.5f - pivotPixels.y) / ppu, 0f);
                return new Bounds(center, new Vector3(spriteRect.width / ppu, spriteRect.height / ppu, 0f));
            }
        }

        // Mesh positions in local units around the pivot.
        public Vector2[] vertices
        {
            get
            {
                var v = new Vector2[meshPixels.Length];
                for (int i = 0; i < v.Length; i++) v[i] = (meshPixels[i] - pivotPixels) / ppu;
                return v;
            }
        }

        public ushort[] triangles { get { return (ushort[])meshTriangles.Clone(); } }

        // Texture coordinates of the mesh positions.
        public Vector2[] uv
        {
            get
            {
                var v = new Vector2[meshPixels.Length];
                float tw = spriteTexture.width > 0 ? spriteTexture.width : 1f, th = spriteTexture.height > 0 ? spriteTexture.height : 1f;
                for (int i = 0; i < v.Length; i++) v[i] = new Vector2((spriteRect.x + meshPixels[i].x) / tw, (spriteRect.y + meshPixels[i].y) / th);
                return v;
            }
        }

        // Replaces the quad with a polygon: vertices in pixels from the rect's bottom-left corner, three indices a triangle.
        public void OverrideGeometry(Vector2[] vertices, ushort[] triangles)
        {
            if (vertices == null || triangles == null || triangles.Length % 3 != 0) throw new ArgumentException("Invalid sprite geometry");
            foreach (ushort t in triangles) if (t >= vertices.Length) throw new ArgumentException("Triangle index out of range");
            meshPixels = (Vector2[])vertices.Clone();
            meshTriangles = (ushort[])triangles.Clone();
        }
    }
}
