/*
 * Drives the posing screen: it shows a hint arrow until the first press and tells kontrolaKamere
 * when posing starts and ends. Update routes Escape to Chartboost, back navigation or closing the
 * share screen. Taps found by raycasts through the HUD and main cameras pick a posing state, take
 * a screenshot, go back, or leave the salon.
 */
using UnityEngine;
using System;

public class PoziranjeEkran : MonoBehaviour 
{

	public KontrolaZvuka sounds;

	public KontrolaKamereManikir kontrolaKamere;

	public Camera HudCamera;
	public Camera MainCamera;
	
	private string rez2dKamera;
	private string rez3dKamera;

	public bool prikazaoStrelicu;
	
	public GameObject strelica;
	
	public GameObject loaderMain;
	public GameObject glavniMeni;

	public GameObject UgasiObjekat;
	
	bool mozeSlika = true;

	/// <summary>
	/// The arrow shows on enable unless a press already hid it; OnDisable clears prikazaoStrelicu,
	/// so it shows again next time.
	/// </summary>
	void OnEnable()
	{
		if(!prikazaoStrelicu)
		{
			strelica.SetActive(true);
		}

		kontrolaKamere.UpalioPoziranje();
	}

	void OnDisable()
	{
		prikazaoStrelicu = false;

		kontrolaKamere.UgasioPoziranje();
	}

	// Update is called once per frame
	void Update () 
	{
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
				// With no 7ShareSlikeEkran object, Escape leaves the screen; otherwise it asks
				// TakeScreenShotDrugeScene to close the share screen.
				if(GameObject.Find ("7ShareSlikeEkran") == null)
				{
					VratiSeNazad();
				}else
				{
				
					if(GameObject.Find ("TakeScreenShotDrugeScene") != null)
					{
						GameObject.Find ("TakeScreenShotDrugeScene").SendMessage ("UgasiShareEkran", "sss");
					}
				}
			}
		}

		
		if (Input.GetMouseButtonDown (0)) 
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			
			strelica.SetActive(false);
			prikazaoStrelicu = true;
			
			if(string.Equals(rez2dKamera, string.Empty))
			{
				
				Debug.Log(rez3dKamera);
				if(!string.Equals(rez3dKamera, string.Empty))
				{
					AnimacijaDugmeta(rez3dKamera, 0);
				}
			}
			
		}else if (Input.GetMouseButtonUp (0)) 
		{
			
			string rez2dKamera1 = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKamera2 = RaycastFunct3DCamera(Input.mousePosition);
			
			// A release counts as a click whenever it hits the same name as the press, with no
			// time limit. The press animation is only set and cleared on the 3D path.
			if(string.Equals(rez2dKamera, string.Empty))
			{
				if(rez3dKamera == rez3dKamera2)
				{
					//klik na 2 objekta potrebno
					KlikNa3DObjekat(rez3dKamera2);
				}
				AnimacijaDugmeta(rez3dKamera, 1);
			}else if(rez2dKamera == rez2dKamera1)
			{
				KlikNa2DObjekat(rez2dKamera1);
			}
		}
	}
	
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "closeNailDugmeShare")
		{
			sounds.PustiZvuk(0);
			IzlaziIzNailSalona();
			
		}
	}

	/// <summary>
	/// Asks Komunikacija for an interstitial tagged IzlazManikir, clears the tutorial flag and
	/// shows the main loader.
	/// </summary>
	public void IzlaziIzNailSalona()
	{
		//idi u finish..
		if(GameObject.Find ("Komunikacija") != null)
		{
			GameObject.Find ("Komunikacija").SendMessage ("PrikaziInterstitalReklamu", "IzlazManikir");
		}

		MainMenuManikir.tutorijalManikirAktivan = false;
		loaderMain.SetActive(true);
	}

	private void KlikNa3DObjekat(string imeObjekta){
		
		// The sound plays for every matched 3D release, even on names that have no action.
		sounds.PustiZvuk(0);
		// StanjeDugme1 to 3 map to posing states 0 to 2.
		if(imeObjekta == "StanjeDugme1")
		{
			kontrolaKamere.PostaviStanjePoziranje(0);
			
		}else if(imeObjekta == "StanjeDugme2")
		{
			kontrolaKamere.PostaviStanjePoziranje(1);
			
		}else if(imeObjekta == "StanjeDugme3")
		{
			kontrolaKamere.PostaviStanjePoziranje(2);
			
		}else if(imeObjekta == "DugmeDoleFinish")
		{
			Slikaj();
			
		}else if(imeObjekta == "BackDugme")
		{
			VratiSeNazad();
			
		}
		
	}
	
	public void VratiSeNazad()
	{
		glavniMeni.SetActive(true);
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Forwards to TakeScreenShotDrugeScene only when mozeSlika is set and that object exists.
	/// </summary>
	public void Slikaj()
	{
		
		if(mozeSlika)
		{
			if(GameObject.Find ("TakeScreenShotDrugeScene") != null)
			{
				GameObject.Find ("TakeScreenShotDrugeScene").SendMessage ("Slikaj");
			}
		} 
	}
	
	
	string pom = string.Empty;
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
