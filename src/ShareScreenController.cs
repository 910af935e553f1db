/*
 * Shows saved photos, read from numbered PNG files under persistentDataPath, on two quads, and
 * lets the user page through, delete or share them. OnEnable reads the top index from PlayerPrefs
 * and loads the nearest lower photo. The arrow clicks call PomeriLevo or PomeriDesno, which find
 * the next existing file, load it into the hidden quad's material, flip prikazanPrimarni and fire
 * the slide triggers. Each move ends with ProveriKolikoSlikaIma, which hides the arrows or leaves
 * the screen when few photos remain. Share buttons start coroutines that hand the current path to
 * the Komunikacija object through SendMessage.
 */
using UnityEngine;
using System.Collections;
using System.IO;


public class ShareScreenController : MonoBehaviour {

	public Camera HudCamera;

	private string rez2dKamera;

    /// <summary>
    /// Highest photo index, read from PlayerPrefs on each enable; every search stops at this value
    /// or at 0.
    /// </summary>
    int brojka;

	public Material matGlavni1;
    public Material matGlavni2;

    public Animator anim1Slika;

    public Animator anim2Slika;

    public GameObject slika1;
    public GameObject slika2;

    /// <summary>
    /// Index of the photo that delete and share act on. Paths append it to the Photo0 prefix, so
    /// index 12 gives Photo012.png.
    /// </summary>
    private int trenutnoPrikazan;

    /// <summary>
    /// Textures last loaded into each material, kept so the next load can destroy them.
    /// </summary>
    private Texture2D tekstura1;
    private Texture2D tekstura2;

	public GameObject StrelicaLevo;
	public GameObject StrelicaDesno;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public KontrolaZvuka kontrolaZvuka;

	Komunikacija kom;

	/// <summary>
	/// Tells which quad is showing. New images go into the other quad, and each successful move
	/// flips this flag.
	/// </summary>
	private bool prikazanPrimarni = true;

	private string putanjaZaSerovanje = string.Empty;

	private string pom = string.Empty;


	/// <summary>
	/// Deletes the current photo's file, then pages left so that another photo replaces it. If no
	/// photo is left, the count check in PomeriLevo returns to the previous screen.
	/// </summary>
	public void ObrisiSliku ()
    {
		System.IO.File.Delete(Application.persistentDataPath + "/MyPregnantEmma/Photo0" + trenutnoPrikazan.ToString() + ".png" );

        PomeriLevo();


    }

	// Use this for initialization
	void Start () {

	}

	void OnDisable()
	{
	}

	void OnEnable ()
	{
		if (GameObject.Find ("Komunikacija") != null)
		{
			kom = GameObject.Find ("Komunikacija").GetComponent <Komunikacija> ();
		}

		// Reset on every enable so the alternation between quads starts from the same side each
		// time the screen opens.
		prikazanPrimarni = true; //za potrebe animacije

		brojka = PlayerPrefs.GetInt ("brojka");
		trenutnoPrikazan = brojka; //Trenutno prikazan za smanjivanje slike

		int prethodniPrimarni = brojka;
		string prethodniPrimarniPath = string.Empty;

		// Searches down from brojka - 1 for the first existing file. For example, brojka 5 with
		// only Photo03 and Photo01 present checks 4, stops at 3 and loads Photo03.png into the
		// second material; trenutnoPrikazan stays at brojka.
		int prvi = brojka - 1;
		Debug.Log ("I: " + prvi);
		bool nasao = false;
		while ((!nasao) && (prvi > -1))
		{
			string pathToPrikazano = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + prvi.ToString () + ".png";
			if (System.IO.File.Exists (pathToPrikazano))
			{
				nasao = true;
				prethodniPrimarni = prvi;
				prethodniPrimarniPath = pathToPrikazano;
				Debug.Log ("Nasao sliku sa brojem: " + prethodniPrimarni);
			} else
			{
				Debug.Log ("NIJE Nasao sliku sa brojem: " + prethodniPrimarni);
			}
			prvi--;
		}

		// Arrows appear only when some file below brojka exists. Otherwise no image is loaded and
		// both arrows stay hidden.
		if (nasao)
		{
			PromeniMaterijal (prethodniPrimarniPath, false);

			StrelicaLevo.SetActive (true);
			StrelicaDesno.SetActive (true);
		} else
		{
			StrelicaLevo.SetActive (false);
			StrelicaDesno.SetActive (false);
		}
	}

