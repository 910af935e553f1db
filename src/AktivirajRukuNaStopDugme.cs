/*
 * Shows a hint hand after a delay each time the object is enabled, then blinks it on and off for a
 * fixed number of cycles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AktivirajRukuNaStopDugme : MonoBehaviour
{
    public GameObject ruka;

    void OnEnable()
    {
        ruka.SetActive(false);
        // Stopping the coroutine by name first means repeated enables never leave two blink loops
        // running at once.
        StopCoroutine("AktivirajRuku");
        StartCoroutine("AktivirajRuku");
    }


    IEnumerator AktivirajRuku()
    {
        float vreme = 2f;
        // Only on the very first run is the key stored and the wait shortened from 2 s to 0.5 s.
        if (!PlayerPrefs.HasKey("PrikazivaoRukuNaTocakSrece"))
        {
            PlayerPrefs.SetString("PrikazivaoRukuNaTocakSrece", "aaa");
            vreme = 0.5f;
        }

        yield return new WaitForSeconds(vreme);
        ruka.SetActive(true);

        // Each of the 100 cycles shows the hand for 5 s and hides it for 2 s; the hand stays
        // visible after the loop.
        for (int a = 0; a < 100; a++)
        {
            yield return new WaitForSeconds(5f);
            ruka.SetActive(false);
            yield return new WaitForSeconds(2f);
            ruka.SetActive(true);
        }
    }

}
