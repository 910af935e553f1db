/*
 * Destroys its game object destroyAfter seconds after each enable, or at once through DestroyNow,
 * which StickersAlbumPages calls on its stored particles.
 */
using UnityEngine;
using System.Collections;

public class StickersDestroyAfter : MonoBehaviour
{

    public float destroyAfter = 2f;

    void OnEnable()
    {
        StartCoroutine("Destroyy");
    }

    public void DestroyNow()
    {
        Destroy(gameObject);
    }

    IEnumerator Destroyy()
    {
        yield return new WaitForSeconds(destroyAfter);
        Destroy(gameObject);
    }
}