	/// <summary>
	/// Counts the existing files from brojka down to 0. Fewer than two hides both arrows because
	/// there is nothing to page to, and zero returns to the previous screen, for example right
	/// after the last photo is deleted.
	/// </summary>
	void ProveriKolikoSlikaIma ()
	{
		int prvi = PlayerPrefs.GetInt ("brojka");
		int broj = 0;
		for (int i = prvi; i > -1; i--)
		{
			string pathToPrikazano = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + i.ToString () + ".png";
			if (System.IO.File.Exists (pathToPrikazano))
			{
				broj++;
			}
		}

		if (broj < 2)
		{
			StrelicaLevo.SetActive (false);
			StrelicaDesno.SetActive (false);
		}

		if (broj == 0)
		{
			kontrolaProtoka.UpaliPrethodnuSobu ();
		}
	}

	/// <summary>
	/// Reads and decodes the whole file. The 2x2 size is only a starting size, since LoadImage
	/// resizes the texture to the image.
	/// </summary>
	void PromeniMaterijal (string putanjaNew, bool primarni)
	{
		Debug.Log ("Putanja do slike: " + putanjaNew);

        Texture2D t = null;
        byte[] b = System.IO.File.ReadAllBytes(putanjaNew);

        t = new Texture2D(2, 2, TextureFormat.ARGB32, false);
        t.LoadImage(b);



        if (primarni)
        {

            // Width is 6 times ScreenShotKontroler.odnosShareSlika while the height stays fixed at
            // 6, so the quad follows that ratio.
            slika1.transform.localScale = new Vector3(6 * ScreenShotKontroler.odnosShareSlika, 6, 0.1f);
            matGlavni1.mainTexture = t;
            // The old texture is destroyed only after the material points at the new one.
            if (tekstura1 != null)
            {
                Destroy(tekstura1);
            }
            tekstura1 = t;

        }
        else
        {
            slika2.transform.localScale = new Vector3(6 * ScreenShotKontroler.odnosShareSlika, 6, 0.1f);
            matGlavni2.mainTexture = t;
            if (tekstura2 != null)
            {
                Destroy(tekstura2);
            }
            tekstura2 = t;
        }
	}

	/// <summary>
	/// Looks for the nearest existing index below trenutnoPrikazan; at 3, with file 2 missing and
	/// file 1 present, it shows 1. When nothing lower exists, it wraps around by scanning down from
	/// brojka for any other existing file, so from 0 it lands on the highest other photo.
	/// </summary>
	void PomeriLevo ()
	{
		bool nasao = false;

		int zaPrikazivanje = trenutnoPrikazan;
		string putanjaZaMaterijal = string.Empty;

		int pre = trenutnoPrikazan - 1;
		while ((!nasao) && (pre > -1))
		{
			string pathToPrikazano = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + pre.ToString () + ".png";
			if (System.IO.File.Exists (pathToPrikazano))
			{
				nasao = true;
				zaPrikazivanje = pre;
				putanjaZaMaterijal = pathToPrikazano;
			}

			pre--;
		}

		if (nasao) //Ako smo nasli onda prikazemo to u nase
		{
			trenutnoPrikazan = zaPrikazivanje;

			PromeniMaterijal (putanjaZaMaterijal, !prikazanPrimarni);

		} else {
			//Ako nismo nasli onda tu ostajemo ali ipak trazimo D od brojke pa ako je nadjemo smanjujemo prikazanu

			int zaPrikaziv = brojka;
			string putanjaZaMater = string.Empty;

			int preB = brojka;
			bool naso = false;
			while ((!naso) && (preB > -1))
			{
				string putanjaPrikazaneSlike = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + preB.ToString () + ".png";

				if ((System.IO.File.Exists (putanjaPrikazaneSlike)) && (preB != trenutnoPrikazan))
				{
					naso = true;
					zaPrikaziv = preB;
					putanjaZaMater = putanjaPrikazaneSlike;
				}

				preB--;
			}

			if (naso)
			{
				nasao = true;
				trenutnoPrikazan = zaPrikaziv;

				PromeniMaterijal (putanjaZaMater, !prikazanPrimarni);
			} else
			{
				StrelicaLevo.SetActive (false);
				StrelicaDesno.SetActive (false);
			}
		}

		// The new image already sits in the hidden quad, so flipping the flag and sending the same
		// trigger to both animators slides it into view.
		if (nasao)
		{
			prikazanPrimarni = !prikazanPrimarni;
			anim1Slika.SetTrigger ("idiLevo");
			anim2Slika.SetTrigger ("idiLevo");
		}

		// Runs after every attempt, found or not, to refresh the arrows and leave the screen when
		// no photo remains.
		ProveriKolikoSlikaIma ();
	}

