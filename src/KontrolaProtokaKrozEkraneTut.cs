/*
 * Runs the tutorial's room-by-room sequence. Start hides every shared room object and speech
 * bubble, then opens the living room. Each later step is a public method called by the room
 * scripts or buttons. It switches the 3D and HUD screen controllers to the same room index, hides
 * earlier SpeechBubbles entries and shows the next one. Some steps also enable a room button or
 * pointing hand and set the avatar's idle animation. Steps are logged through the Komunikacija
 * object only when one exists in the scene.
 */
using UnityEngine;
using System.Collections;

public class KontrolaProtokaKrozEkraneTut : MonoBehaviour
{
	public KontrolaEkrana3DTut ekrani3d;
	public KontrolaEkranaHUDTut hudEkrani;
	public KontrolaAnimacijaTut animacije;
	/// <summary>
	/// Entries 0 to 3 are used. Each is enabled when its tutorial step is reached and is not turned
	/// off again after Start.
	/// </summary>
	public GameObject[] ZajednickoZaSobe;
	/// <summary>
	/// Bubbles 0 to 5 are shown in step order, so the array needs at least six entries.
	/// </summary>
	public GameObject[] SpeechBubbles;
	private Komunikacija kom;

	public GameObject lodaer;
	public GameObject animacijaZaWC1, animacijaZaWC2;
	public GameObject rukaKuhinja,rukaKupatilo,rukaSpavaca;

