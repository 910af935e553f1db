// Stand-in for the Unity engine: Physics.Raycast against the boxes of active, enabled 3D colliders, and RaycastHit.
using System;

namespace UnityEngine
{
    public struct RaycastHit
    {
        internal Collider m_Collider;
        internal Vector3 m_Point;
        internal float m_Distance;
        internal Vector2 m_TextureCoord;

        public Collider collider { get { return m_Collider; } }
        public Transform transform { get { return m_Collider != null ? m_Collider.transform : null; } }
        public Vector3 point { get { return m_Point; } }
        public float distance { get { return m_Distance; } }
        // The hit position across the face of the box that was hit, 0 to 1 on each axis.
        public Vector2 textureCoord { get { return m_TextureCoord; } }
    }

    public class Physics
    {
        const int DefaultRaycastLayers = ~(1 << 2);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }

        // The nearest collider the ray enters within maxDistance on a layer in layerMask; colliders the ray
        // starts inside are not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            Vector3 dir = direction.normalized;
            if (dir.sqrMagnitude == 0f) return false;
            bool found = false;
            foreach (GameObject go in GameObject.all)
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (Collider c in go.GetComponents<Collider>())
                {
                    if (!c.enabled || !c.LocalBox(out Bounds box)) continue;
                    if (HitBox(c, box, origin, dir, out RaycastHit hit) && hit.m_Distance <= maxDistance && (!found || hit.m_Distance < hitInfo.m_Distance))
                    {
                        hitInfo = hit;
                        found = true;
                    }
                }
            }
            return found;
        }

        // Slab test in the collider's local space. The local direction keeps the world length of the unit world
        // direction's step, so the distance found is in world units.
        static bool HitBox(Collider c, Bounds box, Vector3 origin, Vector3 dir, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            Matrix4x4 toLocal = c.transform.worldToLocalMatrix;
            Vector3 o = toLocal.MultiplyPoint3x4(origin), d = toLocal.MultiplyVector(dir);
            if (d.sqrMagnitude == 0f) return false;
            Vector3 lo = box.min, hi = box.max;
            float tNear = float.NegativeInfinity, tFar = float.PositiveInfinity;
            int face = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-12f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return false;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                if (t1 > tNear) { tNear = t1; face = i; }
                if (t2 < tFar) tFar = t2;
            }
            if (tNear > tFar || tNear < 0f) return false;
            Vector3 local = o + d * tNear;
            Vector3 size = hi - lo;
            int u = face == 0 ? 2 : 0, v = face == 1 ? 2 : 1;
            hit.m_Collider = c;
            hit.m_Distance = tNear;
            hit.m_Point = origin + dir * tNear;
            hit.m_TextureCoord = new Vector2(
                size[u] != 0f ? Mathf.Clamp01((local[u] - lo[u]) / size[u]) : 0f,
                size[v] != 0f ? Mathf.Clamp01((local[v] - lo[v]) / size[v]) : 0f);
            return true;
        }
    }
}
