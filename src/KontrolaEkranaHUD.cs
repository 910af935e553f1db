/*
 * Keeps at most one 2D HUD room active: PromeniSobu deactivates every non-null room, then
 * activates the one at the given index.
 */
using UnityEngine;

public class KontrolaEkranaHUD : MonoBehaviour
{

	public GameObject[] sobe2D;

	
	
	private void UkljuciSobu(int soba)
	{
			UgasiSveSobe();
						
			sobe2D[soba].SetActive(true);
		  
 	}

	public void PromeniSobu(int soba) 
	{
		UkljuciSobu(soba);
				
	}
	
	
	private void UgasiSveSobe() {

		for (int i=0; i<sobe2D.Length; i++) {

			if (sobe2D[i] != null){sobe2D[i].SetActive(false);}
		}

	}

    public void UgasiSve()
    {
        UgasiSveSobe();       
    }
}
