/*
 * Handles input in the bathroom room during the tutorial. Each time the room is enabled, the WC
 * sign's blinking is toggled: the first visit starts it and the second stops it. A press that hits
 * no HUD object is resolved on release against the 3D camera. A click on the WC sign advances the
 * tutorial, and only once. A press on a HUD object counts as a click only if the release hits the
 * same object. Its name then routes to the bedroom step or to skipping the tutorial.
 */
using UnityEngine;

public class KupatiloSobaTut : MonoBehaviour
{
	public KontrolaAnimacijaTut animacije;
	public PodesavanjeModela podModela;

	public Camera HudCamera, MainCamera;
	public KontrolaEnergijaTut energije;
	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;

	public GameObject AktivnoDugmeZaSobu;
	private string rez2dKamera,rez3dKamera;
	private bool OnemoguciKlik;
	
	private bool drziPristisnuto;
	private float Sirina;
	public Animator animacijaWCZnak;
	private bool trepkaj;

	private string pom = string.Empty;
	/// <summary>
	/// Latches the WC-sign step so a second click on the sign does nothing.
	/// </summary>
	private bool jednomPisajUTutorijal=true;

	private void PodesiModelIKameru()
	{
		PodesiModel();
	}

	private void PodesiModel()
	{
		podModela.PodesiModelKupatilo();
	}

	void OnEnable()
	{
		PodesiModelIKameru();

		RenderSettings.ambientLight = Color.white;

		AktivnoDugmeZaSobu.SetActive(true);

		// The flag flips on every enable. Enable 1 gives true (blinking), enable 2 gives false,
		// enable 3 gives true again.
		trepkaj = !trepkaj;
		PodesiTutorijalWC();
	}

	void OnDisable()
	{
		if(AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy)
		{
			AktivnoDugmeZaSobu.SetActive(false);
		}
	}

	void Start()
	{
		Sirina = Screen.width;
		// Runs once, after the first OnEnable and before the first Update.
		jednomPisajUTutorijal = true;
	}

	private void PodesiTutorijalWC()
	{
		if(trepkaj)
		{
			animacijaWCZnak.SetBool("TrepkajZnak",true);
		}
		else
		{
			animacijaWCZnak.SetBool("TrepkajZnak",false);
		}
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.prikazanNativeInterstitial)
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
				if(!Konstante.dialogActive)
				{
					kontrolaProtokaKrozEkrane.PreskociTutorijal();
				}
			}
		}

		if(Input.GetMouseButtonDown(0) && !OnemoguciKlik)
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			
			// The early return skips the press animation; rez2dKamera is still stored empty, which
			// sends the release to the 3D branch.
			if(rez2dKamera == string.Empty)
			{
				return;
			}
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if (Input.GetMouseButtonUp(0) && !OnemoguciKlik)
		{
			string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKamera2 = RaycastFunct3DCamera(Input.mousePosition);
			
			drziPristisnuto = false;
			if(rez2dKamera == string.Empty)
			{
				// Both names may be empty when nothing was hit; KlikNa3DObjekat then matches
				// nothing.
				if(rez3dKamera == rez3dKamera2)
				{
					KlikNa3DObjekat(rez3dKamera2);
				}
			}
			else
			{
				if(rez2dKamera == rez2dKamera2)
				{
					KlikNa2DObjekat(rez2dKamera2);
				}
				AnimacijaDugmeta(rez2dKamera,1);
			}
		}
	}

	private void KlikNa3DObjekat(string imeObjekta)
	{
		Debug.Log(imeObjekta);
		// All four conditions must hold: clicks allowed globally, the sign itself, not held, and
		// the step not yet taken.
		if(!Konstante.zabranaKlika && imeObjekta == "WC_Znak" && !drziPristisnuto && jednomPisajUTutorijal)
		{
			jednomPisajUTutorijal = false;
			KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliSobuGdePisa();
		}
	}


	private void KlikNa2DObjekat(string imeObjekta)
	{
		KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
		if(imeObjekta == "SpavacaSobaDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
		}
		else if(imeObjekta == "SkipDugme")
		{
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","skip_tutorijal_kupatilo");
			}
			
			kontrolaProtokaKrozEkrane.PreskociTutorijal();
		}
	}

	private void AnimacijaDugmeta(string arg,int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}

	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);		
		if (Physics.Raycast (ray, out hit, 30))
		{
			return hit.transform.name;
		}
		
		return string.Empty;
	}

	string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);		
		if (Physics.Raycast (ray, out hit, 30))
		{
			return hit.transform.name;
		}
		
		return string.Empty;
	}
}