	/// <summary>
	/// Mirror of PomeriLevo: it searches upward from trenutnoPrikazan + 1 to brojka, and past the
	/// top it wraps to the lowest other existing index from 0. For example, at 5 with brojka 5 and
	/// files 1 and 5 present, it shows 1.
	/// </summary>
	void PomeriDesno ()
	{
		bool nasao = false;

		int zaPrikazivanje = trenutnoPrikazan;
		string putanjaZaMaterijal = string.Empty;

		int posle = trenutnoPrikazan + 1;
		while ((!nasao) && (posle < brojka + 1))
		{
			string pathToPrikazano = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + posle.ToString () + ".png";
			if (System.IO.File.Exists (pathToPrikazano))
			{
				nasao = true;
				zaPrikazivanje = posle;
				putanjaZaMaterijal = pathToPrikazano;
			}

			posle++;
		}

		if (nasao) //Ako smo nasli onda prikazemo to u nasu
		{
			trenutnoPrikazan = zaPrikazivanje;

			PromeniMaterijal (putanjaZaMaterijal, !prikazanPrimarni);

		} else {
			//Ako nismo nasli onda tu ostajemo ali ipak trazimo D od brojke pa ako je nadjemo smanjujemo prikazanu

			int zaPrikaziv = 0;
			string putanjaZaMater = string.Empty;

			int posleB = 0;
			bool naso = false;
			while ((!naso) && (posleB < brojka + 1))
			{
				string pathToPrikazanaSL = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + posleB.ToString () + ".png";
				if ((System.IO.File.Exists (pathToPrikazanaSL)) && (posleB != trenutnoPrikazan))
				{
					naso = true;
					zaPrikaziv = posleB;
					putanjaZaMater = pathToPrikazanaSL;
				}

				posleB++;
			}

			if (naso)
			{
				nasao = true;
				trenutnoPrikazan = zaPrikaziv;

				PromeniMaterijal (putanjaZaMater, !prikazanPrimarni);
			} else
			{
				StrelicaLevo.SetActive (false);
				StrelicaDesno.SetActive (false);
			}
		}

		if (nasao)
		{
			prikazanPrimarni = !prikazanPrimarni;
			anim1Slika.SetTrigger ("idiDesno");
			anim2Slika.SetTrigger ("idiDesno");
		}

		ProveriKolikoSlikaIma ();
	}
		
