/*
 * Destroys its game object destroyAfter seconds after the first enable, or at once when it is
 * enabled a second time.
 */
using UnityEngine;
using System.Collections;

public class StickerStarsDestroyAfter : MonoBehaviour {

    private bool enabled;

    public float destroyAfter = 1;

    void OnEnable()
    {
        if (enabled)
        {
            StopCoroutine("Destroyy");
            Destroy(gameObject);
        }
        StartCoroutine("Destroyy");
        enabled = true;

    }

    IEnumerator Destroyy()
    {
        yield return new WaitForSeconds(destroyAfter);
        Destroy(gameObject);
    }
}
