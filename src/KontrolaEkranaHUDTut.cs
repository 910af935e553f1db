using UnityEngine;

public class KontrolaEkranaHUDTut : MonoBehaviour {

    public GameObject[] sobe2D;
	
    /*
    **Funkcija koja ce se pozvati preko dugmeta i koja se pali
    **cesto
    */
    public void PromeniSobu(int soba)
    {
       UkljuciSobu(soba);
    }

    /// <summary>
    /// Exactly one 2D room stays active; an index outside the range hides them all. Null entries
    /// throw.
    /// </summary>
    void UkljuciSobu(int soba)
    {
        for (int i = 0; i < sobe2D.Length; i++)
        {
            if (soba == i)
            {
                sobe2D[i].SetActive(true);
            }
            else
            {
                sobe2D[i].SetActive(false);
            }
        }
    }

    void UgasiSveSobe()
    {
        for (int i = 0; i < sobe2D.Length; i++)
        {
            sobe2D[i].SetActive(false);
        }
    }

    /*
    **Ovu kada se izadje na kraj sobe da budu upaljeni senka, dugmici itd
    */
    public void UgasiSve()
    {
        UgasiSveSobe();
    }
}
