/*
 * Shows and hides dialog objects held in one array: PrikaziDijalog leaves only the chosen index
 * active, while the two closing methods deactivate every slot, and only UgasiDijaloge also
 * restores time scale and may start an idle animation.
 */
using UnityEngine;

public class KontrolaDijaloga : MonoBehaviour
{
    public KontrolaAnimacija animacije;
    public GameObject[] dijaloziSvi;
    public GameObject sve3D;

	public void PrikaziDijalog (int dijalog) {
		
		for (int i=0; i<dijaloziSvi.Length; i++) {
			
			// An index outside the array matches no slot, so every dialog is hidden and no sound
			// plays.
			if (i==dijalog) {

                // pusti zvuk za otvaranje dijaloga
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(20);

                if (dijaloziSvi[i] != null) { dijaloziSvi[i].SetActive(true);}
			} else
			{
				if (dijaloziSvi[i] != null) { dijaloziSvi[i].SetActive(false); }
			}
					
		}
	}

    public void PrikaziDijalogBezGasenjaOstalih(int dijalog)
    {
        // There is no range check here, so an out-of-range index throws instead of being ignored.
        if (dijaloziSvi[dijalog] != null) { dijaloziSvi[dijalog].SetActive(true); }        
    }

    public void UgasiDijaloge () {

		for (int i=0; i<dijaloziSvi.Length; i++) {
						
			if (dijaloziSvi[i] != null) { dijaloziSvi[i].SetActive(false); }
		}

		// ne moze da se menja sledeca HUD scena kada je paused
		Time.timeScale = 1;		
		
		// samo ako je 3D scena
		if (sve3D.activeInHierarchy && !Konstante.spavaAvatar)
        {
            animacije.PustiIdle("gasenjeDijaloga");
        }
	}

    public void UgasiDijalogeIzKrpelja()
    {

        for (int i = 0; i < dijaloziSvi.Length; i++)
        {

            if (dijaloziSvi[i] != null) { dijaloziSvi[i].SetActive(false); }
        }
    }
}
