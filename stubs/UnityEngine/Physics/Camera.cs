// Stand-in for the Unity engine: Camera (main camera, viewport and screen/world conversions).
namespace UnityEngine
{
    // Looks down its transform's forward (+z) with y up. Screen points are pixels from the bottom-left of the
    // screen; z in a screen point is the distance in front of the camera along forward, in world units.
    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);

        // The first enabled camera on an active GameObject tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.all)
                {
                    if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
                    foreach (Camera c in go.GetComponents<Camera>()) if (c.enabled) return c;
                }
                return null;
            }
        }

        // The camera's part of the screen in pixels: rect over Screen.width by Screen.height.
        Rect pixelRect
        {
            get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
        }

        public float aspect
        {
            get
            {
                Rect p = pixelRect;
                return p.height > 0f ? p.width / p.height : 1f;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewport(position)); }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            return ViewToWorld(ViewportToView(position.x, position.y, position.z));
        }

        // Starts on the near plane and goes through the pixel; position.z is ignored.
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 viewport = ScreenToViewport(position);
            Vector3 origin = ViewToWorld(ViewportToView(viewport.x, viewport.y, nearClipPlane));
            Vector3 direction = orthographic ? transform.forward : origin - transform.position;
            return new Ray(origin, direction);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 view = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = orthographic ? orthographicSize : view.z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float halfWidth = halfHeight * aspect;
            float nx = halfWidth != 0f ? view.x / halfWidth : 0f;
            float ny = halfHeight != 0f ? view.y / halfHeight : 0f;
            Rect p = pixelRect;
            return new Vector3(p.x + (nx + 1f) * 0.5f * p.width, p.y + (ny + 1f) * 0.5f * p.height, view.z);
        }

        Vector3 ScreenToViewport(Vector3 position)
        {
            Rect p = pixelRect;
            return new Vector3(p.width != 0f ? (position.x - p.x) / p.width : 0f, p.height != 0f ? (position.y - p.y) / p.height : 0f, position.z);
        }

        // Camera space: x right, y up, z the distance along forward.
        Vector3 ViewportToView(float vx, float vy, float depth)
        {
            float halfHeight = orthographic ? orthographicSize : depth * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float halfWidth = halfHeight * aspect;
            return new Vector3((vx * 2f - 1f) * halfWidth, (vy * 2f - 1f) * halfHeight, depth);
        }

        Vector3 ViewToWorld(Vector3 view) { return transform.position + transform.rotation * view; }
    }
}
