using UnityEngine;

public class KontrolaEkrana3DTut : MonoBehaviour {

    public GameObject[] sobe3D;
    public GameObject sve3D;

    // Use this for initialization
    void Start () {
	
	}
	
    /// <summary>
    /// Turns every room off, then the shared 3D root on, then the chosen room; a null slot leaves
    /// only the root visible. An index outside the array throws.
    /// </summary>
    void UkljuciSobu(int soba)
    {
        UgasiSveSobe();
        sve3D.SetActive(true);
        if (sobe3D[soba] != null)
        {
            sobe3D[soba].SetActive(true);
        }
    }

    /*
    **Funkcija koja ce se pozvati preko dugmeta i koja se pali
    **cesto
    */
    public void PromeniSobu(int soba)
    {
        UkljuciSobu(soba);
    }

    void UgasiSveSobe()
    {
        for (int i = 0; i < sobe3D.Length; i++)
        {
            if (sobe3D[i] != null)
            {
                sobe3D[i].SetActive(false);
            }
        }
    }

    public void UgasiSve()
    {
        UgasiSveSobe();
        sve3D.SetActive(false);        
    }

}
