/*
 * At start, sets local y to the negative of the grandparent's local y, keeping x and z.
 */
using UnityEngine;

public class StickersAlbumPagesBckground : MonoBehaviour
{

    void Start()
    {
        transform.localPosition = new Vector3(transform.localPosition.x, -transform.parent.parent.localPosition.y, transform.localPosition.z);
    }

}
