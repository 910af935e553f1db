/*
 * Replaces an Image's four-corner quad with its sprite's own outline mesh, so a Simple image draws
 * only the sprite's polygon. Each sprite vertex is normalized into its bounds and then placed
 * inside the rectangle Unity already laid out.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	[AddComponentMenu("UI/Effects/PolygonImage", 16)]
	[RequireComponent(typeof(Image))]
	public class PolygonImage : BaseMeshEffect
	{
		protected PolygonImage()
		{ }

		public override void ModifyMesh(VertexHelper vh)
		{
			Image image = GetComponent<Image>();

			// Only Simple images are handled; sliced, tiled and filled types keep their normal
			// mesh.
			if (image.type != Image.Type.Simple)
				return;

			Sprite sprite = image.overrideSprite;

			// A sprite with 6 triangle indices is two triangles, a plain quad, so replacing the
			// mesh would change nothing.
			if (sprite == null || sprite.triangles.Length == 6)
				return;

			if (vh.currentVertCount != 4)
				return;

			UIVertex vertex = new UIVertex();
			// Vertex 0 is taken as the bottom-left corner and vertex 2 as the top-right corner,
			// which is why exactly 4 vertices are required above.
			vh.PopulateUIVertex(ref vertex, 0);
			Vector2 min = vertex.position;

			vh.PopulateUIVertex(ref vertex, 2);
			Vector2 max = vertex.position;

			int vertexCount = sprite.vertices.Length;

			List<UIVertex> vertices = new List<UIVertex>(vertexCount);
			Vector2 spriteCenter = sprite.bounds.center;
			Vector2 factor = new Vector2(1f / sprite.bounds.size.x, 1f / sprite.bounds.size.y);

			for (int i = 0; i < vertexCount; i++)
			{
				vertex = new UIVertex();

				// Maps a sprite vertex to 0 to 1 across its bounds; a vertex at the bounds' center
				// gives u = v = 0.5 and lands in the middle of the rectangle.
				float u = ((sprite.vertices[i].x - spriteCenter.x) * factor.x) + 0.5f;
				float v = ((sprite.vertices[i].y - spriteCenter.y) * factor.y) + 0.5f;

				vertex.position = new Vector2(
					Mathf.Lerp(min.x, max.x, u),
					Mathf.Lerp(min.y, max.y, v));

				vertex.color = image.color;
				vertex.uv0 = sprite.uv[i];
				vertices.Add(vertex);
			}

			vertexCount = sprite.triangles.Length;
			List<int> triangles = new List<int>(vertexCount);

			for (int i = 0; i < vertexCount; i++)
				triangles.Add(sprite.triangles[i]);

			// The old quad is cleared, then the sprite's own triangle indices are used unchanged
			// against the new vertex list.
			vh.Clear();
			vh.AddUIVertexStream(vertices, triangles);
		}
	}

}
