/*
 * Runs the sticker shop screen. Start builds one sticker per holder, restores bought flags from
 * PlayerPrefs, hides the price object of each bought sticker and writes the remaining prices.
 * Update turns presses and releases into taps by raycasting through the HUD and main cameras. A
 * tapped sticker button either selects the sticker, buys it with coins, or opens the shop. Arrow
 * taps go to stikeriSlajder.
 */
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.UI;

public class PodesiStikeri : MonoBehaviour
{
	public Transform[] drzaciStikera;
	public GameObject[] ceneLakova;
	public Element[] elementi;

	private string rez2dKamera;
	private string rez3dKamera;

	public Camera HudCamera;
	public Camera MainCamera;

	float vremeKlika;

	public SliderLakovi stikeriSlajder;

	public GameObject glavniMeni;
	public GameObject itemiMeni;
	public GameObject loader;

	public MainMenuManikir menuManikir;

	/// <summary>
	/// Sticker entry matched by index to ceneLakova, holder and button numbering; only price and
	/// bought are read here, and bought is also set from PlayerPrefs at start.
	/// </summary>
	[System.Serializable]
	public class Element 
	{
		public string elementName;
		public bool unlocked;
		public bool bought;
		public bool active;
		public bool premium;
		public int unlockAtLvl;
		public int price;
	}

	// Use this for initialization
	void Start () 
	{
		SrediStikere();
		LoadujKupljeno();
		RefreshShop();
		PodesiCene();
	}


	/// <summary>
	/// When KupljenStiker0 is absent, inspector bought flags are first written as KupljenStiker
	/// keys; then any present key marks that index bought, since only the key's presence is
	/// checked. Loops run to ceneLakova.Length, so elementi must be at least that long.
	/// </summary>
	private void LoadujKupljeno()
	{
		if(!PlayerPrefs.HasKey("KupljenStiker0"))
		{
			//prvi put kad se pokrene.. pa sredjuje..
			for(int i = 0; i<ceneLakova.Length; i++)
			{
				if(elementi[i].bought == true)
				{
					PlayerPrefs.SetString("KupljenStiker"+i, "aaa");
				}
			}
		}



		for(int i = 0; i<ceneLakova.Length; i++)
		{
			if(PlayerPrefs.HasKey("KupljenStiker"+i))
			{
				elementi[i].bought = true;
			}
		}
	
	}

	private string pom = string.Empty;

	private void PodesiCene()
	{

		for(int i = 0; i<ceneLakova.Length; i++)
		{
			// The price goes into the TextMesh of each price object's second child.
			ceneLakova[i].transform.GetChild(1).GetComponent<TextMesh>().text = elementi[i].price.ToString();
		}
	}

	private void RefreshShop()
	{
		for(int i = 0; i<ceneLakova.Length; i++)
		{
			if(elementi[i].bought)
			{
				ceneLakova[i].SetActive(false);
			}
		}
	}

	private void SrediStikere()
	{
		for(int i = 0; i<drzaciStikera.Length; i++)
		{
			// Holder i gets the sprite loaded from ResourcesManikir/Stickers/i, so sprite files
			// must be named by index.
			GameObject nailPref = (GameObject)Instantiate(Resources.Load("ResourcesManikir/Stickers/StikerManikir"));
			nailPref.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("ResourcesManikir/Stickers/"+i);
			nailPref.transform.parent = drzaciStikera[i];
			nailPref.transform.localScale = new Vector3(1, 1, 1);
			nailPref.transform.localPosition = Vector3.zero;

 
		}
	}


