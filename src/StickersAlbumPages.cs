/*
 * On each enable after the first, has StickersMain run InitialEnableAnimationForPlaceholder, and
 * destroys the particle object stored by SetParticles when it carries StickersDestroyAfter.
 */
using UnityEngine;

public class StickersAlbumPages : MonoBehaviour
{

    public Transform StickersMain;

    private Transform particles;
    private bool firstEnable = true;


    void OnEnable()
    {
        if (firstEnable)
        {
            firstEnable = false;

        }
        else
        {
            StickersMain.GetComponent<StickersMain>().InitialEnableAnimationForPlaceholder();
        }

        if (particles != null && particles.GetComponent<StickersDestroyAfter>() != null)
        {
            particles.GetComponent<StickersDestroyAfter>().DestroyNow();
        }
    }

    public void SetParticles(Transform part)
    {
        particles = part;
    }
}
