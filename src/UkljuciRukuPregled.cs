/*
 * Shows or hides the ruka object. Showing it also tells StikeriSobaDugme to hide its own hand, and
 * disabling this component hides ruka.
 */
using UnityEngine;

public class UkljuciRukuPregled : MonoBehaviour {

    public GameObject ruka;

	// Use this for initialization
	void OnEnable () {
		 
    }

    public void AktivirajRukuSobeZaPregled()
    {
        // Acts only while ruka is inactive, so repeated calls do not resend the message.
        if (!ruka.activeInHierarchy)
        {
            ruka.SetActive(true);
            if (GameObject.Find("StikeriSobaDugme") != null)
            {
                GameObject.Find("StikeriSobaDugme").SendMessage("DeaktivirajRukuStikeri");
            }
        }
    }

    public void DeaktivirajRukuSobeZaPregled()
    {
        ruka.SetActive(false);
    }

    void OnDisable()
    {
        DeaktivirajRukuSobeZaPregled();
    }
}