	// Update is called once per frame
	void Update () 
	{
		// Escape is ignored while a native interstitial shows; otherwise it dismisses Chartboost
		// or, outside the tutorial, returns to the main menu.
		if (Input.GetKeyUp (KeyCode.Escape) && !Konstante.prikazanNativeInterstitial)
		{
			if(Konstante.Chartboost)
			{
				if(GameObject.Find ("Komunikacija") != null)
				{
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}else
			{

				if(MainMenuManikir.tutorijalManikirAktivan)
				{
					return;
				}

				glavniMeni.SetActive(true);
				itemiMeni.SetActive(false);
			}
		}


		// Press records the hit names from both cameras and the time; a release counts as a tap
		// only if it hits the same name within 0.15 s.
		if (Input.GetMouseButtonDown (0)) 
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			
			vremeKlika = Time.realtimeSinceStartup;

			AnimacijaDugmeta(rez3dKamera, 0);
			
			if(string.Equals(rez2dKamera, string.Empty))
			{
				
				Debug.Log(rez3dKamera);
			}
			
		}else if (Input.GetMouseButtonUp (0)) 
		{
			
			string rez2dKamera1 = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKamera2 = RaycastFunct3DCamera(Input.mousePosition);
			
			// An empty HUD hit at press sends the release to the 3D handler; the press animation
			// is cleared on every release.
			if(string.Equals(rez2dKamera, string.Empty))
			{
				if(rez3dKamera == rez3dKamera2 && Time.realtimeSinceStartup - vremeKlika < 0.15f )
				{
					//klik na 2 objekta potrebno
					KlikNa3DObjekat(rez3dKamera2);
				}
			}else if(rez2dKamera == rez2dKamera1)
			{
				if(Time.realtimeSinceStartup - vremeKlika < 0.15f)
					KlikNa2DObjekat(rez2dKamera1);
			}
			AnimacijaDugmeta(rez3dKamera, 1);
			
		}
	}
	private void KlikNa2DObjekat(string imeObjekta)
	{}
	
	void KliknutoNaStiker(int kojiStiker)
	{

		if(elementi[kojiStiker].bought)
		{
			PlayerPrefs.SetInt("TrenutnoSelektovanIndexStikera", kojiStiker);
			glavniMeni.SetActive(true);
			itemiMeni.SetActive(false);
			return;
		}
		// Coins come off both the PlayerPrefs value and Konstante.brojKoina, e.g. 100 coins and
		// price 60 leave 40.
		if(Konstante.brojKoina >= elementi[kojiStiker].price)
		{
			Debug.Log("kupuje lak "+kojiStiker);
			int temp = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", temp-elementi[kojiStiker].price);
			Konstante.brojKoina -= elementi[kojiStiker].price;


			elementi[kojiStiker].bought = true;
			
			PlayerPrefs.SetString("KupljenStiker"+kojiStiker, "aaa");

			RefreshShop();

			PlayerPrefs.SetInt("TrenutnoSelektovanIndexStikera", kojiStiker);
			glavniMeni.SetActive(true);
			itemiMeni.SetActive(false);
		}else{

			// Too few coins: flags the shop request and shows the loader.
			Debug.Log("pali shop "+kojiStiker);	
			Konstante.upaliShopIzManikira = true;
			loader.SetActive(true);
		}

	}

	private void KlikNa3DObjekat(string imeObjekta){

		if (imeObjekta.Contains("LakDugme")) 
		{
			// LakDugme is eight characters long, so LakDugme3 parses to 3 and selects index 2.
			int kojiStiker = int.Parse(imeObjekta.Substring(8)) - 1;
			
			// During the tutorial only the first sticker responds, after notifying menuManikir.
			if(MainMenuManikir.tutorijalManikirAktivan && kojiStiker == 0)
			{
				menuManikir.KliknuoNaPrviStikerTutorijal();
				KliknutoNaStiker(kojiStiker);
			}else if(!MainMenuManikir.tutorijalManikirAktivan)
			{
				KliknutoNaStiker(kojiStiker);
			}

			Debug.Log("kliknutoNaStiker: "+kojiStiker);
			Debug.Log("Ovde proveri da li je zakljucan, otkljucan ili kupljen... ");

		}else if(imeObjekta == "DugmeStrelicaLevo")
		{
			if(MainMenuManikir.tutorijalManikirAktivan)
			{
				return;
			}
			stikeriSlajder.KlikNaLevo();
		}else if(imeObjekta == "DugmeStrelicaDesno")
		{
			if(MainMenuManikir.tutorijalManikirAktivan)
			{
				return;
			}
			stikeriSlajder.KlikNaDesno();
		}else if(imeObjekta == "DugmeClose")
		{
			if(MainMenuManikir.tutorijalManikirAktivan)
			{
				return;
			}
			glavniMeni.SetActive(true);
			itemiMeni.SetActive(false);
		}else if(imeObjekta == "CoinsHolderDugme")
		{

			Konstante.upaliShopIzManikira = true;
			loader.SetActive(true);
		}

	}

	/// <summary>
	/// Press stores the name in pom so release clears dugmePritisnuto on the same object's
	/// Animator; names with no object or Animator are skipped.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				}
			}
		}else
		{
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
				}
			}
		}
	}
	
	
	/// <summary>
	/// Casts up to 30 units along the camera's ray through the pointer and returns the hit
	/// transform's name, or an empty string on a miss.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	private string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}


}
