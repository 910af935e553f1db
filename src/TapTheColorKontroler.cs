/*
 * Runs a timed tile-flipping minigame: each round shows a grid of tiles split between two colors,
 * and each tap toggles one tile until every visible tile matches. Update turns presses into
 * raycasts, and KlikNaElement flips a tile and queues ProveriKraj. On a full match, ProveriKraj
 * raises tezina, rebuilds the board through PodesiElementeIBoje and adds a second to the timer.
 * StelujTimer drains the timer each frame at faktorUbrzanja speed; at zero it either opens the
 * revive screen or saves coins and high score in PlayerPrefs. OnEnable builds the first board and
 * starts the timer, and pause screens stop it by clearing radiTimer.
 */
using UnityEngine;
using System.Collections;

public class TapTheColorKontroler : MonoBehaviour {

    public Camera HudCamera;
    string rez2dKamera;
    public AudioSource pozMuzika;
    public AudioSource tapSound;
    public AudioSource kadPogine;
    public AudioSource zvukDugme;
    /// <summary>
    /// boje holds the current board's two colors, filled by IzaberiBoje from PaletaBoja;
    /// finalBojaMasna takes the entries at the same two indices of PaletaBojaMasne, so both
    /// palettes must share length and order.
    /// </summary>
    public Color32[] boje;
    public Color32[] finalBojaMasna;
    public Color32[] PaletaBoja;
    public Color32[] PaletaBojaMasne;

    /// <summary>
    /// Each tile needs a StanjeElementa component and a first child with an Animation holding the
    /// ZabaIdle and KlikNaZabu 1 clips; its object name must be Zaba followed by its index in this
    /// array.
    /// </summary>
    public Transform[] holder;
    /// <summary>
    /// Set when time runs out; while set, tile presses only cancel a pending ProveriKraj.
    /// UkljuciTimer clears it.
    /// </summary>
    bool krajIgre;

    public GameObject pauzaObjekat;
    bool pauza;

    public TextMesh scoreHudTXT;
    public TextMesh coinHudTXT;
    public TextMesh ukupnoTXT;
    public TextMesh scoreKrajTXT;
    public TextMesh highScoreKrajTXT;

    int brojNovcica;
    int score;

    /// <summary>
    /// Columns and rows of the current board; their product is the number of active tiles that must
    /// all match to clear a round.
    /// </summary>
    int sirina = 3;
    int visina = 4;
    /// <summary>
    /// Difficulty step from 1 to 8; ProveriKraj raises it per cleared round and sends values above
    /// 8 back to a random 2 to 6.
    /// </summary>
    int tezina = 1;
    int brojRunde;

    /// <summary>
    /// Seconds left, capped at 10 by PovecajVreme.
    /// </summary>
    float timer = 10f;
    float korakLoadera;

    public TextMesh timerText;
    public Transform timerSkale;
    bool radiTimer;
    public GameObject krajIgreEkran;
    public GameObject revievEkran;
    public GameObject revievEkran2;

    bool poginuoJeFinal;

    /// <summary>
    /// Multiplies the drain rate; grows by 0.1 each time tezina reaches 8, e.g. 1.1 removes 1.1
    /// seconds per real second.
    /// </summary>
    float faktorUbrzanja = 1f;

    public GameObject tajmerGame;

    /// <summary>
    /// Trails brojNovcica so PodesiElementeIBoje can report only the coins added since its previous
    /// call.
    /// </summary>
    int brojNovcicaZaPrikaz;

    void Start()
    {
        scoreHudTXT.text = 0.ToString();
        coinHudTXT.text = 0.ToString();
        ukupnoTXT.text = 0.ToString();

        // OnApplicationPause shows the pause screen only while this is set.
        pauza = true;

        // Music defaults to on when MuzikaOn is missing; off mutes all audio through
        // AudioListener.volume, not only pozMuzika.
        if(PlayerPrefs.GetInt("MuzikaOn",1) == 1)
        {
            AudioListener.volume = 1f;
            Konstante.muzika = true;
            if (!pozMuzika.isPlaying)
                pozMuzika.Play();
        }
        else
        {
            AudioListener.volume = 0f;
            Konstante.muzika = false;
        }

        if(GameObject.Find("Komunikacija")!= null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "minigames");
        }

