/*
 * Sets the camera viewport once from the screen aspect, also in edit mode; for example, a 9:16
 * screen gives x 0.06 and width 0.88.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CameraRect : MonoBehaviour
{
    public Camera camera;
    // Use this for initialization
    void Awake()
    {
        float aspect = (float)Screen.width / (float)Screen.height;
        float offset = 0.64f * aspect - 0.3f;
        float size = -1.28f * aspect + 1.6f;
        camera.rect = new Rect(offset, 0.27f, size, 0.48f);
    }
}
