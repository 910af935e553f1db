/*
 * Switches which 3D room object is active: PromeniSobu first deactivates every room, then for
 * numbers 4 to 7 hides the shared 3D root and activates rooms 0 to 3, and for any other number
 * shows the root and activates the room at that index.
 */
using UnityEngine;

public class KontrolaEkrana3D : MonoBehaviour
{

    public GameObject[] sobe3D;

    public GameObject sve3D;
    

	void Start () {
		
		
	}

    private void UkljuciSobu(int soba)
    {
       
       UgasiSveSobe();

        
        // Example: soba 6 hides sve3D and turns on sobe3D[2], while soba 2 keeps sve3D on and
        // turns on the same sobe3D[2].
        if (soba == 4)
        {
            sve3D.SetActive(false);
            if (sobe3D[0] != null) { sobe3D[0].SetActive(true); }
        }
        else if (soba == 5)
        {
            sve3D.SetActive(false);
            if (sobe3D[1] != null) { sobe3D[1].SetActive(true); }
        }
        else if (soba == 6)
        {
            sve3D.SetActive(false);
            if (sobe3D[2] != null) { sobe3D[2].SetActive(true); }
        }
        else if (soba == 7)
        {
            sve3D.SetActive(false);
            if (sobe3D[3] != null) { sobe3D[3].SetActive(true); }
        }
        else
        {
            sve3D.SetActive(true);
            if (sobe3D[soba] != null) { sobe3D[soba].SetActive(true); }
        }
        

    }

    public void PromeniSobu(int soba)
    {
        UkljuciSobu(soba);

    }


    private void UgasiSveSobe()
    {
       
        
            for (int i = 0; i < sobe3D.Length; i++)
            {

                if (sobe3D[i] != null){sobe3D[i].SetActive(false);}
            }
        

    }

    public void UgasiSve()
    {
        UgasiSveSobe();
        sve3D.SetActive(false);
    }
}