        if (MisijeGlavnaKontrola.kontrolaMisija != null)
        {
            // Each start counts as one play toward these two missions.
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission50_How_fast_are_you_Play_the_game_Color_Switch_10_times_today_and_see_for_yourself, 1, 0);
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission63_Improve_your_speed_and_coordination_by_playing_the_game_Color_Switch_20_times_today, 1, 0);
        }
    }

    public void Odpauziraj()
    {
        Debug.Log("Odpauziraj");
        radiTimer = true;
    }

    /// <summary>
    /// Runs before Start on the first enable, so the board and timer are set up before Start zeroes
    /// the HUD texts. score, brojNovcica, tezina and timer are not reset here.
    /// </summary>
    void OnEnable()
    {
        brojRunde = 0;
        IzaberiBoje();
        PodesiElementeIBoje();
        UkljuciTimer();
    }

    void PodesiElementeIBoje()
    {
        // Drops any pending end-of-round check so it can't judge the board being rebuilt.
        StopCoroutine("ProveriKraj");

        // Integer Random.Range excludes its upper bound, so Range(1, 2) is always 1 and tezina 1
        // gives a 1 x 2 board; later steps widen up to 3 x 4. Steps 2 to 4 add 3 coins, 5 to 7 add
        // 4, the last branch adds 5, and step 1 adds none.
        if (tezina == 1)
        {
            sirina = UnityEngine.Random.Range(1, 2);
            visina = UnityEngine.Random.Range(2, 3);
        }
        else if(tezina == 2)
        {
            sirina = UnityEngine.Random.Range(2, 3);
            visina = UnityEngine.Random.Range(1, 3);
            brojNovcica += 3;
            coinHudTXT.text = brojNovcica.ToString();
        }
        else if(tezina == 3)
        {
            sirina = UnityEngine.Random.Range(2, 4);
            visina = UnityEngine.Random.Range(2, 5);
            brojNovcica += 3;
            coinHudTXT.text = brojNovcica.ToString();
        }
        else if(tezina == 4)
        {
            sirina = UnityEngine.Random.Range(3, 4);
            visina = UnityEngine.Random.Range(2, 5);
            brojNovcica += 3;
            coinHudTXT.text = brojNovcica.ToString();

            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission8_Reach_round_4_in_the_Color_Switch_game, 1, 0);
            }
        }
        else if(tezina == 5)
        {
            sirina = UnityEngine.Random.Range(3, 4);
            visina = UnityEngine.Random.Range(2, 5);
            brojNovcica += 4;
            coinHudTXT.text = brojNovcica.ToString();
        }
        else if(tezina == 6)
        {
            sirina = UnityEngine.Random.Range(3, 4);
            visina = UnityEngine.Random.Range(3, 5);
            brojNovcica += 4;
            coinHudTXT.text = brojNovcica.ToString();
        }
        else if(tezina == 7)
        {
            sirina = UnityEngine.Random.Range(3, 4);
            visina = UnityEngine.Random.Range(4, 5); 
            brojNovcica += 4;
            coinHudTXT.text = brojNovcica.ToString();

            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission18_Reach_round_8_in_Color_Switch, 1, 0);
            }
        }
        else
        {
            // Only tezina 8 reaches this branch, since ProveriKraj resets larger values; it is
            // also the one step that picks two new colors.
            sirina = UnityEngine.Random.Range(3, 4);
            visina = UnityEngine.Random.Range(4, 5);
            brojNovcica += 5;
            coinHudTXT.text = brojNovcica.ToString();
            IzaberiBoje();
        }

        // Coins gained since the previous call, e.g. 15 now after 12 gives 3; the missions get
        // this increment, not the total.
        int resenje = brojNovcica - brojNovcicaZaPrikaz;

        if (MisijeGlavnaKontrola.kontrolaMisija != null)
        {
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission27_Win_70_coins_in_Color_Switch_game, resenje ,0);
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission40_Win_150_coins_in_Color_Switch_game, resenje, 0);
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission56_Win_200_coins_in_Color_Switch_game, resenje, 0);
        }

        // Keeps brojNovcicaZaPrikaz equal to brojNovcica, which PoginuoSigurno and
        // OdgledaoTapTheColorVideo use as the run's coin total.
        brojNovcicaZaPrikaz = brojNovcica;

        // Tiles must be switched on before PodesiBoje, which colors only active ones.
        PodesiElemente(sirina, visina);
        PodesiBoje(sirina * visina);
    }

    void IzaberiBoje()
    {
        int rez1 = UnityEngine.Random.Range(0, PaletaBoja.Length);
        int rez2 = UnityEngine.Random.Range(0, PaletaBoja.Length);

        // When both draws match, the second index moves one step, down from the last index and up
        // otherwise: with 5 entries, 4,4 becomes 4,3 and 2,2 becomes 2,3.
        if (rez2 == rez1)
        {
            if (rez2 == PaletaBoja.Length - 1)
                rez2--;
            else
                rez2++;
        }

        Debug.Log("Random Boja 1: " + rez1);
        Debug.Log("Random Boja 2: " + rez2);

        boje[0] = PaletaBoja[rez1];
        boje[1] = PaletaBoja[rez2];

        finalBojaMasna[0] = PaletaBojaMasne[rez1];
        finalBojaMasna[1] = PaletaBojaMasne[rez2];
    }

    void Update()
    {
        // Escape is ignored while a native interstitial is showing. With Konstante.Chartboost set
        // it asks Komunikacija to close that overlay; otherwise it opens the pause screen only if
        // no pause, revive or end screen is already active.
        if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.prikazanNativeInterstitial)
        {
            if (Konstante.Chartboost == true)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                if (!pauzaObjekat.activeSelf && !revievEkran.activeSelf && !revievEkran2.activeSelf && !krajIgreEkran.activeSelf)
                {
                    pauzaObjekat.SetActive(true);
                    radiTimer = false;
                }
            }
        }

        // Tiles react on press, buttons on release, and a button only fires when the release hits
        // the same object that was pressed; rez2dKamera carries the pressed name between frames.
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);

            if (rez2dKamera.Contains("Zaba"))
            {
                KlikNa2DObjekatDole(rez2dKamera);
            }

        }
        else if(Input.GetMouseButtonUp(0))
        {
            string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);

            if (rez2dKamera == rez2dKameraUp)
            {
                KlikNa2DObjekat(rez2dKameraUp);
            }

            // Uses the name stored on press, so the pressed look is undone even if the pointer
            // moved off.
            AnimacijaDugmeta(rez2dKamera, 1);
        }

        // Called every frame, but StelujTimer does nothing unless radiTimer is set.
        StelujTimer();
    }

    void KlikNa2DObjekatDole(string imeObjekta)
    {

        if (imeObjekta.Contains("Zaba"))
        {
            // Substring(4) drops the Zaba prefix, e.g. Zaba7 gives holder index 7; int.Parse
            // throws if the rest isn't a number.
            string rezIme = imeObjekta.Substring(4);
            int koji = int.Parse(rezIme);
            if(!krajIgre)
                KlikNaElement(koji);
            else
                StopCoroutine("ProveriKraj");

        }
       
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        if(imeObjekta == "PauzaDugme")
        {
            zvukDugme.Play();
            pauzaObjekat.SetActive(true);
            radiTimer = false;
        }
    }

    /// <summary>
    /// On return to the app (paused is false) the pause screen opens and the countdown stops,
    /// unless an end or revive screen is active.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (!paused)
        {
            if (pauza)
            {
                if (!krajIgreEkran.activeInHierarchy && !revievEkran.activeInHierarchy && !revievEkran2.activeInHierarchy)
                {
                    pauzaObjekat.SetActive(true);
                    radiTimer = false;
                }
            }
        }
    }

    void KlikNaElement(int koji)
    {
        holder[koji].GetChild(0).GetComponent<Animation>().Stop("ZabaIdle");
        holder[koji].GetChild(0).GetComponent<Animation>().Play("KlikNaZabu 1");

        // Flips the tile to the other state; PodesiBojuElemnta gets the new color first and the
        // old one second.
        if (holder[koji].GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa())
        {
            holder[koji].GetComponent<StanjeElementa>().PodesiBojuMasne(finalBojaMasna[1]);
            holder[koji].GetComponent<StanjeElementa>().PodesiBojuElemnta(boje[1],boje[0]);
            holder[koji].GetComponent<StanjeElementa>().PodesiStanje("crveno");
        }
        else
        {
            holder[koji].GetComponent<StanjeElementa>().PodesiBojuMasne(finalBojaMasna[0]);
            holder[koji].GetComponent<StanjeElementa>().PodesiBojuElemnta(boje[0],boje[1]);
            holder[koji].GetComponent<StanjeElementa>().PodesiStanje("plavo");
        }

       
        tapSound.Play();

        // Each tap adds 1 plus a third of the seconds left, truncated after the sum: score 10 with
        // 7.5 seconds left becomes (int)13.5 = 13.
        score = (int)(score + 1 + (timer/3));
        scoreHudTXT.text = score.ToString();

        // Restarting means only the latest tap is judged, after its own wait; a quick run of taps
        // is checked once.
        StopCoroutine("ProveriKraj");
        StartCoroutine("ProveriKraj",koji);
    }
    IEnumerator ProveriKraj(int koji)
    {
        yield return new WaitForSeconds(holder[koji].GetChild(0).GetComponent<Animation>().GetClip("KlikNaZabu 1").length);

        // The reference state is the first active tile's; holder[0] only supplies a default when
        // none is active.
        bool plavoStanje = holder[0].GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa();
        for (int i = 0; i < holder.Length; i++)
        {
            if (holder[i].GetComponent<StanjeElementa>().VratiDaLiJeAktivan())
            {
                plavoStanje = holder[i].GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa();
                break;
            }
        }

        int brojIstih = 0;
        for (int i = 0; i < holder.Length; i++)
        {
            if (holder[i].GetComponent<StanjeElementa>().VratiDaLiJeAktivan())
            {
                if (holder[i].GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa() == plavoStanje)
                {
                    brojIstih++;
                }
            }
        }

        // Cleared only when the matching count equals sirina * visina, which relies on
        // PodesiElemente activating exactly that many tiles.
        if (brojIstih == sirina * visina)
        {
            tezina++;
            brojRunde++;

            // Larger values are reset below, so tezina % 8 == 0 means it has just reached 8.
            if (tezina % 8 == 0)
                faktorUbrzanja += 0.1f;

            // Range(2, 7) gives 2 to 6, so later rounds cycle through mid-level boards and reach 8
            // again.
            if (tezina > 8)
                tezina = UnityEngine.Random.Range(2,7);

            PodesiElementeIBoje();
            Debug.Log("Svi su isti KRAJ IGRE " + tezina);

            PovecajVreme(1f);
        }
        else
        {
            holder[koji].GetChild(0).GetComponent<Animation>().Play("ZabaIdle");
        }
    }

    void StampajNiz(Transform[] niz)
    {
        for (int i = 0; i < niz.Length; i++)
        {
            Debug.Log("El: " + i + " : " + niz[i]);
        }
    }

    void PodesiBoje(int brojElemanata)
    {
        // Range(1, n) gives 1 to n - 1, so both states appear; every board here has at least 2
        // tiles.
        int koliko1Boja = UnityEngine.Random.Range(1, brojElemanata);

        // Collects the active tiles; there must be exactly brojElemanata of them, matching what
        // PodesiElemente switched on.
        Transform[] pomCrveno = new Transform[brojElemanata];
        int pom = 0;
        for (int i = 0; i < holder.Length; i++)
        {
            if (holder[i].GetComponent<StanjeElementa>().VratiDaLiJeAktivan())
            {
                pomCrveno[pom] = holder[i];
                pom++;
            }
        }

        // Fisher-Yates shuffle: slot t swaps with a random slot from t to the end, so the first
        // koliko1Boja slots form a random subset.
        for (int t = 0; t < pomCrveno.Length; t++)
        {
            Transform temp = pomCrveno[t];
            int randomIndex = UnityEngine.Random.Range(t, pomCrveno.Length);
            pomCrveno[t] = pomCrveno[randomIndex];
            pomCrveno[randomIndex] = temp;
        }

        // Coin flip for which state the first koliko1Boja tiles get, e.g. 6 tiles, koliko1Boja 2
        // and kojiNaPrvo 30 give 2 plavo and 4 crveno.
        int kojiNaPrvo = UnityEngine.Random.Range(0, 100);

        for (int i = 0; i < pomCrveno.Length; i++)
        {
            if (kojiNaPrvo < 50)
            {
                if (i < koliko1Boja)
                {
                    pomCrveno[i].GetComponent<StanjeElementa>().PodesiStanje("plavo");
                    pomCrveno[i].GetComponent<StanjeElementa>().PodesiBojuMasne(finalBojaMasna[0]);
                    pomCrveno[i].GetComponent<StanjeElementa>().PodesiBojuElemntaNaPocetku(boje[0]);
                }
                else
                {
                    pomCrveno[i].GetComponent<StanjeElementa>().PodesiStanje("crveno");
                    pomCrveno[i].GetComponent<StanjeElementa>().PodesiBojuMasne(finalBojaMasna[1]);
                    pomCrveno[i].GetComponent<StanjeElementa>().PodesiBojuElemntaNaPocetku(boje[1]);
                }
            }
            else
            {
                if (i < koliko1Boja)
                {
                    pomCrveno[i].GetComponent<StanjeElementa>().PodesiStanje("crveno");
                    pomCrveno[i].GetComponent<StanjeElementa>().PodesiBojuMasne(finalBojaMasna[1]);
                    pomCrveno[i].GetComponent<StanjeElementa>().PodesiBojuElemntaNaPocetku(boje[1]);
                }
                else
                {
                    pomCrveno[i].GetComponent<StanjeElementa>().PodesiStanje("plavo");
                    pomCrveno[i].GetComponent<StanjeElementa>().PodesiBojuMasne(finalBojaMasna[0]);
                    pomCrveno[i].GetComponent<StanjeElementa>().PodesiBojuElemntaNaPocetku(boje[0]);
                }
            }
        }

        // If every active tile matches holder[0], holder[0] is flipped so the board does not open
        // solved.
        bool plavoStanje = holder[0].GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa();
        int brojIstih = 0;
        for (int i = 0; i < holder.Length; i++)
        {
            if (holder[i].GetComponent<StanjeElementa>().VratiDaLiJeAktivan())
            {
                if (holder[i].GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa() == plavoStanje)
                {
                    brojIstih++;
                }
            }
        }

        if (brojIstih == sirina * visina)
        {
            if(plavoStanje)
            {
                holder[0].GetComponent<StanjeElementa>().PodesiBojuMasne(finalBojaMasna[1]);
                holder[0].GetComponent<StanjeElementa>().PodesiBojuElemntaNaPocetku(boje[1]);
                holder[0].GetComponent<StanjeElementa>().PodesiStanje("crveno");
            }
            else
            {
                holder[0].GetComponent<StanjeElementa>().PodesiBojuMasne(finalBojaMasna[0]);
                holder[0].GetComponent<StanjeElementa>().PodesiBojuElemntaNaPocetku(boje[0]);
                holder[0].GetComponent<StanjeElementa>().PodesiStanje("plavo");
            }
        }


    }

    /// <summary>
    /// Parameters shadow the fields. Rows are children of each column child of this object; boards
    /// of 1 or 2 rows start at row 1, e.g. visina 2 lights rows 1 and 2, while visina 3 lights rows
    /// 0 to 2.
    /// </summary>
    void PodesiElemente(int sirina, int visina)
    {
        float postavljanjeX = 0;
        float postavljanjeY = 0;

        // Everything in holder is hidden first, so holder must include every tile these loops can
        // show.
        UgasiSveElemente();

        if (visina < 3)
        {
            for (int i = 1; i < visina+1; i++)
            {
                UpaliOdredjenBrojElemenata(i, sirina);
            }
        }
        else
        {
            for (int i = 0; i < visina; i++)
            {
                UpaliOdredjenBrojElemenata(i ,sirina);
            }

        }

        // Two columns sit at x -1 and 1; otherwise columns 0 and 1 go to -1.62 and 0, so a
        // one-column board, which uses column 1, lands at x 0.
        if(sirina == 2)
        {
            transform.GetChild(0).localPosition = new Vector3(-1, 0, 0);
            transform.GetChild(1).localPosition = new Vector3(1, 0, 0);
        }
        else
        {
            transform.GetChild(0).localPosition = new Vector3(-1.62f, 0, 0);
            transform.GetChild(1).localPosition = new Vector3(0, 0, 0);
        }

        
    }

    void UpaliOdredjenBrojElemenata(int red, int kolikoEl)
    {
        // A one-wide row uses only column 1; wider rows use columns 0 to kolikoEl - 1.
        if (kolikoEl == 1)
        {
            for (int i = 1; i < kolikoEl+1; i++)
            {
                transform.GetChild(i).GetChild(red).gameObject.SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < kolikoEl; i++)
            {
                transform.GetChild(i).GetChild(red).gameObject.SetActive(true);
            }
        }
    }

    void UgasiSveElemente()
    {
        for (int i = 0; i < holder.Length; i++)
        {
            holder[i].gameObject.SetActive(false);
        }
    }

    void StelujTimer()
    {
        if(radiTimer)
        {
            timer -= Time.deltaTime * faktorUbrzanja;

            // Scale units to remove per second so the bar reaches zero with the timer, e.g. a full
            // 11.55 bar with 10 seconds left gives 1.155.
            korakLoadera = timerSkale.localScale.x / timer;

            if (timer < 0)
            {
                // Makes the game-over steps run once.
                if (poginuoJeFinal)
                    return;
                else
                    poginuoJeFinal = true;

                radiTimer = false;
                krajIgre = true;
                tajmerGame.SetActive(false);

                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "minigames");
                }

                kadPogine.Play();

                // The revive screen needs video ads available, no KupioIgru key and at least one
                // coin; coins then stay unsaved until PoginuoSigurno. Otherwise they are saved
                // here and the end screen opens.
                if (Konstante.imaVideoReklame && !PlayerPrefs.HasKey("KupioIgru") && brojNovcica > 0)
                {
                    ReviveEkranTapTheColor.brojOsvojenihnovcica = brojNovcica;
                    revievEkran.SetActive(true);
                }
                else
                {
                    krajIgreEkran.SetActive(true);

                    // brojKoina reads as 0 when missing.
                    int brojNovcicaPrethodno = PlayerPrefs.GetInt("brojKoina");
                    int brojNovcicaPosle = brojNovcicaPrethodno + brojNovcica;
                    PlayerPrefs.SetInt("brojKoina", brojNovcicaPosle);
                    brojNovcicaZaPrikaz = brojNovcica;
                    ukupnoTXT.text = brojNovcicaZaPrikaz.ToString();

                    scoreKrajTXT.text = score.ToString();

                    // The high score is stored only when beaten, then read back for display.
                    if(PlayerPrefs.GetInt("scoreTapTheColor", 0) < score)
                        PlayerPrefs.SetInt("scoreTapTheColor",score);

                    highScoreKrajTXT.text = PlayerPrefs.GetInt("scoreTapTheColor", 0).ToString();

                    if(GameObject.Find("Komunikacija")!= null)
                        GameObject.Find("Komunikacija").SendMessage("ScoreZaTapTheColor", score);
                }
            }

            timerText.text = Mathf.RoundToInt(timer).ToString();

            float StaraPozicija = timerSkale.localScale.x;
            float NovaPozicija = timerSkale.localScale.x - korakLoadera;

            // Lerp with t = Time.deltaTime moves the bar by korakLoadera * deltaTime, e.g. 11.55
            // with 1.157 at 0.02 s gives about 11.527.
            float vreme = Mathf.Lerp(StaraPozicija, NovaPozicija, Time.deltaTime);
            timerSkale.localScale = new Vector3(vreme, 1f, 1f);
        }
    }

    /// <summary>
    /// brojNovcicaZaPrikaz equals brojNovcica here, so 12 coins earned are stored as 24.
    /// </summary>
    public void OdgledaoTapTheColorVideo()
    {
        // Doubles the total here; PoginuoSigurno stores and shows this same total.
        brojNovcicaZaPrikaz = brojNovcicaZaPrikaz * 2;
        PoginuoSigurno();
    }

    /// <summary>
    /// Completes the coin save that StelujTimer skips when it opens the revive screen, then shows
    /// the end screen with score and high score.
    /// </summary>
    public void PoginuoSigurno()
    {
        revievEkran.SetActive(false);
        revievEkran2.SetActive(false);

        int brojNovcicaPrethodno = PlayerPrefs.GetInt("brojKoina");
        int brojNovcicaPosle = brojNovcicaPrethodno + brojNovcicaZaPrikaz;
        PlayerPrefs.SetInt("brojKoina", brojNovcicaPosle);
        ukupnoTXT.text = brojNovcicaZaPrikaz.ToString();
        scoreKrajTXT.text = score.ToString();

        if (PlayerPrefs.GetInt("scoreTapTheColor", 0) < score)
            PlayerPrefs.SetInt("scoreTapTheColor", score);

        highScoreKrajTXT.text = PlayerPrefs.GetInt("scoreTapTheColor", 0).ToString();

        krajIgreEkran.SetActive(true);

        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").SendMessage("ScoreZaTapTheColor", score);
    }

  

    void UkljuciTimer()
    {
        // 11.55 is the full bar width, the same maximum PovecajVreme clamps to; timer itself is
        // not reset here.
        timerSkale.localScale = new Vector3(11.55f,1f,1f);
        krajIgre = false;
        radiTimer = true;
        timerText.text = timer.ToString();
        korakLoadera = timerSkale.localScale.x / timer;
    }

    /// <summary>
    /// Example: 4 seconds left with the bar at 4.62 gives korakLoadera 1.155; adding 1 makes 5
    /// seconds and a 5.775 bar.
    /// </summary>
    void PovecajVreme(float time)
    {
        radiTimer = false;

        timer += time;

        if (timer > 10f)
            timer = 10f;

        timerText.text = Mathf.RoundToInt(timer).ToString();

        float StaraPozicija = timerSkale.localScale.x;
        float NovaPozicija = StaraPozicija + (time*korakLoadera);

        NovaPozicija = Mathf.Clamp(NovaPozicija, 0, 11.55f );

        timerSkale.localScale = new Vector3(NovaPozicija, 1f, 1f);

        // Restarting keeps one pending resume, 0.2 s after the last bonus.
        StopCoroutine("NastaviTimer");
        StartCoroutine("NastaviTimer");
    }
    IEnumerator NastaviTimer()
    {
        yield return new WaitForSeconds(0.2f);

        // A pause opened in the meantime keeps the timer stopped.
        if(!pauzaObjekat.activeInHierarchy)
            radiTimer = true;
    }
    /// <summary>
    /// Name stored on press so the release resets the same object's Animator.
    /// </summary>
    string pom = string.Empty;
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else
        {

            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }

    }


    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;

        // Uses 3D physics up to 30 units, so clickable objects need 3D colliders; callers compare
        // the returned name with tile and button names.
        Ray ray2D = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray2D, out hit, 30))
        {
            return hit.transform.name;
        }
        else
            return string.Empty;
    }

}