	void Start()
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}

		// Cleared here and set again only when NameYourPat confirms a name, so a skipped or
		// unfinished tutorial leaves it false.
		Konstante.omoguciLevelUpPosleTutorijala = false;

		// Scaled time must run for the WaitForSeconds in UpaliBubblesDnevna to elapse; at a scale
		// of 0, bubble 0 would never appear.
		Time.timeScale = 1;
		Screen.orientation = ScreenOrientation.Portrait;
		
		for(int i=0;i<ZajednickoZaSobe.Length;i++)
		{
			ZajednickoZaSobe[i].SetActive(false);
		}

		for(int i=0;i<SpeechBubbles.Length;i++)
		{
			SpeechBubbles[i].SetActive(false);
		}

		// Must follow the loops, because it re-enables ZajednickoZaSobe[0] and starts the bubble
		// timer after everything is hidden.
		UpaliSobuDnevnu();
	}

	public void PreskociTutorijal()
	{
		// Skipping writes a fixed string under the NameYourPet key before showing the loader;
		// IzadjiIzTutorijala shows the loader without writing it.
		PlayerPrefs.SetString("NameYourPet","ssss");
		lodaer.SetActive(true);
	}

	public void IzadjiIzTutorijala()
	{
		lodaer.SetActive(true);
	}

	/// <summary>
	/// Room index 4 is the same one UpaliSobuGdePisa uses, but no step is logged here.
	/// </summary>
	public void PranjeZubaSoba()
	{
		ekrani3d.PromeniSobu(4);
		hudEkrani.PromeniSobu(4);
	}

	public void StopirajKorutinuMazenjeDnevna()
	{
		// The name-based stop works only because UpaliSobuDnevnu starts the coroutine by the same
		// string. If the call lands within the first 0.5 s, bubble 0 is never shown.
		StopCoroutine("UpaliBubblesDnevna");
	}

	IEnumerator UpaliBubblesDnevna()
	{
		yield return new WaitForSeconds(0.5f);
		SpeechBubbles[0].SetActive(true);
	}

	public void UpaliSobuDnevnu()
	{
		ZajednickoZaSobe[0].SetActive(true);

		StartCoroutine("UpaliBubblesDnevna");

		ekrani3d.PromeniSobu(0);
		hudEkrani.PromeniSobu(0);
	}

	public void UpaliSobuKuhinju()
	{
		rukaKuhinja.SetActive(false);

		SpeechBubbles[0].SetActive(false);
		SpeechBubbles[1].SetActive(false);
		SpeechBubbles[2].SetActive(true);
		ekrani3d.PromeniSobu(1);
		hudEkrani.PromeniSobu(1);

		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFirebase("Tutorial_Step_03_Presao_U_Kuhinju");
		}
	}

	public void UpaliSobuKupatilo()
	{
		// First bathroom visit: turns on both WC animators and the first child of the second one.
		// UpaliSobuKupatiloDrugiPut undoes all three.
		animacijaZaWC1.GetComponent<Animator>().enabled = true;
		animacijaZaWC2.GetComponent<Animator>().enabled = true;
		animacijaZaWC2.transform.GetChild(0).gameObject.SetActive(true);

		rukaKupatilo.SetActive(false);

		SpeechBubbles[0].SetActive(false);
		SpeechBubbles[1].SetActive(false);
		SpeechBubbles[2].SetActive(false);
		SpeechBubbles[3].SetActive(false);
		SpeechBubbles[4].SetActive(true);
		ekrani3d.PromeniSobu(2);
		hudEkrani.PromeniSobu(2);

		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFirebase("Tutorial_Step_05_Presao_U_Kupatilo");
		}
	}

	/// <summary>
	/// Second bathroom visit: sets up the bedroom step in place, showing bubble 5, the bedroom hand
	/// and ZajednickoZaSobe[3]. It does the same work as UpaliDugmeSpavaca, plus the hand and the
	/// log.
	/// </summary>
	public void UpaliSobuKupatiloDrugiPut()
	{
		animacijaZaWC1.GetComponent<Animator>().enabled = false;
		animacijaZaWC2.GetComponent<Animator>().enabled = false;
		animacijaZaWC2.transform.GetChild(0).gameObject.SetActive(false);

		rukaKupatilo.SetActive(false);

		SpeechBubbles[0].SetActive(false);
		SpeechBubbles[1].SetActive(false);
		SpeechBubbles[2].SetActive(false);
		SpeechBubbles[3].SetActive(false);
		SpeechBubbles[4].SetActive(false);
		SpeechBubbles[5].SetActive(true);
		ekrani3d.PromeniSobu(2);
		hudEkrani.PromeniSobu(2);

		rukaSpavaca.SetActive(true);
		ZajednickoZaSobe[3].SetActive(true);
		animacije.PustiIdle("UmoranPanda");
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFirebase("Tutorial_Step_07_Zavrsila_WC");
		}
	}

	public void UpaliSobuGdePisa()
	{
		ekrani3d.PromeniSobu(4);
		hudEkrani.PromeniSobu(4);
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFirebase("Tutorial_Step_06_Otisla_u_WC");
		}
	}

	public void UpaliSobuSpavacu()
	{
		ekrani3d.PromeniSobu(3);
		hudEkrani.PromeniSobu(3);
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFirebase("Tutorial_Step_08_Presao_U_Spavacu");
		}
	}

	public void UpaliDugmeKuhinja()
	{
		// Ends the tickling animation before unlocking the kitchen button and hand and switching
		// to the hungry idle.
		animacije.ZavrshioGolicanje();
		ZajednickoZaSobe[1].SetActive(true);
		rukaKuhinja.SetActive(true);
		SpeechBubbles[0].SetActive(false);
		SpeechBubbles[1].SetActive(true);
		animacije.PustiIdle("GladanPanda");
	}

	public void UpaliDugmeKupatilo()
	{
		ZajednickoZaSobe[2].SetActive(true);
		rukaKupatilo.SetActive(true);
		SpeechBubbles[0].SetActive(false);
		SpeechBubbles[1].SetActive(false);
		SpeechBubbles[2].SetActive(false);
		SpeechBubbles[3].SetActive(true);
		animacije.PustiIdle("PiskiMuSe");

		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFirebase("Tutorial_Step_02_Mazenje_Kraj");
		}
	}

	public void UpaliDugmeSpavaca()
	{
		SpeechBubbles[0].SetActive(false);
		SpeechBubbles[1].SetActive(false);
		SpeechBubbles[2].SetActive(false);
		SpeechBubbles[3].SetActive(false);
		SpeechBubbles[4].SetActive(false);

		// Unlocks the bedroom button without the pointing hand or logging that
		// UpaliSobuKupatiloDrugiPut adds.
		ZajednickoZaSobe[3].SetActive(true);
		SpeechBubbles[5].SetActive(true);
		animacije.PustiIdle("UmoranPanda");
	}
}
