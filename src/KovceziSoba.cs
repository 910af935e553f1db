/*
 * Runs a chest-opening screen: on enable it takes the first set static purchase flag, calls
 * kontrolaProtoka, coinsController and itemsControl with that chest's amounts, shows that chest
 * and sets its card count, then reveals one card per tap from the matching array. Update turns
 * touches into raycasts from HudCamera; a press stores the hit name, and a release either starts
 * SkloniIPrikaziNovu or calls UpaliShopZaPremium and deactivates this object, whose OnDisable
 * resets the opening state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class KovceziSoba : MonoBehaviour
{
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaZvuka kontrolaZvuka;

	public Camera HudCamera;
	string rez2dKamera;
	bool mozeKlik=true;

	public Animator kartaAnim;
	public Animator kovceg1Anim;
	public Animator kovceg2Anim;
	public Animator kovceg3Anim;
	Animator stvarniKovcegAnim;

	bool otvorioKovceg=false;
	bool kartaPrikazana=false;

	/// <summary>
	/// Cards left and cards in this opening; their difference is the card index. OnEnable sets both
	/// to 4, 8 or 17 by chest.
	/// </summary>
	int ostaloKarata=20;
	int ukupanBrojKarata=20;

	/// <summary>
	/// Set before this object is enabled; OnEnable and PrikaziSliku both take the first true flag,
	/// in order 1, 2, 3.
	/// </summary>
	public static bool kupioKovceg1=false;
	public static bool kupioKovceg2=false;
	public static bool kupioKovceg3=false;

	public TextMesh ostaloKarataText1;
	public TextMesh ostaloKarataText2;
	public TextMesh ostaloKarataText3;


	public GameObject kovceg1;
	public GameObject kovceg2;
	public GameObject kovceg3;

	public CoinsKontroler coinsController;
	public ItemsControllScript itemsControl;
	public GameObject modelHolder;
	public GameObject otherItemsHolder;
	public Text imeElementa;
	string pom=string.Empty;

	/// <summary>
	/// A clothing card (deoOdece) is shown on the model by category and element; any other card
	/// activates child idexZaOstalo of otherItemsHolder.
	/// </summary>
	[System.Serializable]
	public class JednaSlicicaUKarti
	{
		public string ime;
		public int categoryIndex; //odeca
		public int elementIndex; //aktivan element u okviru kategorije
		public int idexZaOstalo;//ne koristi se za cuvanje podataka vec za prikaz aktivnog elementa u objektima koji nisu ukljuceni u character dress
		public bool deoOdece=true;
		
	}
	/// <summary>
	/// Each array needs at least as many entries as its chest's card count (4, 8, 17), since cards
	/// are read from index 0 up to count minus one.
	/// </summary>
	public JednaSlicicaUKarti[] sliciceKovceg1;
	public JednaSlicicaUKarti[] sliciceKovceg2;
	public JednaSlicicaUKarti[] sliciceKovceg3;

	public DressCharacter dressCharacterSlicice;

	public Animator modelAnim;

	void OnEnable()
	{
		// Only the first set purchase flag is granted; OnDisable clears it, so the bundle is paid
		// once. With none set, stvarniKovcegAnim stays null and the next line throws.
		if (kupioKovceg1) {
			kontrolaProtoka.DodajKesicuStikera(5);
			coinsController.PovecajBrojKoina(600);
			itemsControl.UnlockBoughtItems(Konstante.DayType.Chest1);
			kovceg1.SetActive(true);
			kovceg2.SetActive(false);
			kovceg3.SetActive(false);
			stvarniKovcegAnim=kovceg1Anim;

			ostaloKarata=4;
			ukupanBrojKarata=4;
		}
		else if(kupioKovceg2)
		{
			kontrolaProtoka.DodajKesicuStikera(10);
			coinsController.PovecajBrojKoina(1200);
			itemsControl.UnlockBoughtItems(Konstante.DayType.Chest2);
			kovceg1.SetActive(false);
			kovceg2.SetActive(true);
			kovceg3.SetActive(false);
			stvarniKovcegAnim=kovceg2Anim;

			ostaloKarata=8;
			ukupanBrojKarata=8;
		}
		else if(kupioKovceg3)
		{
			kontrolaProtoka.DodajKesicuStikera(15);
			coinsController.PovecajBrojKoina(1800);
			itemsControl.UnlockBoughtItems(Konstante.DayType.Chest3);
			kovceg1.SetActive(false);
			kovceg2.SetActive(false);
			kovceg3.SetActive(true);
			stvarniKovcegAnim=kovceg3Anim;

			ostaloKarata=17;
			ukupanBrojKarata=17;
		}

		stvarniKovcegAnim.transform.parent.gameObject.SetActive (true);

		Invoke ("PrikaziJednuKartuKovceg", 0.4f);
	}
	void OnDisable()
	{
		// Clearing otvorioKovceg makes the next opening set the first-open animation again;
		// mozeKlik is restored because a coroutine stopped by deactivation never reaches its own
		// reset.
		otvorioKovceg = false;
		mozeKlik = true;
		kontrolaZvuka.ZaustaviSveZvuke();
		// The cards read the flag until the room closes; then the granted chest's flag is cleared.
		if (kupioKovceg1) kupioKovceg1=false;
		else if (kupioKovceg2) kupioKovceg2=false;
		else kupioKovceg3=false;
	}


	/// <summary>
	/// Turns on only the child at indexElem; an index outside the child range leaves every child
	/// off.
	/// </summary>
	void PrikaziJedanObicanElement(int indexElem)
	{
		for (int i = 0; i < otherItemsHolder.transform.childCount; i++) {
			if(i==indexElem) otherItemsHolder.transform.GetChild(i).gameObject.SetActive(true);
			else otherItemsHolder.transform.GetChild(i).gameObject.SetActive(false);
		}

	}

	void PrikaziSliku()
	{
		// Hiding the model and setting the animation parameter to -1 first means a non-clothing
		// card never shows the previous outfit.
		modelHolder.SetActive (false);
		modelAnim.SetInteger ("brojkaAnimacija", -1);

		// The index is read before PrikaziJednuKartuKovceg decrements the count: for chest 1 the
		// reveals read 0, 1, 2, 3 as ostaloKarata goes 4, 3, 2, 1.
		int indexKarte=ukupanBrojKarata-ostaloKarata;

		if (kupioKovceg1) {
			Debug.Log("prikazi Kartu: "+sliciceKovceg1[indexKarte].ime);
			if(sliciceKovceg1[indexKarte].deoOdece)
			{
				modelHolder.SetActive(true);
				otherItemsHolder.SetActive(false);
				modelAnim.SetInteger ("brojkaAnimacija", Random.Range (0,4));

				dressCharacterSlicice.PrikaziSamoJedanElement(sliciceKovceg1[indexKarte].categoryIndex,sliciceKovceg1[indexKarte].elementIndex);
				imeElementa.text=dressCharacterSlicice.GetElementName(sliciceKovceg1[indexKarte].categoryIndex,sliciceKovceg1[indexKarte].elementIndex);
			}
			else{
				modelHolder.SetActive(false);
				otherItemsHolder.SetActive(true);
				Debug.Log("prikazi patern ili slicno");
				PrikaziJedanObicanElement(sliciceKovceg1[indexKarte].idexZaOstalo);
				imeElementa.text=dressCharacterSlicice.VratiImeJednogElementa(sliciceKovceg1[indexKarte].elementIndex);
			}
		}
		else if(kupioKovceg2)
		{
			Debug.Log("prikazi Kartu: "+sliciceKovceg2[indexKarte].ime);
			if(sliciceKovceg2[indexKarte].deoOdece)
			{
				modelHolder.SetActive(true);
				otherItemsHolder.SetActive(false);
				modelAnim.SetInteger ("brojkaAnimacija", Random.Range (0,4));
				
				dressCharacterSlicice.PrikaziSamoJedanElement(sliciceKovceg2[indexKarte].categoryIndex,sliciceKovceg2[indexKarte].elementIndex);
				imeElementa.text=dressCharacterSlicice.GetElementName(sliciceKovceg2[indexKarte].categoryIndex,sliciceKovceg2[indexKarte].elementIndex);
			}
			else{
				modelHolder.SetActive(false);
				otherItemsHolder.SetActive(true);
				Debug.Log("prikazi patern ili slicno");
				PrikaziJedanObicanElement(sliciceKovceg2[indexKarte].idexZaOstalo);
				imeElementa.text=dressCharacterSlicice.VratiImeJednogElementa(sliciceKovceg2[indexKarte].elementIndex);
			}
		}
		else if(kupioKovceg3)
		{
			Debug.Log("prikazi Kartu: "+sliciceKovceg3[indexKarte].ime);
			if(sliciceKovceg3[indexKarte].deoOdece)
			{
				modelHolder.SetActive(true);
				otherItemsHolder.SetActive(false);
				modelAnim.SetInteger ("brojkaAnimacija", Random.Range (0,4));
				
				dressCharacterSlicice.PrikaziSamoJedanElement(sliciceKovceg3[indexKarte].categoryIndex,sliciceKovceg3[indexKarte].elementIndex);
				imeElementa.text=dressCharacterSlicice.GetElementName(sliciceKovceg3[indexKarte].categoryIndex,sliciceKovceg3[indexKarte].elementIndex);
			}
			else{
				modelHolder.SetActive(false);
				otherItemsHolder.SetActive(true);
				Debug.Log("prikazi patern ili slicno");
				PrikaziJedanObicanElement(sliciceKovceg3[indexKarte].idexZaOstalo);
				imeElementa.text=dressCharacterSlicice.VratiImeJednogElementa(sliciceKovceg3[indexKarte].elementIndex);
			}
		}
	}

	/// <summary>
	/// The first call of an opening sets the chest's open bool, later calls fire its retrigger;
	/// then the card content is set, the card shown with a delayed sound, and the decremented count
	/// written to all three labels.
	/// </summary>
	void PrikaziJednuKartuKovceg()
	{
		if (!otvorioKovceg) {
			otvorioKovceg=true;
			stvarniKovcegAnim.SetBool ("OtvoriKovcegPrviPut", true);

		} else {
			stvarniKovcegAnim.SetTrigger("PonovoPusti");
		}

		PrikaziSliku ();

		kartaAnim.SetBool("show", true);

		kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija (7, 0.2f);//zvuk karte koju trazis

		kartaPrikazana = true;
		ostaloKarata--;

		ostaloKarataText1.text = ostaloKarata.ToString ();
		ostaloKarataText2.text = ostaloKarata.ToString ();
		ostaloKarataText3.text = ostaloKarata.ToString ();

	}

	/// <summary>
	/// Hides the card, reveals the next half a second later and unblocks taps after another half
	/// second, so each swap locks input for about one second.
	/// </summary>
	IEnumerator SkloniIPrikaziNovu()
	{
		mozeKlik = false;
		kartaAnim.SetBool("show", false);
		yield return new WaitForSeconds (0.5f);
		PrikaziJednuKartuKovceg ();
		yield return new WaitForSeconds (0.5f);
		mozeKlik = true;
	}



	void Update ()
	{
		// Escape does nothing while Konstante.prikazanNativeInterstitial is set; with
		// Konstante.Chartboost set it only messages the Komunikacija object, if found, and stays
		// open.
		if(Input.GetKeyUp(KeyCode.Escape) && !Konstante.prikazanNativeInterstitial)
		{
			if (Konstante.Chartboost) { 

				if (GameObject.Find("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}

			} else {
				kontrolaProtoka.UpaliShopZaPremium ();
				this.gameObject.SetActive(false);
			}
		}
		
		if (Input.GetMouseButtonDown(0) && mozeKlik)
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0) && mozeKlik)
		{
			string rez=RaycastFunct2DCamera(Input.mousePosition);
			// With no cards left, any release, wherever it lands, closes the screen. Otherwise a
			// press anywhere but CloseDuggme, empty space included, reveals the next card; a press
			// on CloseDuggme closes only if the release lands on it too.
			if (ostaloKarata == 0) {
				kontrolaProtoka.UpaliShopZaPremium ();
				this.gameObject.SetActive(false);
			} else if (rez2dKamera != "CloseDuggme") {
				StartCoroutine("SkloniIPrikaziNovu");
			} else if (rez2dKamera == rez){
				kontrolaProtoka.UpaliShopZaPremium ();
				this.gameObject.SetActive(false);
			}
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}

	/// <summary>
	/// ChestAnimDugme reveals a card directly, skipping the swap coroutine and its tap lock;
	/// CloseDuggme closes the screen.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "ChestAnimDugme") {
			PrikaziJednuKartuKovceg();
		}
		else if (imeObjekta == "CloseDuggme") {
			kontrolaProtoka.UpaliShopZaPremium ();
			this.gameObject.SetActive(false);
		}

	}

	/// <summary>
	/// On 0 the pressed name is stored in pom and dugmePritisnuto set on that object's Animator;
	/// any other value clears it on the stored object, so the pressed button is released even when
	/// the pointer moved off it.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if (on==0) {
			pom=arg;
			if(GameObject.Find(pom) != null)
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
		} else {
			if(GameObject.Find(pom) != null)
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}
	
	/// <summary>
	/// Casts a physics ray up to 30 units and returns the hit transform's name, or an empty string
	/// on a miss; only 3D colliders can be hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay (tach+Vector3.forward*4.71f);
		if (Physics.Raycast (ray, out hit,30f)) {
			return hit.transform.name;
		} 
		return string.Empty;
	}
}
