/*
 * Shows one full-screen panel at a time with an interface sound, or hides all of them.
 */
using UnityEngine;

public class KontrolaFullScreenEkrana : MonoBehaviour
{

    public GameObject[] ekraniFullScreen;

    void Start()
    {
           
    }
   
    public void UkljuciEkran(int ekran) {
        
        // This screen is activated first without a null check, and the loop skips its index, so it
        // stays on while every other one goes off.
        ekraniFullScreen[ekran].SetActive (true);

        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (20);

        for (int i = 0; i < ekraniFullScreen.Length; i++)
        {

            if (i != ekran)
            {

                if (ekraniFullScreen[i] != null)
                {
                    ekraniFullScreen[i].SetActive(false);
                }
            }
        }
    }
    public void UgasiSveEkrane () {

        for (int i=0; i<ekraniFullScreen.Length; i++) {

            if (ekraniFullScreen[i] != null) {ekraniFullScreen[i].SetActive (false);}
        }
    }
}
