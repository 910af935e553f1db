/*
 * On each enable in scene 11. StickersAlbum, moves x to the screen's left edge in world space; in
 * other scenes x becomes the last stored xPoz, 0 at first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class zalepiLevoStickers : MonoBehaviour
{
    private float xPoz;

    private void OnEnable()
    {
        if (SceneManager.GetActiveScene().name == "11. StickersAlbum")
        {
            xPoz = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, transform.position.z)).x;
        }

        transform.position = new Vector3(xPoz, transform.position.y, transform.position.z);
    }
}
