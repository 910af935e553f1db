/*
 * Handles input in the kitchen room during the tutorial. Each press raycasts through the HUD and
 * main cameras, and the hit object's name decides the action. Pressing an object whose name
 * contains "Hrana" starts a drag: the food follows the pointer and the avatar's head parameters
 * track it relative to the mouth. On release the food is eaten if it ends within 0.85 units of the
 * mouth; otherwise it returns to its start position. Other presses count as clicks only when press
 * and release hit the same 2D object, and they route to the flow controller.
 */
using UnityEngine;
using System;

public class KuhinjaSobaTut : MonoBehaviour
{
	public KontrolaAnimacijaTut animacije;
	public PodesavanjeModela podModela;

	public Camera HudCamera, MainCamera;
	public KontrolaEnergijaTut energije;
	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;

	public GameObject AktivnoDugmeZaSobu;
	private string rez2dKamera,rez3dKamera;
	private float Sirina;

	private bool poceoHrana;
	private Vector3 pocetnaPozHrana;
	private float granica = 1f;
	private float razdaljinaOdUsta;
	private Transform hranaJedna;
	/// <summary>
	/// Only the x and y of this position are used in the drag distance, so depth differences are
	/// ignored.
	/// </summary>
	public Transform pozicijaUsta;

	public Animator avatarAnim;
	private bool neceDaJede;
	private bool prekoGranice;
	private float brzinaKretanja;

	public GameObject buubleKuhinja;
	private string pom = string.Empty;

	void OnEnable()
	{
		RenderSettings.ambientLight = Color.white;
		
		PodesiModelIKameru();

		AktivnoDugmeZaSobu.SetActive(true);
	}

	private void PodesiModelIKameru()
	{
		PodesiModel();
	}

	private void PodesiModel()
	{
		podModela.PodesiModelKuhinja();
	}

	void OnDisable()
	{
		// If the room is switched off mid-drag, the food is put back so it isn't left at the
		// pointer position.
		if(poceoHrana)
		{
			poceoHrana = false;
			hranaJedna.position = pocetnaPozHrana;
		}
		
		StopCoroutine("ZvukNaHranu");
		StopCoroutine("IspitajDaLiJeKlik");

		if(AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy)
		{
			AktivnoDugmeZaSobu.SetActive(false);
		}
	}

	void Start()
	{
		Sirina = Screen.width;
	}

	void Update()
	{
		// Escape skips the tutorial unless a native interstitial or dialog is up. When the
		// Konstante flag checked below is set, Escape is forwarded to Komunikacija instead.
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

		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			
			// The pressed object's name is kept in pom, and the release call below clears the same
			// object's pressed state.
			AnimacijaDugmeta(rez2dKamera,0);

			if(rez2dKamera != string.Empty)
			{
				if(rez2dKamera.Contains("Hrana"))
				{
					buubleKuhinja.SetActive(false);
					// Lookup is by name, so the first active object with this name is the one
					// dragged.
					hranaJedna = GameObject.Find(rez2dKamera).transform;
					pocetnaPozHrana = hranaJedna.position;
					poceoHrana = true;
					PoceoJeHranu();
				}
			}
		}

		if(poceoHrana)
		{
			Vector3 sacuvajPre = hranaJedna.position;
			// A screen depth of 10 places the food 10 units in front of the HUD camera.
			hranaJedna.position = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10f));
			Vector2 zaRazdaljinu = new Vector2(pozicijaUsta.position.x,pozicijaUsta.position.y);
			Vector3 pomocniString = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			Vector2 doKorekcije = new Vector2(pomocniString.x,pomocniString.y);

			// Worked example: a pointer 1.5 units right of and 0.75 units above the mouth gives
			// 1.5 / -1.5 = -1 horizontal and 0.75 / 1.5 = 0.5 vertical.
			float xPotrebno = doKorekcije.x-zaRazdaljinu.x;
			float yPotrebno = doKorekcije.y-zaRazdaljinu.y;

			// Recomputed every drag frame, so the value checked on release is from the last frame
			// of the drag.
			razdaljinaOdUsta = Vector2.Distance(zaRazdaljinu,doKorekcije);
			avatarAnim.SetFloat("PozicijaGlaveVodoravno",xPotrebno/-1.5f);
			avatarAnim.SetFloat("PozicijaGlaveUspravno",yPotrebno/1.5f);
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
			string pomRezKamera = RaycastFunct3DCamera(Input.mousePosition);

			// A release that ends a drag never counts as a button click, even over a button.
			if(poceoHrana)
			{
				ZavrshioJeHranu();
				poceoHrana = false;
			}
			else
			{
				// Uses the name stored at press; the click fires only if the release hits the same
				// 2D object.
				if(rez2dKamera != string.Empty && rez2dKamera == rez2dKamera2)
				{
					KlikNa2DObjekat(rez2dKamera2);
				}
			}

			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	private void PoceoJeHranu()
	{
		animacije.ZaustaviCekanja();
		// The integer 500 is set on the avatar animator when a drag starts.
		avatarAnim.SetInteger("BrojAnimacije",500);
		Debug.Log("PoceoJeHranu " + GameObject.Find(rez2dKamera).gameObject.name);
		hranaJedna = GameObject.Find(rez2dKamera).transform;
		pocetnaPozHrana = hranaJedna.position;
	}

	private void ZavrshioJeHranu()
	{
		Debug.Log("razdaljina je: " + razdaljinaOdUsta);
		// The 0.85 threshold is in HUD world units. A drop at 0.9 sends the food back and restores
		// the hungry idle.
		if(razdaljinaOdUsta<0.85f)
		{
			if(hranaJedna.name.Contains("Hrana"))
			{
				animacije.JedeKrace();
				Debug.Log("PojeoJeHranu generishi drugu ako ima");
	
				// Eaten food is deactivated, so GameObject.Find can no longer return it for a new
				// drag.
				hranaJedna.gameObject.SetActive(false);

				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFirebase("Tutorial_Step_04_Nahranjena_je");
				}

				energije.PojeoHranuTut();
			}
		}
		else
		{
			animacije.PustiIdle("GladanPanda");
			hranaJedna.position = pocetnaPozHrana;
			Debug.Log("NijePojeoHranu");
		}
		neceDaJede = false;
	}

	private void KlikNa3DObjekat(string imeObjekta)
	{
		Debug.Log("Kuhinja Soba klika na : " + imeObjekta);
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		// The click sound plays for any matched 2D click, even when the name matches neither
		// branch.
		KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
		if(imeObjekta == "KupatiloSobaDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
		}
		else if(imeObjekta == "SkipDugme")
		{
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","skip_tutorijal_kuhinja");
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

	/// <summary>
	/// Returns the hit object's name, or an empty string when nothing is hit within 30 units. All
	/// click routing compares these names, so renaming scene objects changes behaviour.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f );		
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
