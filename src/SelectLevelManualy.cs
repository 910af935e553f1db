/*
 * Picks a mission board, then a random level, for the Draw Lines game. Start calls Pokreni after a
 * short delay. Pokreni chooses a child of misijeHolder from the static round counter, reports
 * streak missions and shows leveliHolder. MozeUcitavanje then picks a random level under
 * leveliHolder's first child and opens either the one-time tutorial or the game. PromeniMisiju and
 * PromeniLevel reload the scene, and the static fields keep their values across that reload.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class SelectLevelManualy : MonoBehaviour 
{	
	public GameObject misijeHolder;
	public GameObject leveliHolder;
	public GameObject sveOstalo;
	public GameObject tutorijal;
	public GameObject noviCanvas;
	public GameObject tajmer;

	/// <summary>
	/// Static, and never reset in this class, so it keeps counting across scene reloads within one
	/// session.
	/// </summary>
	public static int partijaPoRedu;
	public static int brojOsvojenihPoena;
	public static int brojOsvojenihNovcica;

	/// <summary>
	/// Index of the misijeHolder child chosen by Pokreni, exposed to other scripts.
	/// </summary>
	public static int kojaTabla;

    public static bool odgledaoVideoDrawLines = false;

	public GameObject krajEkran;
	public GameObject revievEkranPrvi;
	public GameObject revievEkranDrugi;


    void Start ()
	{
        // Cleared on every scene start, so the flag only covers the current round.
        odgledaoVideoDrawLines = false;
        // Pokreni is invoked by name 0.2 s later, so renaming that method is not caught at compile
        // time.
        Invoke ("Pokreni", 0.2f);
	}

	public void Pokreni ()
	{
        int brojMisija = misijeHolder.transform.childCount;
        int kojaJeMisija=0;
        Debug.Log("************* Partija po redu: ************* " + partijaPoRedu);

        // Integer Random.Range excludes its upper bound. At round 7, Range(0, 4) yields 0–3. From
        // round 20 on, it yields 4–6, so misijeHolder needs at least seven children.
        if(partijaPoRedu == 0)
        {
            kojaJeMisija = 0;
        }
        else if(partijaPoRedu < 5)
        {
            kojaJeMisija = UnityEngine.Random.Range(0, 2);
        }
        else if(partijaPoRedu < 10)
        {
            kojaJeMisija = UnityEngine.Random.Range(0, 4);
        }
        else if(partijaPoRedu < 15)
        {
            kojaJeMisija = UnityEngine.Random.Range(2, 4);
        }
        else if(partijaPoRedu < 20)
        {
            kojaJeMisija = UnityEngine.Random.Range(3, 5);
        }
        else
        {
            kojaJeMisija = UnityEngine.Random.Range(4, 7);
        }

        kojaTabla = kojaJeMisija;
        // The counter rises after selection, so the first round uses board 0 and leaves the
        // counter at 1.
        partijaPoRedu++;

        // These checks are not exclusive. At a count of 12, both the 5-round and 10-round missions
        // are reported on this call.
        if (partijaPoRedu >= 5)
        {
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission44_Show_us_what_youve_got_Complete_5_rounds_in_a_row_in_the_game_Draw_lines,1 ,0);
            }
        }
        if (partijaPoRedu >= 10)
        {
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission59_Are_you_up_for_the_challenge_Complete_10_rounds_in_a_row_in_the_game_Draw_lines,1 , 0);
            }
        }
        if (partijaPoRedu >= 15)
        {
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission64_Complete_15_rounds_in_a_row_in_the_game_Draw_lines,1 , 0);
            }
        }
        if (partijaPoRedu >= 20)
        {
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission70_Complete_20_rounds_in_a_row_in_the_game_Draw_lines,1 , 0);
            }
        }
        if (partijaPoRedu >= 30)
        {
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission76_Complete_30_rounds_in_a_row_in_the_game_Draw_Lines,1 , 0);
            }
        }
        if (partijaPoRedu >= 40)
        {
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission81_Complete_40_rounds_in_a_row_in_the_game_Draw_Lines,1 , 0);
            }
        }



        // Reads the first grandchild's Mission component, so every board child must hold its
        // Mission as child 0.
        Mission.selectedMission = misijeHolder.transform.GetChild(kojaJeMisija).GetChild(0).GetComponent<Mission>();
        Debug.Log (Mission.selectedMission.missionTitle); 
		leveliHolder.SetActive (true);
	}

	public void MozeUcitavanje()
	{
        int brojMisija = leveliHolder.transform.GetChild(0).childCount;
        // Picks a random group, then a random level inside it. An empty group makes GetChild(0)
        // throw.
        int kojaJeMisija = UnityEngine.Random.Range(0, brojMisija);

        int brojLevela = leveliHolder.transform.GetChild(0).GetChild(kojaJeMisija).childCount;
        int kojaJeLevel = UnityEngine.Random.Range(0, brojLevela);
        TableLevel.selectedLevel = leveliHolder.transform.GetChild(0).GetChild(kojaJeMisija).GetChild(kojaJeLevel).GetComponent<TableLevel>();

		TableLevel.selectedLevel.isLocked = false;	
        Debug.Log("zavrsio podesavanje " + TableLevel.selectedLevel.ID);

        // Only the key's presence matters. Once written, the tutorial is skipped on every later
        // load.
        if (!PlayerPrefs.HasKey("tutorijalDrawLines"))
        {
            PlayerPrefs.SetString("tutorijalDrawLines", "sss");
            UpaliTutorijal();
        }
        else
        {
            UpaliIgru();
        }
	}

	public void UpaliIgru()
	{
		tutorijal.SetActive (false);
		sveOstalo.SetActive (true);
		noviCanvas.SetActive (false);
		// Only this path turns the timer on. UpaliTutorijal leaves it as it was.
		tajmer.SetActive (true);
	}

	void UpaliTutorijal()
	{
		tutorijal.SetActive (true);
		sveOstalo.SetActive (false);
		noviCanvas.SetActive (false);
	}

	public void PromeniMisiju()
	{
		Debug.Log ("**************** Promena Misije ************** ");
		// Reloads the current scene. Start runs again, and Pokreni advances partijaPoRedu to the
		// next board.
		Application.LoadLevel (Application.loadedLevel);
	}

	public void PromeniLevel()
	{
		int brojMisija = leveliHolder.transform.GetChild(0).childCount;
		int kojaJeMisija = UnityEngine.Random.Range (0, brojMisija);

		int brojLevela = leveliHolder.transform.GetChild(0).GetChild (kojaJeMisija).childCount;
		int kojaJeLevel = UnityEngine.Random.Range (0, brojLevela);

		Debug.Log ("Level: " + kojaJeMisija + "u: " + kojaJeLevel);

		// The level is chosen and unlocked before the reload, using the same random two-step pick
		// as MozeUcitavanje.
		TableLevel.selectedLevel = leveliHolder.transform.GetChild(0).GetChild(kojaJeMisija).GetChild(kojaJeLevel).GetComponent<TableLevel>();
		TableLevel.selectedLevel.isLocked = false;
		Application.LoadLevel (Application.loadedLevel);
	}

    public void OdgledaoVideoDrawLines()
    {
        // The flag stays true until the next Start clears it. Both review screens are hidden
        // before the end screen is shown.
        odgledaoVideoDrawLines = true;
        revievEkranPrvi.SetActive(false);
        revievEkranDrugi.SetActive(false);
        krajEkran.SetActive(true);
    }
}
