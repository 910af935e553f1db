/*
 * Handles input for the tutorial living-room screen by raycasting each mouse press through both
 * the HUD camera and the main camera, then comparing it with the release to choose between a
 * button click and tickling the 3D model. A press that hits no HUD object but hits the belly or
 * head collider starts tickling through the energy and animation controllers, and the next release
 * ends it. A HUD press animates the button down, and the release fires the button's action only if
 * it lands on the same object. Escape either sends a dismiss message to the Komunikacija object or
 * skips the tutorial.
 */
using System.Collections;
using UnityEngine;

public class DnevnaSobaTut : MonoBehaviour
{
	public PodesavanjeModela podModela;

	public Camera HudCamera;

	public Camera MainCamera;

	private bool pratiGlavom;

	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;

	public KontrolaEnergijaTut energije;

	public KontrolaAnimacijaTut animacije;

	public GameObject AktivnoDugmeZaSobu;

	/// <summary>
	/// When true, Update ignores both presses and releases. OnEnable clears it.
	/// </summary>
	private bool OnemoguciKlik;

	private bool drziPristisnuto;

	/// <summary>
	/// Pointer position at the last press, which IspitivanjeSvajpa compares with
	/// PozicijaMisKrajnja.
	/// </summary>
	private Vector3 PozicijaMisPocetna;

	private Vector3 PozicijaMisKrajnja;

	/// <summary>
	/// Set while tickling is running. On release it takes priority over a 3D click.
	/// </summary>
	private bool PoceoStomak;

	private bool PoceoSwipePrazno;

	/// <summary>
	/// Names of the objects hit at press time, or empty when nothing was hit. The release is
	/// compared against these.
	/// </summary>
	private string rez2dKamera;

	private string rez3dKamera;

	/// <summary>
	/// Screen width captured once in Start. A fifth of it is the swipe threshold on both axes.
	/// </summary>
	private float Sirina;

	public GameObject BubbleMazenja;

	private float poceoGolicanje;

	private float zavrsioGolicanje;

	private bool pauza;

	private string pom = string.Empty;

