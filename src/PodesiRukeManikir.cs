/*
 * Hides every hand on start and on each mouse press. On release it shows only the hand at index
 * stanjeTutorijalaManikir minus 1, and only while the tutorial is active.
 */
using UnityEngine;

public class PodesiRukeManikir : MonoBehaviour {

    public Transform[] sveRuke;
	// Use this for initialization
	void Start () {
        UgasiSveRuke();
	}
	
    void LateUpdate()
    {
        if (Input.GetMouseButtonDown(0))
        {
            UgasiSveRuke();

        }
        if (Input.GetMouseButtonUp(0))
        {
            UkljuciPravi();
        }
    }

    void UgasiSveRuke()
    {
        for (int i = 0; i < sveRuke.Length; i++)
        {
            sveRuke[i].gameObject.SetActive(false);
        }
    }

    public void UkljuciPravi()
    {
        for (int i = 0; i < sveRuke.Length; i++)
        {
            // With stanjeTutorijalaManikir 1, hand 0 is shown; outside the tutorial none are.
            if (MainMenuManikir.tutorijalManikirAktivan && i == (MainMenuManikir.stanjeTutorijalaManikir-1))
            {
                sveRuke[i].gameObject.SetActive(true);
            }
        }
    }
}
