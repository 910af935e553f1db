/*
 * A Unity dialog that offers coin or diamond rewards for inviting or sharing to social apps, with
 * one offer row per entry in sorter. On enable it marks which apps are present from PlayerPrefs
 * keys, fills each row's value text and icon for coins or diamonds mode, and shows only the
 * unclaimed offers, resizing the dialog or closing it when none remain. A click counts when a
 * raycast from the HUD camera hits the same object on press and on release, and most actions send
 * a message to a "Komunikacija" object. Starting a share sets a flag, and when the app resumes
 * that flag grants the reward, stores the offer's claimed key and opens the reward dialog.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Malee;
using System;

public class SharePonudeDijalogPosebanShop : MonoBehaviour
{
	//----------------------
	public KontrolaProtokaKrozEkraneZaShop kontrolaProtoka;
	public KontrolaZvuka kontrolaZvuka;
	public CoinsKontroler coinsKontroler;
	public Camera HudCamera;
	/// <summary>
	/// Name of the object hit on press, compared with the release hit so that a click counts only
	/// when both hit the same object.
	/// </summary>
	private string rez2dKamera;
	//----------------------
	private bool blokirajKlik;
	/// <summary>
	/// Name of the object whose pressed animation was started, so that the release clears that same
	/// object.
	/// </summary>
	private string pom = string.Empty;
	public ShopZaCoinsPosebanEkran shopZaCoins;
	//-------------------
	private bool poceoFBShare;
	private bool poceoInstaShare;
	private bool poceoTwitterShare;
	private bool poceoDefaultShare;
	/// <summary>
	/// Set true in Start, and OnApplicationPause ignores resumes until then.
	/// </summary>
	private bool pauza;
	//------------------
	public Transform[] sveponude;
	public Transform[] holderiZaPonude;
	//-------------------

	[Serializable]
	public class Sorter
	{
		public string ime_Elementa;
		/// <summary>
		/// Appended to "ponudaShare" to form the claimed key in the counting and summing methods.
		/// PodesiPonude uses the array position instead, so the two agree only when RedniBroj
		/// equals the row's position.
		/// </summary>
		public int RedniBroj;
		public int vrednostNovcici;
		public int vrednostDijmanti;
		public TextMesh vrednostTXT;
		public GameObject icoCoin;
		public GameObject icoDijamant;
		/// <summary>
		/// PlayerPrefs key whose presence marks this row's app as installed. Only HasKey is
		/// checked.
		/// </summary>
		public string kljucZaApp;
		public bool imaAppInstaliranu;

	}

	[Serializable]
	public class SorterFinal : ReorderableArray<Sorter>{}

	[Reorderable]
	public SorterFinal sorter;

	void Start ()
	{
		pauza = true;
	}

	void OnEnable()
	{
		// Must run before PodesiPonude, because the visibility of each offer depends on
		// imaAppInstaliranu.
		ProveriInstaliraneApp();
		PodesiKoineIliDijamantPonudu();
		//-------------------------------
		blokirajKlik = false;
		// Stays true while the dialog is open and is cleared in OnDisable.
		Konstante.dialogActive = true;
		//-------------------------------

		PodesiPonude();
	}

	void ResetujStanja()
	{

	}
	
	IEnumerator zatvoriDijalog()
	{
		// Waits one frame, then hides all dialogs without playing their animation.
		yield return null;
		kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije ();
	}
	
	void OnDisable()
	{
		Konstante.dialogActive = false;

		// Refreshes the shop buttons each time this dialog is disabled.
		shopZaCoins.PodesiDugmicePosleProvere();
	}
	
	void Update ()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// When no native interstitial is showing and Chartboost is on, Escape only asks
			// Komunikacija to dismiss Chartboost; otherwise it closes this dialog.
			if(!Konstante.prikazanNativeInterstitial)
			{
				if(Konstante.Chartboost)
				{
					if(GameObject.Find("Komunikacija") != null)
					{
						GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
					}
				}
				else
				{
					StartCoroutine ("zatvoriDijalog");
				}
			}
		}
		
		// Ispaljuvanje raycasta sa mesta klika misa/hit
		//--------------------------------------------------
		//============= DETEKCIJA NA KLIK NA FIZICKI 2D OBJEKAT ========
		// RAYCAST ZA PROVERU DA LI IMA 2D FIZICKIH OBJEKATA NA KOJE SAM KLIKNUO
		if(Input.GetMouseButtonDown(0))
		{
			//----------
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string taDisplayKam = RaycastFunct2DCamera(Input.mousePosition);
			
			if (rez2dKamera == taDisplayKam)
			{
				// If both raycasts miss, both names are empty and still match, so KlikNa2DObjekat
				// runs with an empty name. It plays the sound but matches no branch.
				KlikNa2DObjekat(taDisplayKam);
			}
			
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		// The sound plays for every accepted click, including one that matches no button.
		kontrolaZvuka.PustiZvukInterface(0);

		if(imeObjekta == "xDugmeSharePonude")
		{
			StartCoroutine ("zatvoriDijalog");
		}
		//----------------------------------------------

		else if(imeObjekta == "Polje2")
		{
			// Polje2 through Polje5 start the Facebook, Instagram, Twitter and default shares.
			// With no network they only show a toast and set no flag, so no reward follows.
			if(Konstante.ImaNet)
			{
				poceoFBShare = true;
				
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "ShareSlikeFBIzSharePonude");
				}
			}
			else
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
				}
			}
		}
		else if(imeObjekta == "Polje3")
		{			
			if(Konstante.ImaNet)
			{
				poceoInstaShare = true;
				
				if(GameObject.Find ("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "ShareSlikeINIzSharePonude");
				}
			}
			else
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
				}
			}
		}
		//-----------------------------------
		else if(imeObjekta == "Polje4")
		{
			if(Konstante.ImaNet)
			{
				poceoTwitterShare = true;
				
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "ShareSlikeTwitterIzSharePonude");
				}
			}
			else
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
				}
			}
		}
		//-------------------------------
		else if(imeObjekta == "Polje5")
		{
			if(Konstante.ImaNet)
			{
				poceoDefaultShare = true;
				
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "DefaultShareSlikeIzSharePonude");
				}
			}
			else
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
				}
			}
			//-------------------------------------
		}
		else if(imeObjekta == "Polje1")
		{
			if(Konstante.ImaNet)
			{
				// The invite sets no resume flag, so its reward is granted only through
				// UspesanGoogleInvite.
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("PozoviGoogleInvite");
				}
			}
			else
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
				}
			}
		}
	}
	
	public void UspesanGoogleInvite()
	{
		// Marks offer 0 as claimed, since only the key's presence is checked. Unlike the share
		// handlers, this method adds no coins or diamonds itself.
		PlayerPrefs.SetString("ponudaShare0","sss");
		PodesiPonude();
		kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("InviteDugme"));
		kontrolaProtoka.UpaliRewardDijalog();
	}
		
	public void UspesanFacebookShare()
	{
		PlayerPrefs.SetString("ponudaShare1","sss");

		//------------------- KOINI / DIJAMANTI UPDATE ---------------
		if(Konstante.coinsShop)
		{
			// coinsShop selects coins, and every other case falls to diamonds, even when
			// diamondsShop is false.
			coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("FBShare"));
		}
		else
		{
			coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("FBShare"));
		}

		//-------------------
		PodesiPonude();
		// PodesiPonude may already have started closing the dialog if this was the last offer,
		// before the reward dialog is shown.
		kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("FBShare"));
		kontrolaProtoka.UpaliRewardDijalog();
	}
	
	public void UspesanInstagramShare()
	{
		PlayerPrefs.SetString("ponudaShare2","sss");

		//------------------- KOINI / DIJAMANTI UPDATE ---------------
		if(Konstante.coinsShop)
		{
			coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("INSTAShare"));
		}
		else
		{
			coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("INSTAShare"));
		}

		PodesiPonude();
		kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("INSTAShare"));
		kontrolaProtoka.UpaliRewardDijalog();
	}
		
	public void UspesanTwitterShare()
	{
		PlayerPrefs.SetString("ponudaShare3","sss");

		//------------------- KOINI / DIJAMANTI UPDATE ---------------
		if(Konstante.coinsShop)
		{
			coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("TwitterShare"));
		}
		else
		{
			coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("TwitterShare"));
		}

		//-------------------
		PodesiPonude();
		kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("TwitterShare"));
		kontrolaProtoka.UpaliRewardDijalog();
	}

	public void UspesanDefaultShare()
	{
		PlayerPrefs.SetString("ponudaShare4","sss");

		//------------------- KOINI / DIJAMANTI UPDATE ---------------
		if(Konstante.coinsShop)
		{
			coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("DefaultShare"));
		}
		else
		{
			coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("DefaultShare"));
		}

		//-------------------
		PodesiPonude();
		kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("DefaultShare"));
		kontrolaProtoka.UpaliRewardDijalog();
	}
	
	void OnApplicationPause(bool paused)
	{
		if(pauza)
		{	
			// Only a resume (paused == false) pays out a pending share.
			if(!paused) // == RESUME
			{
				if(poceoFBShare)
				{
					poceoFBShare = false;
					UspesanFacebookShare();
				}
				else if(poceoInstaShare)
				{
					poceoInstaShare = false;
					UspesanInstagramShare();
				}
				else if(poceoTwitterShare)
				{
					poceoTwitterShare = false;
					UspesanTwitterShare();
				}
				else if(poceoDefaultShare)
				{
					poceoDefaultShare = false;
					UspesanDefaultShare();
				}

				//---------------------------
				PodesiPonude();
			}
		}
	}

	public string VratiBrojKoinaZaShare()
	{
		// Sums the coin values of rows that are unclaimed and installed. For example, values 10,
		// 20 and 30 with row 1 claimed return "40".
		int sumaKoina = 0;

		for(int i=0;i<sorter.Length;i++)
		{
			int kljuc = sorter[i].RedniBroj;
			//-------------
			if(!PlayerPrefs.HasKey("ponudaShare" + kljuc.ToString()) && sorter[i].imaAppInstaliranu)
			{
				sumaKoina += sorter[i].vrednostNovcici;
			}
		}
		return sumaKoina.ToString();
	}

	public string VratiBrojDijamnataZaShare()
	{
			int sumaDijamati = 0;

			for(int i=0;i<sorter.Length;i++)
			{
				int kljuc = sorter[i].RedniBroj;
				//-------------
				if(!PlayerPrefs.HasKey("ponudaShare" + kljuc.ToString()) && sorter[i].imaAppInstaliranu)
				{
					sumaDijamati += sorter[i].vrednostDijmanti;
				}
			}
			return sumaDijamati.ToString();
	}

	/// <summary>
	/// Counts the same rows that the summing methods include.
	/// </summary>
	public int PrebrojAktivnePonude()
	{
		int brojac = 0;
		for(int i=0;i<sorter.Length;i++)
		{
			int kljuc = sorter[i].RedniBroj;
			//-------------
			if(!PlayerPrefs.HasKey("ponudaShare" + kljuc.ToString()) && sorter[i].imaAppInstaliranu)
			{
				brojac++;
			}
		}
		return brojac;
	}

	private void PodesiPonude()
	{
		float finalPromenaNaHolderu = 0;
		//-------------
		int brojAktivnePonude = PrebrojAktivnePonude();
		Debug.Log ("brojAktPon: " + brojAktivnePonude);

		// With no offers left, the dialog is closed before any layout is done.
		if(brojAktivnePonude == 0)
		{
			StartCoroutine("zatvoriDijalog");
			return;
		}

		//----------------------
		int kol = 0;
		for(int i=0;i<sveponude.Length;i++)
		{
			// Indexes sorter by i, so sorter must be at least as long as sveponude.
			if(!PlayerPrefs.HasKey("ponudaShare" + i.ToString()) && sorter[i].imaAppInstaliranu)
			{
				sveponude[i].gameObject.SetActive(true);
				kol++;
			}
			else
			{
				sveponude[i].gameObject.SetActive(false);
			}
		}
		// Height change is 0.61 for each visible offer after the first, plus one extra step when
		// fewer than three are shown: 1 offer gives 0.61, 2 and 3 give 1.22, and 4 give 1.83.
		finalPromenaNaHolderu = (kol-1)*0.61f;

		if(kol < 3)
		{
			finalPromenaNaHolderu += 0.61f;
		}

		gameObject.GetComponent<PodesiVelicinuDijaloga>().PodesiVisinu(finalPromenaNaHolderu);
	}

	void PodesiKoineIliDijamantPonudu()
	{
		for(int i=0;i<sorter.Length;i++)
		{
			// A row is left unchanged when neither coinsShop nor diamondsShop is set.
			if(Konstante.coinsShop)
			{
				sorter[i].vrednostTXT.text = sorter[i].vrednostNovcici.ToString();
				sorter[i].icoDijamant.SetActive(false);
				sorter[i].icoCoin.SetActive(true);
			}
			else if(Konstante.diamondsShop)
			{
				sorter[i].vrednostTXT.text = sorter[i].vrednostDijmanti.ToString();
				sorter[i].icoDijamant.SetActive(true);
				sorter[i].icoCoin.SetActive(false);
			}
		}
	}

	public void ProveriInstaliraneApp()
	{
		if(!PlayerPrefs.HasKey("Subscribe")) // subscribe je false
		{
		}
		//----------------
		if(!PlayerPrefs.HasKey("DefaultShare"))
		{
			// Ensures the DefaultShare key exists, so any row whose kljucZaApp is that key always
			// counts as installed.
			PlayerPrefs.SetString("DefaultShare","sss");
		}
		//---------------------------------------------
		for(int i=0;i<sorter.Length;i++)
		{
			if(!PlayerPrefs.HasKey(sorter[i].kljucZaApp))
			{
				sorter[i].imaAppInstaliranu = false;
			}
			else
			{
				sorter[i].imaAppInstaliranu = true;
			}
		}
	}

	int NadjiIndkesDugmetaIVratiVrednost(string ime)
	{
		// If no row has the given name, the index stays 0 and the first row's value is returned.
		int indexDugmeta = 0;
		for(int i=0;i<sorter.Length;i++)
		{
			if(sorter[i].ime_Elementa == ime)
			{
				indexDugmeta = i;
				break;
			}
		}

		int rezultat = 0;
		if(Konstante.coinsShop)
		{
			rezultat = sorter[indexDugmeta].vrednostNovcici;
		}
		else
		{
			rezultat = sorter[indexDugmeta].vrednostDijmanti;
		}

		return rezultat;
	}

	public int VratiVrednostSvihDostupnihPonuda(bool koini)
	{
		// Same filter as VratiBrojKoinaZaShare and VratiBrojDijamnataZaShare, with the sum
		// returned as an int and the coins or diamonds choice given by the argument.
		int sumaKoina = 0;
		
		if(koini)
		{
			for(int i=0;i<sorter.Length;i++)
			{
				int kljuc = sorter[i].RedniBroj;
				//-------------
				if(!PlayerPrefs.HasKey("ponudaShare" + kljuc.ToString()) && sorter[i].imaAppInstaliranu)
				{
					sumaKoina += sorter[i].vrednostNovcici;
				}
			}
			
			return sumaKoina;
		}
		else
		{
			for(int i=0;i<sorter.Length;i++)
			{
				int kljuc = sorter[i].RedniBroj;
				//-------------
				if(!PlayerPrefs.HasKey("ponudaShare" + kljuc.ToString()) && sorter[i].imaAppInstaliranu)
				{
					sumaKoina += sorter[i].vrednostDijmanti;
				}
			}
			
			return sumaKoina;
		}
	}

	void AnimacijaDugmeta(string arg,int on)
	{
		// on == 0 is a press: it stores the name and sets dugmePritisnuto. Any other value clears
		// the flag on the stored name, not on the name passed in.
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}
		}
		else
		{
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
			}
		}
	}
	
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f );

		// Uses a 3D physics raycast of at most 30 units. It returns the hit transform's name, or
		// an empty string when nothing is hit.
		if(Physics.Raycast(ray,out hit,30))
		{
			//------- NA FIZICKI OBJEKAT

			//---------
			return hit.transform.name;
		}
		else
		{
			//  ------ NIJE NISTA POGODJENO
			
			//------------
			return string.Empty;
		}
	} // kraj funkcije
}