	// Update is called once per frame
	void Update () {


		// Escape is ignored while Konstante.prikazanNativeInterstitial is set. When the other
		// Konstante flag is set, Escape only sends a message to Komunikacija; otherwise it returns
		// to the previous screen.
		if ((Input.GetKeyUp(KeyCode.Escape)) && (!Konstante.prikazanNativeInterstitial))
		{
			if (Konstante.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null)
				{
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				kontrolaProtoka.UpaliPrethodnuSobu ();
			}
		}


		// A click counts only when the press and the release hit the same object name, and the
		// release always un-presses the button that was pressed. Two misses both give an empty
		// name, which matches no button.
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0))
		{
			//preko camere
			string r2 = RaycastFunct2DCamera (Input.mousePosition);
			if (rez2dKamera == r2)
			{
				KlikNa2DObjekat (r2);
			}
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}


	/// <summary>
	/// Dispatches on the hit object's name, and each branch plays an interface sound first.
	/// Coroutines are started by their string names, so renaming a coroutine means updating its
	/// string here.
	/// </summary>
	private void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "StrelicaLevoDugme")
		{
			kontrolaZvuka.PustiZvukInterface (3);
			PomeriLevo ();
		} else if (imeObjekta == "StrelicaDesnoDugme")
		{
			kontrolaZvuka.PustiZvukInterface (3);
			PomeriDesno ();
		} else if (imeObjekta == "xDugme")
		{
			kontrolaZvuka.PustiZvukInterface (0);
			kontrolaProtoka.UpaliPrethodnuSobu ();
		}else if (imeObjekta == "DeleteDugme")
		{
			kontrolaZvuka.PustiZvukInterface (0);
			kontrolaProtoka.UpaliDeletePhotoDijalog ();
		} else if (imeObjekta == "InstagramDugme") 
		{
			kontrolaZvuka.PustiZvukInterface (0);
			StartCoroutine ("ShareSlikeStaroInstagram");
		} else if (imeObjekta == "TwitterDugme")
		{
			kontrolaZvuka.PustiZvukInterface (0);
			StartCoroutine ("ShareSlikeStaroTwitter");
		}else if (imeObjekta == "FaceDugme")
		{
			kontrolaZvuka.PustiZvukInterface (0);
			StartCoroutine ("ShareSlikeStaroFace");
		} else if (imeObjekta == "TumblrDugme")
		{
			kontrolaZvuka.PustiZvukInterface (0);
			StartCoroutine ("ShareSlikeStaroTumbrl");
		} else if (imeObjekta == "DefaultDugme")
		{
			kontrolaZvuka.PustiZvukInterface (0);
			StartCoroutine ("ShareSlikeStaroDefault");
		}
	}

	/// <summary>
	/// Sends Komunikacija a share-text key chosen by the loaded scene index: scene 3 gives one key,
	/// and every other scene gives the other. Each share coroutine calls this before its wait.
	/// </summary>
	private void PodesiTipShare ()
	{
		if (Application.loadedLevel == 3)
		{
			if (GameObject.Find ("Komunikacija") != null)
			{
				GameObject.Find ("Komunikacija").SendMessage ("PodesiTekstZaShare", "bojanaka");
			}
		} else
		{
			if (GameObject.Find ("Komunikacija") != null)
			{
				GameObject.Find ("Komunikacija").SendMessage ("PodesiTekstZaShare", "shareSlike");
			}
		}

	}

	/// <summary>
	/// Copies the current PNG to a same-named .igo file, skipping the copy when that file already
	/// exists; the message still carries the .png path. The half-second wait separates the text key
	/// from the share message.
	/// </summary>
	IEnumerator ShareSlikeStaroInstagram ()
	{
		string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + trenutnoPrikazan.ToString () + ".png";
		string konacna = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + trenutnoPrikazan.ToString () + ".igo";

		if (!System.IO.File.Exists (konacna))
		{
			System.IO.File.Copy (putanjaPrikazane, konacna);
		}

		putanjaZaSerovanje = putanjaPrikazane;

		PodesiTipShare ();
		yield return new WaitForSeconds (0.5f);
		if (GameObject.Find ("Komunikacija") != null)
		{
			GameObject.Find ("Komunikacija").SendMessage ("InstagramShareSlike", putanjaZaSerovanje);
		}
	}

	/// <summary>
	/// Same sequence without the copy: store the path, send the text key, wait 0.5 s, then send the
	/// path if Komunikacija exists.
	/// </summary>
	IEnumerator ShareSlikeStaroTwitter ()
	{
		string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + trenutnoPrikazan.ToString () + ".png";

		putanjaZaSerovanje = putanjaPrikazane;


		PodesiTipShare ();
		yield return new WaitForSeconds (0.5f);
		if (GameObject.Find ("Komunikacija") != null)
		{
			GameObject.Find ("Komunikacija").SendMessage ("TwitterShareSlike", putanjaZaSerovanje);
		}
	}

	IEnumerator ShareSlikeStaroFace ()
	{
		string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + trenutnoPrikazan.ToString () + ".png";
		putanjaZaSerovanje = putanjaPrikazane;


		PodesiTipShare ();
		yield return new WaitForSeconds (0.5f);
		if (GameObject.Find ("Komunikacija") != null)
		{
			GameObject.Find ("Komunikacija").SendMessage ("FaceShareSlike", putanjaZaSerovanje);
		}
	}

	IEnumerator ShareSlikeStaroTumbrl ()
	{
		string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + trenutnoPrikazan.ToString () + ".png";

		putanjaZaSerovanje = putanjaPrikazane;


		PodesiTipShare ();
		yield return new WaitForSeconds (0.5f);
		if (GameObject.Find ("Komunikacija") != null)
		{
			GameObject.Find ("Komunikacija").SendMessage ("TumbrlShareSlike", putanjaZaSerovanje);
		}
	}

	/// <summary>
	/// Here the text key is sent before the path is stored, which makes no difference because the
	/// path is read only after the wait.
	/// </summary>
	IEnumerator ShareSlikeStaroDefault ()
	{
		string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + trenutnoPrikazan.ToString () + ".png";
			
		PodesiTipShare ();

		putanjaZaSerovanje = putanjaPrikazane;

		yield return new WaitForSeconds (0.5f);
		if (GameObject.Find ("Komunikacija") != null)
		{
			GameObject.Find ("Komunikacija").SendMessage ("DefaultShareSlike", putanjaZaSerovanje);
		}
	}

	/// <summary>
	/// On press (on == 0), it stores the name in pom and sets the button's Animator bool. On
	/// release it ignores arg and clears the bool on the object named by pom, so the button that
	/// was pressed is the one that gets released. Objects without an Animator are skipped.
	/// </summary>
	private void AnimacijaDugmeta (string arg, int on)
	{
		if (on == 0)
		{
			pom = arg;// cuva poslednje pritisnuto
			if ((GameObject.Find (pom) != null) && (GameObject.Find (pom).GetComponent<Animator> () != null))
			{
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else if ((GameObject.Find (pom) != null) && (GameObject.Find (pom).GetComponent<Animator> () != null))
		{
			GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
		}
	}

	/// <summary>
	/// Casts from the HUD camera through the screen point for at most 30 units and returns the hit
	/// object's name, or an empty string on a miss.
	/// </summary>
	private string RaycastFunct2DCamera (Vector3 tach)
	{
		RaycastHit hitR;
		Ray rayR = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f );
		if (Physics.Raycast (rayR, out hitR, 30.0f)) {
			return hitR.transform.name;
		}
		
		return string.Empty;
	}
}
