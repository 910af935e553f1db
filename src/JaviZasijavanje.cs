/*
 * Passes both public calls to the ZasijavanjeElemenata component on objekatKojiZasijava, calling
 * Zasijaj and ZavrsiZasijavanje respectively, with a fresh GetComponent lookup each time.
 */
using UnityEngine;

public class JaviZasijavanje : MonoBehaviour {
	public Transform objekatKojiZasijava;
	public void PocniZasijavanje()
	{
		this.objekatKojiZasijava.GetComponent<ZasijavanjeElemenata>().Zasijaj();
	}

	public void ZavrsiZasijavanje()
	{
		this.objekatKojiZasijava.GetComponent<ZasijavanjeElemenata>().ZavrsiZasijavanje();
	}

}
