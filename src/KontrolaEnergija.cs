/*
 * Tracks the avatar's needs as meters: living room, kitchen, bathroom, bedroom (sleep), plus body
 * and teeth cleanliness. Awake loads the meters from PlayerPrefs and pushes them to the room
 * buttons. ProveriPosleVremenskePauze then subtracts decay for the wall-clock time since the
 * stored exit timestamp. From Start, Tajmer runs once per second and moves each meter by one step
 * whenever its own counter reaches its period. Each change ends in a ProveriEnergiju* method that
 * sets static Konstante flags and updates the dirt and teeth materials. Update eases the displayed
 * bars toward the real values, and saving happens on disable, pause and quit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class KontrolaEnergija : MonoBehaviour
{
    /// <summary>
    /// Material whose _TintColor alpha shows body dirt; set by ProveriEnergijuCistoce and faded
    /// toward zero by Update while washing is active.
    /// </summary>
    public Material strokaMat;
    /// <summary>
    /// Per-meter second counters, all incremented by Tajmer and reset to 0 when their own threshold
    /// is reached.
    /// </summary>
    private int brojacSekundiDnevna;
    private int brojacSekundiKuhinja;
    private int brojacSekundiKupatilo;
    /// <summary>
    /// The sleep counter can also be read, primed or reset from outside through
    /// VratiVrednostBrojacaDokSpava, PodesiBrojacSpavaca and ResetujBrojacZaSpavanje.
    /// </summary>
    private int brojacSekundiSpavaca;
    /// <summary>
    /// Stays false until Start, so OnApplicationPause does nothing for pause events that arrive
    /// before Start has run.
    /// </summary>
    private bool pauza;
    /// <summary>
    /// True between KrecePranje and StaoPranje/Opran; while set, bathroom and body cleanliness stop
    /// decaying and the dirt tint is left to the fade in Update.
    /// </summary>
    private bool pranjeAktivno;

    /// <summary>
    /// Set to true only by IzlaziIzIgreSigurno, just before the saved data is flushed and the app
    /// quits.
    /// </summary>
    public static bool ubioIgru = false;

    public GameObject healthEfekat, sizeEfekat, sleepEfekat, hungryEfekat, adultEfekat;
    public DugmeSoba dnevnaDugme;
    public DugmeSoba kuhinjaDugme;
    public DugmeSoba kupatiloDugme;
    public DugmeSoba spavacaDugme;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public LevelKontroler levelKontroler;
    public SpavacaSoba spavacaSoba;
    public KontrolaNotifikacija kontrolaNotif;
    public Material strokaZubi;
    public KontrolaZvuka kontrolaZvuka;
    public GameObject muve;
    public Color pomocnaBoja;
    public KontrolaTajmeraSpavanje kontrolaTajmer;

    /// <summary>
    /// Meters use a 0..100 scale; Range only limits the Inspector, and Awake overwrites these
    /// values from PlayerPrefs.
    /// </summary>
    [Range(1, 100)]
    public int energijaDnevnaSoba = 100;
    [Range(1, 100)]
    public int energijaKuhinjaSoba = 100;
    /// <summary>
    /// The Nuzda coroutine leaves this meter at exactly 50.
    /// </summary>
    [Range(1, 30)]
    public int energijaKupatiloSoba = 30;
    [Range(1, 100)]
    public float energijaSpavacaSoba = 100;
    /// <summary>
    /// Body cleanliness: Opran resets it to 25, and below 10 counts as dirty. Teeth cleanliness is
    /// reset to 25 by OpraniZubi, but its tint is scaled against 35.
    /// </summary>
    private int trenutnaVrednostCistoce = 25;
    private int trenutnaVrednostCistoceZuba = 25;

    /// <summary>
    /// Seconds per one-point change in Tajmer. The decrease periods are also integer divisors for
    /// offline decay, so they must stay nonzero.
    /// </summary>
    [Range(1, 500f)]
    public int sekundeZaSmanjenjeDnevna = 20;

    [Range(1, 500f)]
    public int sekundeZaPovecanjeDnevna = 20;

    [Range(1, 500f)]
    public int sekundeZaSmanjenjeKuhinja = 20;

    [Range(1, 500f)]
    public int sekundeZaSmanjenjeKupatilo = 20;

    [Range(1, 500f)]
    public int sekundeZaSmanjenjeSpavaca = 20;
    /// <summary>
    /// Overwritten in Awake from Konstante.vremePovecanjaSpavanja1, so the Inspector value has no
    /// lasting effect.
    /// </summary>
    [Range(1, 500f)]
    public int sekundeZaPovecanjeSpavaca = 20;

    /// <summary>
    /// Displayed bar values start at -1, so the bars animate up from below zero. Example: target 50
    /// gives -1 + 0.1 × 51 = 4.1 after the first frame.
    /// </summary>
    private float trenutnaVrednostDnevna = -1;
    private float trenutnaVrednostKuhinja = -1;
    private float trenutnaVrednostKupatilo = -1;
    private float trenutnaVrednostSpavaca = -1;
    /// <summary>
    /// Fraction of the remaining gap closed per frame, so the speed of the bar animation depends on
    /// frame rate.
    /// </summary>
    private float brzinaLerpa = 0.1f;

    /// <summary>
    /// Sets teeth cleanliness, then recomputes the dirty-teeth flag, the tint and the saved value.
    /// </summary>
    public void PodesiVrednostCistoceZuba(int vrednost)
    {
        trenutnaVrednostCistoceZuba = vrednost;
        ProveriEnergijuCistoceZuba();
    }

    public void PopioFunnyPotion()
    {

    }

    public void PopioPotionBaby()
    {
        if (sizeEfekat != null)
        {
            sizeEfekat.SetActive(true);
        }
    }

    public void PopioPotionAdult()
    {
        if (adultEfekat != null)
        {
            adultEfekat.SetActive(true);
        }
    }

    /// <summary>
    /// Turns off the hungry, size and adult effect objects; sleepEfekat is not touched here.
    /// </summary>
    public void UgasiSveEfekteKadIzadjeIzKuhinje()
    {
        if (hungryEfekat != null)
        {
            hungryEfekat.SetActive(false);
        }

        if (sizeEfekat != null)
        {
            sizeEfekat.SetActive(false);
        }

        if (adultEfekat != null)
        {
            adultEfekat.SetActive(false);
        }
    }

    /// <summary>
    /// Stores the exit time as DateTime.ToBinary text, because PlayerPrefs has no 64-bit type,
    /// followed by every meter. It does not flush; callers call PlayerPrefs.Save.
    /// </summary>
    public void SacuvajEnergijeIvremeIzlaz()
    {
        PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString());
        PlayerPrefs.SetInt("EnergijaSobaIgra", energijaDnevnaSoba);
        PlayerPrefs.SetInt("EnergijaKuhinja", energijaKuhinjaSoba);
        PlayerPrefs.SetInt("EnergijaKupatilo", energijaKupatiloSoba);
        PlayerPrefs.SetFloat("EnergijaSpavacaSoba", energijaSpavacaSoba);
        PlayerPrefs.SetInt("trenutnaVrednostCistoce", trenutnaVrednostCistoce);
        PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", trenutnaVrednostCistoceZuba);
    }

    /// <summary>
    /// Saves the meters and writes the sleep state as "da"/"ne", which ProveriSpavacu reads on the
    /// next start. Then adds this session's run time to the stored total, schedules notifications,
    /// flushes and quits.
    /// </summary>
    public void IzlaziIzIgreSigurno()
    {
        SacuvajEnergijeIvremeIzlaz();
        Debug.Log(" *************************   Izlazim iz Igre ************************* " + Konstante.spavaAvatar + Konstante.moguNotifikacije + Konstante.notifDozvojene);
        if (Konstante.spavaAvatar)
        {
            PlayerPrefs.SetString("OstavljenDaSpava", "da");

        }
        else
        {
            PlayerPrefs.SetString("OstavljenDaSpava", "ne");
        }
        float ukupnoVreme = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji", 0);
        // realtimeSinceStartup covers only this run, so the stored total grows by one session each
        // time the app quits this way.
        ukupnoVreme += Time.realtimeSinceStartup;
        PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji", ukupnoVreme);
        if (kontrolaNotif != null)
        {
            kontrolaNotif.ZakaziSveNotifikacije();
        }
        ubioIgru = true;
        PlayerPrefs.Save();
        Application.Quit();
    }

    void OnDisable()
    {
        // Also saves when the component is disabled, which covers exits that do not go through
        // IzlaziIzIgreSigurno.
        SacuvajEnergijeIvremeIzlaz();

        PlayerPrefs.Save();
    }

    /// <summary>
    /// kontrolaZvuka must be assigned. When no save exists the defaults are 50, 85, 30, 50, 35 and
    /// 35.
    /// </summary>
    void Awake()
    {
        kontrolaZvuka.InicijalizujZvuke();
        sekundeZaPovecanjeSpavaca = Konstante.vremePovecanjaSpavanja1;
        // Publishes the sleep-gain period so PodesiBrojacSpavaca can read it through Konstante.
        Konstante.konacnoVremePovecanjaSpavanja = sekundeZaPovecanjeSpavaca;

        int ed = PlayerPrefs.GetInt("EnergijaSobaIgra", 50);
        energijaDnevnaSoba = ed;

        int ek = PlayerPrefs.GetInt("EnergijaKuhinja", 85);
        energijaKuhinjaSoba = ek;

        int ekup = PlayerPrefs.GetInt("EnergijaKupatilo", 30);
        energijaKupatiloSoba = ekup;

        float es = PlayerPrefs.GetFloat("EnergijaSpavacaSoba", 50);
        energijaSpavacaSoba = es;

        int cist = PlayerPrefs.GetInt("trenutnaVrednostCistoce", 35);
        trenutnaVrednostCistoce = cist;

        int cistZubi = PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba", 35);
        trenutnaVrednostCistoceZuba = cistZubi;

        // Scene build index 15 skips the button setup and the level load, but the offline catch-up
        // below still runs.
        if (SceneManager.GetActiveScene().buildIndex != 15)
        {
            dnevnaDugme.PodesiProgress(energijaDnevnaSoba);
            kuhinjaDugme.PodesiProgress(energijaKuhinjaSoba);
            // The bathroom button shows the sum of three values; for example 30 + 25 + 25 = 80.
            kupatiloDugme.PodesiProgress(energijaKupatiloSoba + trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba);
            spavacaDugme.PodesiProgress(energijaSpavacaSoba);
            
            levelKontroler.UcitajNaAwakeIzEnergijaKontrolera();
        }

        ProveriPosleVremenskePauze();
    }

    void Start()
    {
        pauza = true;
        pranjeAktivno = false;

        // Tajmer is called by name, first after 1 second and then every second.
        InvokeRepeating("Tajmer", 1, 1);
    }

    /// <summary>
    /// First the elapsed-time adjustments run, then all flags and materials are recomputed from the
    /// results.
    /// </summary>
    void ProveriPosleVremenskePauze()
    {
        // Records the time of entry under its own key, separate from the exit time that the checks
        // below read.
        PlayerPrefs.SetString("VremeUlazaNotifikacije", DateTime.Now.ToBinary().ToString());
        ProveriDnevnuSobu();
        ProveriKuhinju();
        ProveriKupatilo();
        ProveriSpavacu();
        ProveriCistocu();
        ProveriCistocuZuba();

        Debug.Log("ProveriPosleVremenskePauze");
        ProveriEnergijuDnevna();
        ProveriEnergijuKuhinja();
        ProveriEnergijuKupatilo();
        ProveriEnergijuSpavanje();

        ProveriEnergijuCistoce();
        ProveriEnergijuCistoceZuba();
    }

    void ProveriEnergijuDnevna()
    {
        // Threshold example: a value of 9 sets the flag, a value of 10 clears it. The other meter
        // checks use the same 10 limit.
        if (energijaDnevnaSoba < 10)
        {
            Konstante.smorenJe = true;
        }
        else
        {
            Konstante.smorenJe = false;
        }
    }

    void ProveriEnergijuKuhinja()
    {
        if (energijaKuhinjaSoba < 10)
        {
            Konstante.gladanJe = true;
        }
        else
        {
            Konstante.gladanJe = false;
        }
    }

    public void ProveriEnergijuKupatilo()
    {
        if (energijaKupatiloSoba < 10)
        {
            Konstante.pishkiMuSe = true;
        }
        else
        {
            Konstante.pishkiMuSe = false;
        }
    }

    void ProveriEnergijuSpavanje()
    {
        if (energijaSpavacaSoba < 10)
        {
            Konstante.umoranJe = true;
        }
        else
        {
            Konstante.umoranJe = false;
        }

        // Waking needs a full meter, a sleeping avatar and an active bedroom object; it clears the
        // saved sleep state and awards 20 points.
        if (energijaSpavacaSoba >= 100 && Konstante.spavaAvatar && spavacaSoba.gameObject.activeInHierarchy)
        {
            Debug.Log("Probudi Avatara kad je energija puna");
            PlayerPrefs.SetString("OstavljenDaSpava", "ne");

            spavacaSoba.ProbudiAvataraKadJeEnergijaPuna();

            levelKontroler.PovecajPoene(20);
        }
    }

    /// <summary>
    /// Forces the sleep meter to full and wakes the avatar, without awarding points and without
    /// calling ProveriEnergijuSpavanje.
    /// </summary>
    public void TajmerJeNegativan()
    {
        energijaSpavacaSoba = 100;
        Debug.Log("TajmerJeNegativan");
        PlayerPrefs.SetString("OstavljenDaSpava", "ne");
        spavacaSoba.ProbudiAvataraKadJeEnergijaPuna();
    }

    void ProveriEnergijuCistoce()
    {
        if (trenutnaVrednostCistoce < 10)
        {
            Konstante.prljavJe = true;
        }
        else
        {
            Konstante.prljavJe = false;
        }

        // Flies are shown exactly while prljavJe is set; a null muve is skipped.
        if (Konstante.prljavJe)
        {
            if (muve != null)
            {
                muve.SetActive(true);
            }
        }
        else
        {
            if (muve != null)
            {
                muve.SetActive(false);
            }
        }

        if (Konstante.prljavJe && !pranjeAktivno)
        {
            Color bojaTin = strokaMat.GetColor("_TintColor");
            // Alpha is 1 - cleanliness × 0.1 and is applied only below 10, so it ranges from 0.1
            // (at 9) to 1 (at 0).
            strokaMat.SetColor("_TintColor", new Color(bojaTin.r, bojaTin.g, bojaTin.b, 1- trenutnaVrednostCistoce*0.1f));
        }
        else
        {
            // While washing, the tint is left alone so Update can fade it out gradually.
            if (!pranjeAktivno)
            {
                Color bojaTin = strokaMat.GetColor("_TintColor");
                strokaMat.SetColor("_TintColor", new Color(bojaTin.r, bojaTin.g, bojaTin.b, 0));
            }
        }
    }

    void ProveriEnergijuCistoceZuba()
    {
        if (trenutnaVrednostCistoceZuba < 10)
        {
            Konstante.prljaviZubi = true;
        }
        else
        {
            Konstante.prljaviZubi = false;
        }

        // The alpha uses pomocnaBoja's RGB. Examples: 25 gives about 0.29, 0 gives 1, and 35 (the
        // load default) gives 0.
        strokaZubi.SetColor("_TintColor", new Color(pomocnaBoja.r, pomocnaBoja.g, pomocnaBoja.b, 1 - trenutnaVrednostCistoceZuba / 35f));

        // Saves the teeth value on every check, which is why changes to it persist without an
        // explicit Save call here.
        PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", trenutnaVrednostCistoceZuba);
    }

    //******** Dnevna ***********//
    void ProveriDnevnuSobu()
    {
        // Exactly one branch applies per resume, in priority order: mini game, coloring, gems,
        // then clock decay. For a 120 s mini game: living room +12, kitchen -12, sleep -6.
        if (Konstante.odigraoMiniIgricu)
        {
            float razlika = Time.time - Konstante.vremePaljenjaMiniIgrice;  //sekunde
            int povecajDnevnu = Mathf.RoundToInt(razlika / 10.0f);
            int smanjiDnevnu = Mathf.RoundToInt(razlika / 20.0f);
            int smanjiKuhinja = povecajDnevnu;

            DodajEnergijuDnevna(povecajDnevnu);
            SmanjiEnergijuKuhinja(smanjiKuhinja);
            SmanjiEnergijuSpavanje(smanjiDnevnu);

        }
        else
            if (Konstante.igraoBojankice)
        {
            float razlika = Time.time - Konstante.vremePaljenjaBojankice;  //sekunde
            // For 120 s of coloring: living room +20, kitchen and sleep each -10.
            int povecajDnevnu = Mathf.RoundToInt(razlika / 6.0f);
            int smanjiDnevnu = Mathf.RoundToInt(razlika / 12.0f);
            int smanjiKuhinja = smanjiDnevnu;

            DodajEnergijuDnevna(povecajDnevnu);
            SmanjiEnergijuKuhinja(smanjiKuhinja);
            SmanjiEnergijuSpavanje(smanjiKuhinja);

        }
        else
            if (Konstante.namestioDragulje)
        {
            // Consumes the gems flag; the +100 is clamped to 100 but still awards 100 points
            // through DodajEnergijuDnevna.
            Konstante.namestioDragulje = false;
            DodajEnergijuDnevna(100);
        }
        else
        {
            DateTime trenutnoVreme = DateTime.Now;
            // With no saved exit time, the fallback is "now", so the elapsed time is 0 on a first
            // launch. Example: 3600 s away at a 20 s period removes 180 points, which clamps to 0.
            long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString()));
            DateTime vremeIzlaska = DateTime.FromBinary(temp);

            TimeSpan proslo = trenutnoVreme.Subtract(vremeIzlaska);
            int razlikovnoVremeSek = (int)proslo.TotalSeconds;

            int razlikaDnevna = razlikovnoVremeSek / sekundeZaSmanjenjeDnevna;

            SmanjiEnergijuDnevna(razlikaDnevna);
        }

        // Clears the activity flags after any branch, so the next resume falls back to clock-based
        // decay.
        Konstante.igraoBojankice = false;
        Konstante.poceoMiniIgricu = false;
        Konstante.odigraoMiniIgricu = false;
    }

    //******** Kuhinja ***********//
    void ProveriKuhinju()
    {
        // Kitchen loses one point per sekundeZaSmanjenjeKuhinja seconds away; the integer division
        // drops any remainder.
        DateTime trenutnoVreme = DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString()));
        DateTime vremeIzlaska = DateTime.FromBinary(temp);

        TimeSpan proslo = trenutnoVreme.Subtract(vremeIzlaska);

        int razlikovnoVremeSek = (int)proslo.TotalSeconds;

        int razlikaKuhinja = razlikovnoVremeSek / sekundeZaSmanjenjeKuhinja;

        SmanjiEnergijuKuhinja(razlikaKuhinja);
    }

    //******** Kupatilo ***********//
    void ProveriKupatilo()
    {
        // Same decay as the kitchen, using the bathroom period.
        DateTime trenutnoVreme = DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString()));
        DateTime vremeIzlaska = DateTime.FromBinary(temp);

        TimeSpan proslo = trenutnoVreme.Subtract(vremeIzlaska);

        int razlikovnoVremeSek = (int)proslo.TotalSeconds;

        int razlikaKupatilo = razlikovnoVremeSek / sekundeZaSmanjenjeKupatilo;

        SmanjiEnergijuKupatilo(razlikaKupatilo);
    }

    //******** Spavaca ***********//
    void ProveriSpavacu()
    {
        DateTime trenutnoVreme = DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString()));
        DateTime vremeIzlaska = DateTime.FromBinary(temp);

        TimeSpan proslo = trenutnoVreme.Subtract(vremeIzlaska);
        //pitam da li je avatar zavrsio spavanje i probudili se 
        string daLiJeOstavljenDaSpava = PlayerPrefs.GetString("OstavljenDaSpava", "ne");

        // Awake: one sleep point is lost per 300 s away, so one hour costs 12 points. A missing
        // key counts as awake.
        if (daLiJeOstavljenDaSpava == "ne")  //opet nije spavao
        {
            Konstante.spavaAvatar = false;

            Debug.Log("nije spavao");
            int vremeZaSmanjenje = 300; //5 minuta
            int razlikovnoVremeSek = (int)proslo.TotalSeconds;

            int umor = razlikovnoVremeSek / vremeZaSmanjenje;

            SmanjiEnergijuSpavanje(umor);
        }
        else  //ostavljen da spava
        {
            Konstante.spavaAvatar = true;
            Debug.Log("bio je spavao");
            // Asleep: the gain stays fractional; 600 s at a 20 s period adds 30, which
            // DodajEnergijuSpavanje also awards as points.
            float odmor = (float)proslo.TotalSeconds / sekundeZaPovecanjeSpavaca;

            DodajEnergijuSpavanje(odmor);
        }
    }

    //******** Cistoca ***********//
    void ProveriCistocu()
    {
        DateTime trenutnoVreme = DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString()));
        DateTime vremeIzlaska = DateTime.FromBinary(temp);

        TimeSpan proslo = trenutnoVreme.Subtract(vremeIzlaska);

        int razlikovnoVremeSek = (int)proslo.TotalSeconds;

        int razlikaKupatilo = razlikovnoVremeSek / sekundeZaSmanjenjeKupatilo;

        // Body cleanliness loses half the bathroom decay: 1000 s at 20 s gives 50, so 25 points
        // are lost.
        SmanjiEnergijuCistoce(razlikaKupatilo / 2);

    }

    void ProveriCistocuZuba()
    {
        DateTime trenutnoVreme = DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString()));
        DateTime vremeIzlaska = DateTime.FromBinary(temp);

        TimeSpan proslo = trenutnoVreme.Subtract(vremeIzlaska);

        // Counts whole hours only, and the decrease is one point per 2 hours: 5 hours away costs 2
        // points.
        int razlikovnoVremeSek = (int)proslo.TotalHours;
        int smanjenje = razlikovnoVremeSek / 2;

        SmanjiEnergijuCistoceZuba(smanjenje);
    }

    public int VratiVrednostBrojacaDokSpava()
    {
        return brojacSekundiSpavaca;
    }

    public void PodesiBrojacSpavaca()
    {
        // One below the period, so the next Tajmer tick reaches the threshold and applies a sleep
        // step at once.
        brojacSekundiSpavaca = Konstante.konacnoVremePovecanjaSpavanja - 1;
    }

    public void ResetujBrojacZaSpavanje()
    {
        brojacSekundiSpavaca = 0;
    }

    //Tajmer svake sekunde da se provere vremena za Energije
    void Tajmer()
    {
        // All four counters advance together, but each meter compares against its own period, so
        // they change independently.
        brojacSekundiDnevna++;
        brojacSekundiKuhinja++;
        brojacSekundiKupatilo++;
        brojacSekundiSpavaca++;

        // While the avatar is being petted, the living room gains instead of decaying. The 3
        // points are awarded only if the meter is still below 100 after the gain: 95→98 awards
        // points, 98→100 does not.
        if (Konstante.mazisAvatara)
        {
            if (brojacSekundiDnevna >= sekundeZaPovecanjeDnevna)
            {
                brojacSekundiDnevna = 0;
                PovecajDnevnuZa1();

                if (energijaDnevnaSoba < 100)
                {
                    levelKontroler.PovecajPoene(3);
                }
            }
        }
        else
        {
            if (brojacSekundiDnevna >= sekundeZaSmanjenjeDnevna)
            {
                brojacSekundiDnevna = 0;
                SmanjiDnevnuZa1();
            }
        }


        if (brojacSekundiKuhinja >= sekundeZaSmanjenjeKuhinja)
        {
            brojacSekundiKuhinja = 0;
            SmanjiKuhinjuZa1();
        }


        if (brojacSekundiKupatilo >= sekundeZaSmanjenjeKupatilo)
        {
            brojacSekundiKupatilo = 0;
            SmanjiKupatiloZa1();

        }

        // The direction of the sleep meter follows spavaAvatar: rising while asleep, falling while
        // awake.
        if (Konstante.spavaAvatar)
        {
            if (brojacSekundiSpavaca >= sekundeZaPovecanjeSpavaca)
            {
                brojacSekundiSpavaca = 0;
                PovecajSpavacuZa1();

            }
        }
        else
        {
            if (brojacSekundiSpavaca >= sekundeZaSmanjenjeSpavaca)
            {
                brojacSekundiSpavaca = 0;
                SmanjiSpavacuZa1();
            }
        }


    }

    void SmanjiDnevnuZa1()
    {
        if (energijaDnevnaSoba > 0)
        {
            energijaDnevnaSoba--;
        }

        ProveriEnergijuDnevna();
    }

    void PovecajDnevnuZa1()
    {
        // Despite being a single step, this adds 3 and clamps the result at 100.
        if (energijaDnevnaSoba < 100)
        {
            energijaDnevnaSoba += 3;
        }

        if (energijaDnevnaSoba >= 100)
        {
            energijaDnevnaSoba = 100;
        }

        ProveriEnergijuDnevna();
    }

    void SmanjiKuhinjuZa1()
    {
        if (energijaKuhinjaSoba > 0)
        {
            energijaKuhinjaSoba--;
        }

        ProveriEnergijuKuhinja();
    }

    void SmanjiKupatiloZa1()
    {
        // Washing freezes both bathroom and body decay. The clamps below keep the meter in 0..100.
        if ((energijaKupatiloSoba > 0) && !pranjeAktivno)
        {
            energijaKupatiloSoba--;
        }

        if (trenutnaVrednostCistoce > 0 && !pranjeAktivno)
        {
            trenutnaVrednostCistoce--;
        }

        if (energijaKupatiloSoba < 0)
        {
            energijaKupatiloSoba = 0;
        }

        if (energijaKupatiloSoba >= 100)
        {
            energijaKupatiloSoba = 100;
        }

        ProveriEnergijuKupatilo();
        ProveriEnergijuCistoce();
    }

    void SmanjiSpavacuZa1()
    {
        if (energijaSpavacaSoba > 0)
        {
            energijaSpavacaSoba--;
        }
        ProveriEnergijuSpavanje();
    }

    void PovecajSpavacuZa1()
    {
        if (energijaSpavacaSoba < 100)
        {
            energijaSpavacaSoba++;
        }
        ProveriEnergijuSpavanje();
    }

    void Update()
    {
        // Key releases change values directly: A adds 20, Q subtracts 5 (no points, because the
        // negative amount clamps to 0), S feeds, D washes, F adds sleep. Q..F form an else-if
        // chain, so at most one of them runs per frame.
        if (Input.GetKeyUp(KeyCode.A))
        {
            Debug.Log("povecaj dnevna");
            DodajEnergijuDnevna(20);
        }

        if (Input.GetKeyUp(KeyCode.Q))
        {
            Debug.Log("smanji dnevna");
            DodajEnergijuDnevna(-5);
        }
        else if (Input.GetKeyUp(KeyCode.L))
        {
        }
        else if (Input.GetKeyUp(KeyCode.S))
        {
            DodajEnergijuKuhinja(5);
        }
        else if (Input.GetKeyUp(KeyCode.D))
        {
            Opran();
        }
        else if (Input.GetKeyUp(KeyCode.F))
        {
            DodajEnergijuSpavanje(5);
        }

        if (pranjeAktivno)
        {
            Color bojaTin = strokaMat.GetColor("_TintColor");
            // Each frame the dirt alpha moves 2% of the way toward 0, so the fade slows as it
            // nears clear.
            strokaMat.SetColor("_TintColor", Color.Lerp(strokaMat.GetColor("_TintColor"), new Color(bojaTin.r, bojaTin.g, bojaTin.b, 0), 0.02f));
        }

        if (!Konstante.uPranjeZubaJe) //koristi kouratinu pranje zuba tako da mora seprekini kad je u pranju zuba
        {
            // The gap shrinks to 90% each frame, so a gap of 100 falls under the 0.01 tolerance
            // after about 88 frames, and updates then stop.
            if (Mathf.Abs(trenutnaVrednostDnevna - energijaDnevnaSoba) > 0.01f)
            {
                trenutnaVrednostDnevna = Mathf.Lerp(trenutnaVrednostDnevna, energijaDnevnaSoba, brzinaLerpa);
                dnevnaDugme.PodesiProgress(trenutnaVrednostDnevna);
            }
            if (Mathf.Abs(trenutnaVrednostKuhinja - energijaKuhinjaSoba) > 0.01f)
            {
                trenutnaVrednostKuhinja = Mathf.Lerp(trenutnaVrednostKuhinja, energijaKuhinjaSoba, brzinaLerpa);
                kuhinjaDugme.PodesiProgress(trenutnaVrednostKuhinja);
            }
            if (Mathf.Abs(trenutnaVrednostKupatilo - (energijaKupatiloSoba + trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba)) > 0.01f)
            {
                // The bathroom bar eases toward the same three-value sum that Awake shows.
                trenutnaVrednostKupatilo = Mathf.Lerp(trenutnaVrednostKupatilo, (energijaKupatiloSoba + trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba), brzinaLerpa);
                kupatiloDugme.PodesiProgress(trenutnaVrednostKupatilo);
            }
            if (Mathf.Abs(trenutnaVrednostSpavaca - energijaSpavacaSoba) > 0.01f)
            {
                trenutnaVrednostSpavaca = Mathf.Lerp(trenutnaVrednostSpavaca, energijaSpavacaSoba, brzinaLerpa);
                spavacaDugme.PodesiProgress(trenutnaVrednostSpavaca);
            }
        }
    }

    public int VratiEnergijuCistoceZuba()
    {
        return trenutnaVrednostCistoceZuba;
    }
    public int VratiEnergijuCistoce()
    {
        return trenutnaVrednostCistoce;
    }

    public int VratiEnergijuDnevna()
    {
        return energijaDnevnaSoba;
    }

    public int VratiEnergijuKuhinja()
    {
        return energijaKuhinjaSoba;
    }

    public int VratiEnergijuKupatilo()
    {
        return energijaKupatiloSoba;
    }

    public float VratiEnergijuSpavaca()
    {
        return energijaSpavacaSoba;
    }

    public int VratiSekundeSmanjenjeDnevna()
    {
        return sekundeZaSmanjenjeDnevna;
    }

    public int VratiSekundeSmanjenjeKuhinja()
    {
        return sekundeZaSmanjenjeKuhinja;
    }

    public int VratiSekundeSmanjenjeKupatilo()
    {
        return sekundeZaSmanjenjeKupatilo;
    }

    public int VratiSekundeSmanjenjeSpavaca()
    {
        return sekundeZaSmanjenjeSpavaca;
    }

    public int VratiSekundePovecanjeSpavaca()
    {
        return sekundeZaPovecanjeSpavaca;
    }

    /// <summary>
    /// Clamps the meter to 0..100, but awards points equal to the requested amount clamped to
    /// 0..101, not the amount actually gained.
    /// </summary>
    public void DodajEnergijuDnevna(int en)
    {
        Debug.Log("DodajEnergijuDnevna:" + en);
        energijaDnevnaSoba += en;

        if (energijaDnevnaSoba > 100)
        {
            energijaDnevnaSoba = 100;
        }

        if (energijaDnevnaSoba < 0)
        {
            energijaDnevnaSoba = 0;
        }

        if (levelKontroler != null)
        {
            levelKontroler.PovecajPoene(Mathf.Clamp(en, 0, 101));
        }

        ProveriEnergijuDnevna();
    }

    public void SmanjiEnergijuDnevna(int en)
    {
        energijaDnevnaSoba -= en;

        if (energijaDnevnaSoba < 0)
        {
            energijaDnevnaSoba = 0;
        }

        ProveriEnergijuDnevna();

    }

    public void DodajEnergijuKuhinja(int en)
    {
        energijaKuhinjaSoba += en;

        if (energijaKuhinjaSoba > 100)
        {
            energijaKuhinjaSoba = 100;
        }

        // After the clamp above this condition holds on every call, so kitchen points are always
        // awarded.
        if (energijaKuhinjaSoba <= 100)
        {
            levelKontroler.PovecajPoene(Mathf.Clamp(en, 0, 101));
        }

        ProveriEnergijuKuhinja();
    }

    public void SmanjiEnergijuKuhinja(int en)
    {
        energijaKuhinjaSoba -= en;

        if (energijaKuhinjaSoba < 0)
        {
            energijaKuhinjaSoba = 0;
        }

        ProveriEnergijuKuhinja();
    }

    //Pisanje
    public void Pishkio(bool malaNuzda)
    {
        // Moves the bathroom meter toward 50 in 10 or 14 equal integer steps at once. From 8 the
        // gap is 42: small steps of 4 end at 48, large steps of 3 end at 50.
        int razlika = 50 - energijaKupatiloSoba;
        if (malaNuzda)
        {
            for (int i = 0; i < 10; i++)
            {
                energijaKupatiloSoba += razlika / 10;
                ProveriEnergijuKupatilo();
            }
        }
        else
        {
            for (int i = 0; i < 14; i++)
            {
                energijaKupatiloSoba += razlika / 14;
                ProveriEnergijuKupatilo();
            }
        }

    }

    public void PrekiniNuzdu()
    {
        // Stops the coroutine by its method name, "Nuzda".
        StopCoroutine("Nuzda");
    }

    private IEnumerator Nuzda(bool mala)
    {
        // Same stepping as Pishkio, but paced at 0.5 s per step (5 s or 7 s in total). The gap is
        // negative when the meter starts above 50.
        int razlika = 50 - energijaKupatiloSoba;

        if (mala)
        {
            for (int i = 0; i < 10; i++)
            {
                yield return new WaitForSeconds(0.5f);

                energijaKupatiloSoba += razlika / 10;
                ProveriEnergijuKupatilo();
            }
        }
        else
        {
            for (int i = 0; i < 14; i++)
            {
                yield return new WaitForSeconds(0.5f);

                energijaKupatiloSoba += razlika / 14;
                ProveriEnergijuKupatilo();
            }
        }

        // The final snap to 50 covers the remainder lost in the integer division; the gap is
        // awarded as points and can be negative.
        energijaKupatiloSoba = 50;
        levelKontroler.PovecajPoene(razlika);
        ProveriEnergijuKupatilo();
    }

    public void KrecePranje()
    {
        pranjeAktivno = true;
    }

    public void StaoPranje()
    {
        pranjeAktivno = false;
    }

    public void Opran()
    {
        pranjeAktivno = false;
        // pranjeAktivno is cleared first, so the check below sets the dirt tint immediately; at 25
        // the avatar is not dirty, so the alpha becomes 0.
        trenutnaVrednostCistoce = 25;
        ProveriEnergijuCistoce();

    }

    public void OpraniZubi()
    {
        // Points are given only if the teeth were below 22 before the reset.
        if(trenutnaVrednostCistoceZuba < 22)
        {
            levelKontroler.PovecajPoene(25);
        }
        trenutnaVrednostCistoceZuba = 25;
        ProveriEnergijuCistoceZuba();

        Debug.Log("Oprani Zubi" + trenutnaVrednostCistoceZuba);
    }

    public void SmanjiEnergijuKupatilo(int en)
    {
        energijaKupatiloSoba -= en;

        if (energijaKupatiloSoba < 0)
        {
            energijaKupatiloSoba = 0;
        }

        ProveriEnergijuKupatilo();
        // Also refreshes the body-dirt flag, flies and tint, even though body cleanliness itself
        // does not change here.
        ProveriEnergijuCistoce();
    }

    public void SmanjiEnergijuCistoce(int en)
    {
        trenutnaVrednostCistoce -= en;

        if (trenutnaVrednostCistoce < 0)
        {
            trenutnaVrednostCistoce = 0;
        }

        ProveriEnergijuCistoce();
    }

    public void SmanjiEnergijuCistoceZuba(int en)
    {
        trenutnaVrednostCistoceZuba -= en;

        if (trenutnaVrednostCistoceZuba < 0)
        {
            trenutnaVrednostCistoceZuba = 0;
        }

        ProveriEnergijuCistoceZuba();
    }

    public void DodajEnergijuSpavanje(float en)
    {
        // A float amount, so the fractional offline sleep gain is kept; the points use the
        // truncated amount.
        energijaSpavacaSoba += en;

        if (energijaSpavacaSoba > 100)
        {
            energijaSpavacaSoba = 100;
        }

        if (energijaSpavacaSoba <= 100 && levelKontroler != null)
        {
            levelKontroler.PovecajPoene(Mathf.Clamp((int)en, 0, 101));
        }

        ProveriEnergijuSpavanje();
    }

    public void SmanjiEnergijuSpavanje(int en)
    {
        energijaSpavacaSoba -= en;

        if (energijaSpavacaSoba < 0)
        {
            energijaSpavacaSoba = 0;
        }

        ProveriEnergijuSpavanje();
    }

    public void PopioPotionEnergijaSpavanje()
    {
        if (sleepEfekat != null)
        {
            sleepEfekat.SetActive(true);
        }

        // Points are given only if sleep was not already full. The check afterward may wake the
        // avatar and award another 20.
        if (energijaSpavacaSoba < 100)
        {
            levelKontroler.PovecajPoene(20);
        }

        energijaSpavacaSoba = 100;

        ProveriEnergijuSpavanje();
    }

    public void PopioPotionHungry()
    {
        if (hungryEfekat != null)
        {
            hungryEfekat.SetActive(true);
        }
        // Empties the kitchen meter, so the check below sets gladanJe.
        energijaKuhinjaSoba = 0;

        levelKontroler.PovecajPoene(20);
        
        ProveriEnergijuKuhinja();
    }

    public void PopioPotionSize()
    {
        if (sizeEfekat != null)
        {
            sizeEfekat.SetActive(true);
        }
    }

    void OnApplicationPause(bool paused)
    {
        // Ignored until Start has run and in scene build index 15. Pausing saves the meters,
        // writes the sleep state, flushes and schedules notifications. Resuming reruns the offline
        // catch-up, resets the sleep timer, re-enables notifications and clears old ones.
        if (pauza)
        {
            if (SceneManager.GetActiveScene().buildIndex != 15)
            {
                if (paused)
                {
                    SacuvajEnergijeIvremeIzlaz();
                    if (Konstante.spavaAvatar)  //ako je avatar spava i stisnem dugme home pre nego sto se probudio ondai necu upaliti program
                    {
                        PlayerPrefs.SetString("OstavljenDaSpava", "da");

                    }
                    else
                    {
                        PlayerPrefs.SetString("OstavljenDaSpava", "ne");
                    }

                    PlayerPrefs.Save();

                    if (kontrolaNotif != null)
                    {
                        kontrolaNotif.ZakaziSveNotifikacije();
                    }
                }
                else
                {
                    ProveriPosleVremenskePauze();
                    kontrolaTajmer.PodesiTajmerZaSpavacu();
                    Konstante.poceoMiniIgricu = false;
                    Konstante.odigraoMiniIgricu = false;
                    Konstante.moguNotifikacije = true;

                    if (kontrolaNotif != null)
                    {
                        kontrolaNotif.ObrishiStareNotifikacije();
                    }
                }
            }
        }


    }
}
