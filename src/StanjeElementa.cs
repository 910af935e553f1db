using UnityEngine;
using System.Collections;

//Kontorle izmedju pritisnutog elementa i tipa igraca
public class StanjeElementa : MonoBehaviour {
	//Da li je element u igri i njegovo stanje - plavo ili crveno 
	
	public bool aktivanElement = false, plavoStanje = false, crvenoStanje = false;

	void OnEnable (){

		aktivanElement = true;

		//Pauza od 0.1 do 0.4 s pre pokretanja idle animacije
		float sl = UnityEngine.Random.Range (0.1f, 0.4f);

		// A random delay of 0.1 to 0.4 s keeps elements enabled together from playing their idle
		// animation in step.
		StartCoroutine ("PustiAnim", sl);
	}
	
	//Nakon pauze pusta se idle animacija zabe
	IEnumerator PustiAnim(float time){
		
		yield return new WaitForSeconds(time);

		// The first child must carry an Animation component that has a clip named "ZabaIdle".
		transform.GetChild (0).GetComponent<Animation> ().Play ("ZabaIdle");
		
	}

	void OnDisable(){
	
		aktivanElement = false;

	}

		

	// Use this for initialization
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//Podesavanje boje svih delova elementa na pocetku
	public void PodesiBojuElemntaNaPocetku(Color32 boja){
		
		// Children 0 to 6 of the first child are the coloured parts; 3 to 6 are the spots.
		for (int i =0; i< 7; i++) {
			transform.GetChild(0).GetChild(i).GetComponent<SpriteRenderer>().color = boja;

		}

	}

	public void PodesiBojuMasne(Color32 bojaMasne){
		// The first child must have at least twelve children, with index 11 holding the
		// SpriteRenderer used for the masne colour.
		transform.GetChild(0).GetChild(11).GetComponent<SpriteRenderer>().color = bojaMasne;
	}


	//Igra - ovde funkcija koja menja boju objekta nakon sto je kliknut
	public void PodesiBojuElemnta(Color32 boja,Color32 bojaFleka){


		//promena boje fleka (delovi 3 - 6)
		for (int i = 3; i<7; i++) {

			transform.GetChild(0).GetChild(i).GetComponent<SpriteRenderer>().color = bojaFleka;
		}

		// Stopping the earlier delayed change first means that, on quick repeated taps, only the
		// most recent colour reaches parts 0 to 2.
		StopCoroutine("PromeniBojeSaKasnjenjem");

		//Promena ostalih delova nakon 0.2s 
		StartCoroutine ("PromeniBojeSaKasnjenjem",boja);
	}

	IEnumerator PromeniBojeSaKasnjenjem(Color32 boja){

		yield return new WaitForSeconds(0.2f);

		//promena boja delova 0 - 2
		for (int i = 0; i<3; i++) {
			
			transform.GetChild(0).GetChild(i).GetComponent<SpriteRenderer>().color = boja;

		}
	}

	//Pracenje stanja elementa - plavo ili crveno
	public void PodesiStanje(string arg){
		//plavo stanje

		if ( arg == "plavo") {

			// Any argument other than "plavo" gives the red state, so the two flags are never both
			// true after this call.
			plavoStanje = true;
			crvenoStanje = false;
		}else{

			plavoStanje = false;
			crvenoStanje = true;
		}
	}

	//Funkcija koja vraca da li je element u plavom stanju
	public bool VratiAktivnoStanjeElementa(){

		if(plavoStanje == true)
		{ return true; }
		else
		{return false; }
	}


	//Aktivacija ili deaktivacija elementa
	public void AktivirajElement(bool arg){

		aktivanElement = arg;

	}

	public bool VratiDaLiJeAktivan(){

		return aktivanElement;

	}

}
