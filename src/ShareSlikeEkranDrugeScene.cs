/*
 * Shows saved screenshots on two quads that are used in turn, and lets the user page through them,
 * delete the selected one, or pass its path on for sharing. Photos are found by testing whether
 * files named Photo0 followed by an index exist, for indices up to the PlayerPrefs value brojka,
 * so gaps left by deletions are skipped. trenutnoPrikazan holds the selected index. Each move
 * loads the next image into one quad and plays a slide animation on both. Button input uses
 * press-and-release raycast matching, and the share buttons hand the path to the Komunikacija
 * object through SendMessage.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class ShareSlikeEkranDrugeScene : MonoBehaviour
{
	public Camera HudCamera;

	private string rez2dKamera;

	/// <summary>
	/// Flips on every successful move. A move loads into slika2 while this is true and into slika
	/// while it is false, so consecutive moves alternate between the quads. OnEnable resets it to
	/// true.
	/// </summary>
	private bool prikazanPrimarni = true;

	/// <summary>
	/// Upper photo index, read from PlayerPrefs on each enable. The paging searches never look
	/// above it.
	/// </summary>
	private int brojka;

	public Material matGlavni;

	public Material matGlavni2;

	public Animator anim1Slika;

	public Animator anim2Slika;

	public GameObject slika;

	public GameObject slika2;

	/// <summary>
	/// Index of the selected photo. Delete and share build their file paths from it.
	/// </summary>
	private int trenutnoPrikazan;

	public GameObject StrelicaLevo;

	public GameObject StrelicaDesno;

	public KontrolaZvuka kojiZvuk;

	private string putanjaZaSerovanje = string.Empty;

	public ScreenShotKontrolerDrugeScene screenShotKontorola;

	private Komunikacija kom;

	private string pom = string.Empty;

	/// <summary>
	/// Textures created by PromeniMaterijal are kept here so that the previous texture for the same
	/// quad can be destroyed when it is replaced.
	/// </summary>
	private Texture2D tekstura1;

	private Texture2D tekstura2;

	private void Start()
	{
	}

	private void OnEnable()
	{
		if (GameObject.Find("Komunikacija") != null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		prikazanPrimarni = true;
		brojka = PlayerPrefs.GetInt("brojka");
		trenutnoPrikazan = brojka;
		int num = brojka;
		string text = string.Empty;
		string empty = string.Empty;
		bool nasao = false;
		Debug.Log("I: " + (brojka - 1));
		// Searches downward from brojka - 1 for the newest existing photo. For example, with
		// brojka 5 and only files 0 and 2 present, it checks 4 and 3, then finds 2 and loads it.
		for (int i = brojka - 1; i > -1; i--)
		{
			empty = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + i + ".png";
			if (File.Exists(empty))
			{
				nasao = true;
				num = i;
				text = empty;
				Debug.Log("Nasao sliku sa brojem: " + num);
				break;
			}
			Debug.Log("NIJE Nasao sliku sa brojem: " + num);
		}
		// Both arrows are shown when at least one photo was found and hidden otherwise.
		if (nasao)
		{
			PromeniMaterijal(text, false);
			StrelicaLevo.SetActive(true);
			StrelicaDesno.SetActive(true);
		}
		else
		{
			StrelicaLevo.SetActive(false);
			StrelicaDesno.SetActive(false);
		}
	}

	/// <summary>
	/// Counts the existing photos at indices 0 through the stored brojka, inclusive. Fewer than two
	/// hides both arrows, and none closes the share screen through the screenshot controller.
	/// </summary>
	private void ProveriKolikoSlikaIma()
	{
		int @int = PlayerPrefs.GetInt("brojka");
		int num = 0;
		string empty = string.Empty;
		for (int i = @int; i > -1; i--)
		{
			empty = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + i + ".png";
			if (File.Exists(empty))
			{
				num++;
			}
		}
		if (num < 2)
		{
			StrelicaLevo.SetActive(false);
			StrelicaDesno.SetActive(false);
		}
		if (num == 0)
		{
			screenShotKontorola.UgasiShareEkran("ddddd");
		}
	}

	/// <summary>
	/// Decodes the PNG bytes into a new texture, which LoadImage resizes from the 2x2 placeholder.
	/// It then scales the chosen quad to 6 high and 6 × odnosShareSlika wide (for example, 0.5625
	/// gives 3.375) and assigns the texture to that quad's material. It destroys the texture being
	/// replaced so that paging does not accumulate textures. File.ReadAllBytes throws on a missing
	/// file, and every caller first checks File.Exists.
	/// </summary>
	private void PromeniMaterijal(string putanjaNew, bool primarni)
	{
		Debug.Log("Putanja do slike: " + putanjaNew);
		Texture2D texture2D = null;
		byte[] data = File.ReadAllBytes(putanjaNew);
		texture2D = new Texture2D(2, 2, TextureFormat.ARGB32, false);
		texture2D.LoadImage(data);
		if (primarni)
		{
			slika.transform.localScale = new Vector3(6f * ScreenShotKontrolerDrugeScene.odnosShareSlika, 6f, 0.1f);
			matGlavni.mainTexture = texture2D;
			if (tekstura1 != null)
			{
				Destroy(tekstura1);
			}
			tekstura1 = texture2D;
		}
		else
		{
			slika2.transform.localScale = new Vector3(6f * ScreenShotKontrolerDrugeScene.odnosShareSlika, 6f, 0.1f);
			matGlavni2.mainTexture = texture2D;
			if (tekstura2 != null)
			{
				Destroy(tekstura2);
			}
			tekstura2 = texture2D;
		}
	}

	/// <summary>
	/// Moves to the nearest existing photo below trenutnoPrikazan.
	/// </summary>
	private void PomeriLevo()
	{
		int num = trenutnoPrikazan;
		string text = string.Empty;
		string empty = string.Empty;
		bool nasao = false;
		for (int num2 = trenutnoPrikazan - 1; num2 > -1; num2--)
		{
			empty = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + num2 + ".png";
			if (File.Exists(empty))
			{
				nasao = true;
				num = num2;
				text = empty;
				break;
			}
		}
		if (nasao)
		{
			trenutnoPrikazan = num;
			PromeniMaterijal(text, !prikazanPrimarni);
		}
		else
		{
			int num3 = brojka;
			string text2 = string.Empty;
			string empty2 = string.Empty;
			bool nasao2 = false;
			// When nothing exists below, this wraps to the highest existing index from brojka
			// downward that is not the current one. For example, with photos 1, 3 and 4 and photo
			// 1 shown, it wraps to 4.
			for (int num4 = brojka; num4 > -1; num4--)
			{
				empty2 = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + num4 + ".png";
				if (File.Exists(empty2) && num4 != trenutnoPrikazan)
				{
					nasao2 = true;
					num3 = num4;
					text2 = empty2;
					break;
				}
			}
			if (nasao2)
			{
				nasao = true;
				trenutnoPrikazan = num3;
				PromeniMaterijal(text2, !prikazanPrimarni);
			}
			else
			{
				StrelicaLevo.SetActive(false);
				StrelicaDesno.SetActive(false);
			}
		}
		// Only a successful move flips the quad selector and plays the slide. When no other photo
		// exists, the arrows are hidden instead.
		if (nasao)
		{
			prikazanPrimarni = !prikazanPrimarni;
			anim1Slika.SetTrigger("idiLevo");
			anim2Slika.SetTrigger("idiLevo");
		}
		// Runs after every move, including the one that follows a delete, so the arrows are hidden
		// or the screen closes when few photos remain.
		ProveriKolikoSlikaIma();
	}

	/// <summary>
	/// Mirrors PomeriLevo. It takes the nearest existing index above trenutnoPrikazan up to brojka,
	/// or else wraps to the lowest existing index other than the current one. For example, with
	/// photos 0, 2 and 5 and photo 5 shown, it wraps to 0.
	/// </summary>
	private void PomeriDesno()
	{
		int num = trenutnoPrikazan;
		string text = string.Empty;
		string empty = string.Empty;
		bool nasao = false;
		for (int i = trenutnoPrikazan + 1; i < brojka + 1; i++)
		{
			empty = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + i + ".png";
			if (File.Exists(empty))
			{
				nasao = true;
				num = i;
				text = empty;
				break;
			}
		}
		if (nasao)
		{
			trenutnoPrikazan = num;
			PromeniMaterijal(text, !prikazanPrimarni);
		}
		else
		{
			int num2 = 0;
			string text2 = string.Empty;
			string empty2 = string.Empty;
			bool nasao2 = false;
			for (int j = 0; j < brojka + 1; j++)
			{
				empty2 = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + j + ".png";
				if (File.Exists(empty2) && j != trenutnoPrikazan)
				{
					nasao2 = true;
					num2 = j;
					text2 = empty2;
					break;
				}
			}
			if (nasao2)
			{
				nasao = true;
				trenutnoPrikazan = num2;
				PromeniMaterijal(text2, !prikazanPrimarni);
			}
			else
			{
				StrelicaLevo.SetActive(false);
				StrelicaDesno.SetActive(false);
			}
		}
		if (nasao)
		{
			prikazanPrimarni = !prikazanPrimarni;
			anim1Slika.SetTrigger("idiDesno");
			anim2Slika.SetTrigger("idiDesno");
		}
		ProveriKolikoSlikaIma();
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string text = RaycastFunct2DCamera(Input.mousePosition);
			// The button fires only when the release hits the same HUD object as the press. The
			// pressed animation is cleared regardless.
			if (rez2dKamera == text)
			{
				KlikNa2DObjekat(text);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		switch (imeObjekta)
		{
		case "StrelicaLevoDugme":
			kojiZvuk.PustiZvuk(0);
			PomeriLevo();
			break;
		case "StrelicaDesnoDugme":
			kojiZvuk.PustiZvuk(0);
			PomeriDesno();
			break;
		case "xDugmeShare":
			kojiZvuk.PustiZvuk(0);
			screenShotKontorola.UgasiShareEkran("dddd");
			break;
		// This button plays no sound. It asks PoziranjeEkran to go back and deactivates this
		// screen directly rather than going through the screenshot controller.
		case "xDugmeManikirShare":
			if (GameObject.Find("PoziranjeEkran") != null)
			{
				GameObject.Find("PoziranjeEkran").SendMessage("VratiSeNazad");
			}
			base.gameObject.SetActive(false);
			break;
		// Deletes the selected file, then PomeriLevo picks a neighbour. Its wrap search excludes
		// trenutnoPrikazan, which still holds the deleted index at that point.
		case "DeleteDugme":
			kojiZvuk.PustiZvuk(0);
			File.Delete(Application.persistentDataPath + "/MyPregnantEmma/Photo0" + trenutnoPrikazan + ".png");
			PomeriLevo();
			break;
		case "InstagramDugme":
			kojiZvuk.PustiZvuk(0);
			// The share coroutines are started by name, so renaming one of them breaks its button
			// without a compile error.
			StartCoroutine("ShareSlikeStaroInstagram");
			break;
		case "TwitterDugme":
			kojiZvuk.PustiZvuk(0);
			StartCoroutine("ShareSlikeStaroTwitter");
			break;
		case "FaceDugme":
			kojiZvuk.PustiZvuk(0);
			StartCoroutine("ShareSlikeStaroFace");
			break;
		case "TumblrDugme":
			kojiZvuk.PustiZvuk(0);
			StartCoroutine("ShareSlikeStaroTumbrl");
			break;
		case "DefaultDugme":
			kojiZvuk.PustiZvuk(0);
			StartCoroutine("ShareSlikeStaroDefault");
			break;
		}
	}

	/// <summary>
	/// Copies the shown PNG to a file with the same name and an .igo extension, skipping the copy
	/// if that file already exists. After 0.5 s it sends the PNG path, not the copy, to
	/// InstagramShareSlike.
	/// </summary>
	private IEnumerator ShareSlikeStaroInstagram()
	{
		string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + trenutnoPrikazan + ".png";
		string konacna = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + trenutnoPrikazan + ".igo";
		if (!File.Exists(konacna))
		{
			File.Copy(putanjaPrikazane, konacna);
		}
		putanjaZaSerovanje = putanjaPrikazane;
		yield return new WaitForSeconds(0.5f);
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("InstagramShareSlike", putanjaZaSerovanje);
		}
	}

	/// <summary>
	/// Stores the selected photo's path, waits 0.5 s, then sends the path to the Komunikacija
	/// handler. The Face, Tumbrl and Default variants differ only in the message name.
	/// </summary>
	private IEnumerator ShareSlikeStaroTwitter()
	{
		string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + trenutnoPrikazan + ".png";
		putanjaZaSerovanje = putanjaPrikazane;
		yield return new WaitForSeconds(0.5f);
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("TwitterShareSlike", putanjaZaSerovanje);
		}
	}

	private IEnumerator ShareSlikeStaroFace()
	{
		string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + trenutnoPrikazan + ".png";
		putanjaZaSerovanje = putanjaPrikazane;
		yield return new WaitForSeconds(0.5f);
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("FaceShareSlike", putanjaZaSerovanje);
		}
	}

	private IEnumerator ShareSlikeStaroTumbrl()
	{
		string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + trenutnoPrikazan + ".png";
		putanjaZaSerovanje = putanjaPrikazane;
		yield return new WaitForSeconds(0.5f);
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("TumbrlShareSlike", putanjaZaSerovanje);
		}
	}

	private IEnumerator ShareSlikeStaroDefault()
	{
		string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + trenutnoPrikazan + ".png";
		putanjaZaSerovanje = putanjaPrikazane;
		yield return new WaitForSeconds(0.5f);
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("DefaultShareSlike", putanjaZaSerovanje);
		}
	}

	/// <summary>
	/// On release, dugmePritisnuto is cleared on the name stored at press time, not on arg.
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
	/// Returns the name of the object hit within 30 units, or an empty string when the HUD ray hits
	/// nothing.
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
}