	private void Start()
	{
		Sirina = Screen.width;
		pauza = true;
		animacije.PustiIdle("dnevnaTut");
		// The start event is logged only if a GameObject named Komunikacija exists in the scene.
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFirebase("Tutorial_Step_01_Tutorial_Started");
		}
	}

	/// <summary>
	/// Runs on every enable, so showing the screen again reapplies the model setup, unblocks input
	/// and shows the room button.
	/// </summary>
	private void OnEnable()
	{
		PodesiModel();
		OnemoguciKlik = false;
		RenderSettings.ambientLight = Color.white;
		AktivnoDugmeZaSobu.SetActive(true);
	}

	private void PodesiSlikuNaPlatnu()
	{
		string @string = PlayerPrefs.GetString("PutanjaSlikeZaKonzolu");
		Texture2D texture2D = new Texture2D(512, 512, TextureFormat.ARGB32, false);
		if (!string.IsNullOrEmpty(@string))
		{
			if (System.IO.File.Exists(@string))
			{
				byte[] data = System.IO.File.ReadAllBytes(@string);
				texture2D.LoadImage(data);
			}
		}
		else
		{
			Debug.Log("******************* Jos uvek nije shreovao sliku *****************************");
			texture2D = Resources.Load("ResourcesColoring/Default/0") as Texture2D;
		}
	}

	private void PodesiModel()
	{
		podModela.PodesiModel();
		RenderSettings.ambientLight = Color.white;
	}

	private void OnDisable()
	{
		// Deactivation is skipped when the button reference is missing or the button is already
		// inactive in the hierarchy.
		if (AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy)
		{
			AktivnoDugmeZaSobu.SetActive(false);
		}
	}

	private void Update()
	{
		// Escape does nothing while a native interstitial is showing. With the Chartboost flag set
		// it only sends SkloniChartboost. Otherwise it skips the tutorial unless a dialog is open.
		if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.prikazanNativeInterstitial)
		{
			if (Konstante.Chartboost)
			{
				if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else if (!Konstante.dialogActive)
			{
				kontrolaProtokaKrozEkrane.PreskociTutorijal();
			}
		}
		if (Input.GetMouseButtonDown(0) && !OnemoguciKlik)
		{
			PozicijaMisPocetna = Input.mousePosition;
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			// HUD hits take precedence, so the 3D result is used only when the HUD ray hit
			// nothing.
			if (rez2dKamera == string.Empty)
			{
				if (rez3dKamera == "StomakKol")
				{
					PoceoStomakGolicanje();
				}
				else if (rez3dKamera == "GlavaKol")
				{
					PoceoStomakGolicanje();
				}
			}
			else
			{
				AnimacijaDugmeta(rez2dKamera, 0);
			}
		}
		else
		{
			// Frames with neither a fresh press nor a release, and frames with input disabled, end
			// here.
			if (!Input.GetMouseButtonUp(0) || OnemoguciKlik)
			{
				return;
			}
			PozicijaMisKrajnja = Input.mousePosition;
			string text = RaycastFunct2DCamera(Input.mousePosition);
			string text2 = RaycastFunct3DCamera(Input.mousePosition);
			drziPristisnuto = false;
			// rez2dKamera still holds the press-time result, so the branch depends on where the
			// press landed, not where the release did.
			if (rez2dKamera == string.Empty)
			{
				// An active tickle is ended on release wherever the pointer is. A 3D click counts
				// only when no tickle is running and the press and release hit the same object.
				if (PoceoStomak)
				{
					ZavrsiStomakGolicanje();
				}
				else if (rez3dKamera == text2)
				{
					KlikNa3DObjekat(text2);
				}
			}
			else
			{
				// A button fires only when the press and release hit the same object, so dragging
				// off it cancels the click. The pressed animation is reset either way.
				if (rez2dKamera == text)
				{
					KlikNa2DObjekat(text);
				}
				AnimacijaDugmeta(rez2dKamera, 1);
			}
		}
	}

	/// <summary>
	/// After 0.3 s this samples the pointer again and starts tickling only if the pointer has not
	/// moved past the swipe threshold and drziPristisnuto is true. ProveriSwipeGlave does the same
	/// after 0.2 s.
	/// </summary>
	private IEnumerator ProveriSwipeStomaka()
	{
		yield return new WaitForSeconds(0.3f);
		PozicijaMisKrajnja = Input.mousePosition;
		if (!IspitivanjeSvajpa())
		{
			if (drziPristisnuto)
			{
				PoceoStomakGolicanje();
			}
		}
	}

	private IEnumerator ProveriSwipeGlave()
	{
		yield return new WaitForSeconds(0.2f);
		PozicijaMisKrajnja = Input.mousePosition;
		if (!IspitivanjeSvajpa())
		{
			if (drziPristisnuto)
			{
				PoceoStomakGolicanje();
			}
		}
	}

	private void PoceoStomakGolicanje()
	{
		// Tickling starts only while the living-room energy is below 100, so at 100 or above a
		// press on the model has no effect. Otherwise it stops the flow controller's petting
		// coroutine, starts the animation, calls Mazenje and hides the petting bubble.
		if (energije.VratiEnergijuDnevna() < 100f)
		{
			kontrolaProtokaKrozEkrane.StopirajKorutinuMazenjeDnevna();
			Debug.Log("Poceo stomak ili glava mazenje");
			PoceoStomak = true;
			animacije.PoceoGolicanje();
			energije.Mazenje();
			BubbleMazenja.SetActive(false);
		}
	}

	private void ZavrsiStomakGolicanje()
	{
		Debug.Log("Zavrshio stomak ili glava mazenje");
		PoceoStomak = false;
		animacije.ZavrshioGolicanje();
	}

	private void KlikNa3DObjekat(string imeObjekta)
	{
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
		switch (imeObjekta)
		{
		case "KuhinjaSobaDugme":
			kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
			break;
		case "SkipDugme":
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "skip_tutorijal_dnevna");
			}
			kontrolaProtokaKrozEkrane.PreskociTutorijal();
			break;
		}
	}

	private void OnApplicationPause(bool arg)
	{
	}

	/// <summary>
	/// Reports a swipe when the pointer moved more than a fifth of the screen width along either
	/// axis, in either direction. For example, on a 1000-pixel-wide screen a 201-pixel move counts
	/// and a 200-pixel move does not.
	/// </summary>
	private bool IspitivanjeSvajpa()
	{
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5f)
		{
			return true;
		}
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < 0f - Sirina / 5f)
		{
			return true;
		}
		if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5f)
		{
			return true;
		}
		if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < 0f - Sirina / 5f)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// With on equal to 0, the pressed name is stored in pom and dugmePritisnuto is set. Any other
	/// value clears the flag on the object stored in pom, not on arg.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			pom = arg;
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
		{
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}

	/// <summary>
	/// Returns the name of the first object hit by a HUD-camera ray within 30 units. It returns an
	/// empty string when nothing is hit, which Update treats as no button.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hitInfo;
		if (Physics.Raycast(HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f), out hitInfo, 30f))
		{
			return hitInfo.transform.name;
		}
		return string.Empty;
	}

	private string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hitInfo;
		if (Physics.Raycast(MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f), out hitInfo, 30f))
		{
			return hitInfo.transform.name;
		}
		return string.Empty;
	}
}
