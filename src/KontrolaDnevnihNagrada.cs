/*
 * Runs a 30-day daily reward calendar stored in PlayerPrefs. Unless "ZavrsioSaNagradama" is set,
 * Start and each resume call ProveriDnevniZadatak. It compares the current time with a stored
 * timestamp: 24 to 48 whole hours offers the current day, advancing it if the previous day was
 * collected, and more than 48 hours resets progress to day -1. PokupiNagradu grants a day's cards
 * once through the coin, sticker and dress controllers and restarts the timer, so each window is
 * measured from the last collection. Slider children and three chests show progress per day index.
 */
using System;
using Malee;
using UnityEngine;
using UnityEngine.UI;

public class KontrolaDnevnihNagrada : MonoBehaviour
{
    public DecorDnevna dnevnaKontrola;
    public DecorKuhinja kuhinjaKontrola;
    public DecorKupatilo kupatiloKontrola;
    public DecorSpavaca spavacaKontrola;
    public DressCharacter dressKontrola;

    public static KontrolaDnevnihNagrada kontroladnevnihnagrada;
    public CoinsKontroler kontrolaNovcica;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    public string[] KljuceviZaHrane;
    
    public GameObject[] kovcezi;
    
    public Transform holderKarte;

    public Transform slajder;

    /// <summary>
    /// Zero-based reward day on offer, persisted under "kojiDanUsao"; -1 means no day has opened
    /// yet.
    /// </summary>
    private int kojiDanUsao;

    [Serializable]
    public class Nagrade
    {
        /// <summary>
        /// Day label; its string joined with a card's imeKarte forms the PlayerPrefs key marking
        /// that card as already given.
        /// </summary>
        public string kojiDan;
        public Karta[] sveKarte;
    }

    [Serializable]
    public class NagradeFinalno : ReorderableArray<Nagrade>
    {

    }

    [Space(10)]
    [Header("-----------------------------------------")]
    [Space(10)]
    [Reorderable]
    public NagradeFinalno spisakNagrada;
    
    public DialyRewardEkran dilayRewardEkran;
    /// <summary>
    /// Set in Start so OnApplicationPause cannot run the check before Start has.
    /// </summary>
    private bool pauza;
    private bool upaliDaily = true;
    void Awake()
    {
    }
    void Start()
    {
        pauza = true;
        PodesiDnevneNagrade();
    }

    public void PodesiDnevneNagrade()
    {
        Debug.Log("PodesiDnevneNagrade");
        if (!PlayerPrefs.HasKey("ZavrsioSaNagradama"))
        {
            ProveriDnevniZadatak();
        }
    }

    void OnEnable()
    {
    }

    public void PokupiNagradu()
    {
        if (kojiDanUsao < 0)
            return;
        // The "PokupioDnevnuNagradu"+day key makes collecting a one-time action per day;
        // ProveriDnevniZadatak also reads it to decide whether to advance.
        if (!PlayerPrefs.HasKey("PokupioDnevnuNagradu" + kojiDanUsao.ToString()))
        {
            Debug.Log("Dobija Nagradu Za Dan " + kojiDanUsao);
            PlayerPrefs.SetString("PokupioDnevnuNagradu" + kojiDanUsao.ToString(), "sss");
            DodajDnevnuNagradu(kojiDanUsao);
            SetujSadasnjeVreme();
        }
    }

    void ProveriDnevniZadatak()
    {
        if(!upaliDaily)
            return;
        
        System.DateTime sadasnjeVreme = System.DateTime.Now;
        // With no stored time the default is now, giving a 0-hour difference. The stored value is
        // DateTime.ToBinary written as a string.
        string binaryDate = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeDnevniZadatak",
            System.DateTime.Now.ToBinary().ToString())).ToString();
        System.DateTime staroVreme = System.DateTime.FromBinary(Convert.ToInt64(binaryDate));
        System.TimeSpan razlika = sadasnjeVreme.Subtract(staroVreme);

        // The cast truncates, so 47.9 hours counts as 47 and the window is 24 to 48 whole hours
        // inclusive.
        int razlikaSati = (int)razlika.TotalHours;
        const int satiPotrebna = 24;
        const int satiPotrebna2 = 48;

        Debug.Log("Dnevne nagrade Razlika je:  " + razlikaSati);

        kojiDanUsao = PlayerPrefs.GetInt("kojiDanUsao", -1);

        if (razlikaSati >= satiPotrebna && razlikaSati <= (satiPotrebna2))
        {
            // If the very first check lands in the window, it only does the first-run bookkeeping
            // and returns without showing the screen or storing a time.
            if (!PlayerPrefs.HasKey("PrviPutSetujVremeDaily"))
            {
                int brojac = -1;
                PlayerPrefs.SetString("PrviPutSetujVremeDaily", "sss");
                PlayerPrefs.SetString("PokupioDnevnuNagradu" + brojac.ToString(), "sss");
                return;
            }
            else
            {
                // Advance only when the current day was collected; an uncollected day is offered
                // again on every check inside the window, and the previous day's cards are
                // cleared.
                if (PlayerPrefs.HasKey("PokupioDnevnuNagradu" + kojiDanUsao.ToString()))
                {
                    kojiDanUsao++;
                    Debug.Log("kojiDanUsao: " + kojiDanUsao);
                    PlayerPrefs.SetInt("kojiDanUsao", kojiDanUsao);   
                    OcistiHolderSaKartama();

                }
            }
            PodesiSlajder(kojiDanUsao, false);
            PodesiGlavniKovcegZaDan(kojiDanUsao);
            Konstante.upaliDnevnenagradeEkran = true;
            Debug.Log("Upali dnevne nagrade");
        }
        else if (razlikaSati > (satiPotrebna2))
        {
                // Keys for days 0 to 29 are deleted, but "PokupioDnevnuNagradu-1" stays, so the
                // next window advances straight to day 0.
                int brojac= -1;
                PlayerPrefs.SetInt("kojiDanUsao",brojac);
            for (int i = 0; i < 30; i++)
            {
                PlayerPrefs.DeleteKey("PokupioDnevnuNagradu" + i.ToString());
                PlayerPrefs.DeleteKey("PodesioNagradu" + i.ToString());
            }
            PodesiSlajder(kojiDanUsao, true);
            SetujSadasnjeVreme();
            Debug.Log("Proslo je 48 sati, Resetujem broj ulaza na :  " + PlayerPrefs.GetInt("kojiDanUsao", 0));
        }
        else
        {
            // First run: sets the flag, pre-marks day -1 as collected and stores now. A launch 30
            // hours later falls in the window, finds day -1 collected and advances kojiDanUsao to
            // 0.
            if (!PlayerPrefs.HasKey("PrviPutSetujVremeDaily"))
            {
                int brojac = -1;
                PlayerPrefs.SetString("PrviPutSetujVremeDaily", "sss");
                PlayerPrefs.SetString("PokupioDnevnuNagradu" + brojac.ToString(), "sss");
                SetujSadasnjeVreme();
            }
        }
    }

    void SetujSadasnjeVreme()
    {
        PlayerPrefs.SetString("StaroVremeDnevniZadatak",System.DateTime.Now.ToBinary().ToString());
    }

    void ResetujSlajder()
    {
        for (int i = 0; i < slajder.childCount; i++)
        {
            // Every slider child must carry a DugmeZadatak.
            slajder.GetChild(i).GetComponent<DugmeZadatak>().SetujAktivnoStanje((int) StanjeDugmeta.Izgubio);
        }
    }

    /// <summary>
    /// For each Item card of the day, sets the day+card-name key that MaxBrojKarata checks, and
    /// stops at the first card whose key already exists.
    /// </summary>
    void SetujDaJeItemDodat(int kojiDan)
    {
        Debug.Log("SetujDaJeItemDodat: "+kojiDan);
        for (int j = 0; j <spisakNagrada[kojiDan].sveKarte.Length; j++)
        {
            if (spisakNagrada[kojiDan].sveKarte[j].tipKarte == TipKarte.Item)
            {
                if (!PlayerPrefs.HasKey(spisakNagrada[kojiDanUsao].kojiDan.ToString() +
                                        spisakNagrada[kojiDan].sveKarte[j].imeKarte.ToString()))
                {
                    PlayerPrefs.SetString(
                        spisakNagrada[kojiDan].kojiDan.ToString() + spisakNagrada[kojiDan].sveKarte[j].imeKarte.ToString(),
                        "sss");
                }
                else
                {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// On day 29 the finished key is set, which stops all later checks from PodesiDnevneNagrade and
    /// OnApplicationPause.
    /// </summary>
    public void PodesiSlajderKadZavrsisSaKartama()
    {
        PodesiSlajder(kojiDanUsao, false);
        SetujDaJeItemDodat(kojiDanUsao);
        if (kojiDanUsao == 29)
        {
            Debug.Log("Zavrsio SA NAGRADAMA");
            PlayerPrefs.SetString("ZavrsioSaNagradama","sss");
        }
    }
    /// <summary>
    /// Slider child i stands for day i: collected days show Osvojio, the current uncollected day
    /// Aktivan and all others Izgubio. A negative day or samoReset leaves every child at Izgubio.
    /// </summary>
    void PodesiSlajder(int kojiDan, bool samoReset)
    {
        ResetujSlajder();
        if (kojiDan < 0 || samoReset)
        {
            return;
        }

        for (int i = 0; i < slajder.childCount; i++)
        {
            if (PlayerPrefs.HasKey("PokupioDnevnuNagradu" + i.ToString()))
            {
                slajder.GetChild(i).GetComponent<DugmeZadatak>().SetujAktivnoStanje((int) StanjeDugmeta.Osvojio);
            }
            else
            {
                if (i == kojiDan)
                {
                    slajder.GetChild(i).GetComponent<DugmeZadatak>().SetujAktivnoStanje((int) StanjeDugmeta.Aktivan);
                }
                else
                {
                    slajder.GetChild(i).GetComponent<DugmeZadatak>().SetujAktivnoStanje((int) StanjeDugmeta.Izgubio);
                }
            }
        }
    }
    void PodesiGlavniKovcegZaDan(int kojiDan)
    {
        // The last day of spisakNagrada is checked first and gets chest 2; with 30 entries that is
        // day 29.
        if (kojiDan == (spisakNagrada.Length - 1))
        {
            kovcezi[0].SetActive(false);
            kovcezi[1].SetActive(false);
            kovcezi[2].SetActive(true);
        }
        else
        {
            // Days 4, 9, 14, 19 and 24 (the 5th, 10th, ... day) get the middle chest.
            if ((kojiDan == 4) || (kojiDan == 9) || (kojiDan == 14) || (kojiDan == 19) || (kojiDan == 24))
            {
                kovcezi[0].SetActive(false);
                kovcezi[1].SetActive(true);
                kovcezi[2].SetActive(false);
            }
            else
            {
                kovcezi[0].SetActive(true);
                kovcezi[1].SetActive(false);
                kovcezi[2].SetActive(false);
            }
        }
    }
    void OcistiHolderSaKartama()
    {
        // Destroy takes effect at the end of the frame, so childCount does not shrink inside the
        // loop and every child is reached.
        for (int i = 0; i < holderKarte.childCount; i++)
        {
            Destroy(holderKarte.GetChild(i).gameObject);
        }
        dilayRewardEkran.ResetujStanja();
    }
    public enum Soba
    {
        dnevna,
        kuhinja,
        kupatilo,
        spavaca,
        dressup
    }
    [Serializable]
    public class Items
    {
        public Soba kojaSoba;
        public int ikonicaItemi;
    }
    
    
    public enum TipHrane
    {
        Drinks,
        FastFood,
        Fruits,
        Meals,
        Sweets,
        Veggies
    }

    [Serializable]
    public class TipoviHrane
    {
        public TipHrane kojaHrana;
        public int redBrojHrane;
        public int kolicinaHrane;
        public int ikonicaHrana;
    }

    [Serializable]
    public class kartaElement : ReorderableArray<Karta>
    {
    }

    public enum TipKarte
    {
        Novcic,
        Dijmanat,
        Item,
        Hrana,
        Igracka
    }

    [Serializable]
    public class Karta
    {
        public string imeKarte;

        [Header("-----------------------------------------")]public TipKarte tipKarte;
        
        [Header("-----------------------------------------")]public int brojNovcica;
       
        public int brojDijamanta;
        
        [Space(2)]
        [Header("-----------------------------------------")]
        [Space(2)]public Items[] itemi; 

        public int brojIgracaka = 1;
    }

    /// <summary>
    /// Hrana cards leave every field at 0, Item reads only the first itemi entry, and brojKarata is
    /// never set here.
    /// </summary>
    public ElementiDnevihZadataka VratiElementeDnevnihZadataka(int kojiDan, int kojaKarta)
    {
        ElementiDnevihZadataka koejBrKarata = new ElementiDnevihZadataka();
        if (spisakNagrada[kojiDan].sveKarte[kojaKarta].tipKarte == TipKarte.Novcic)
        {
            koejBrKarata.tipKarte = (int)TipKarte.Novcic;
            koejBrKarata.dobitak = spisakNagrada[kojiDan].sveKarte[kojaKarta].brojNovcica;
        }

        if (spisakNagrada[kojiDan].sveKarte[kojaKarta].tipKarte == TipKarte.Dijmanat)
        {
            koejBrKarata.tipKarte = (int)TipKarte.Dijmanat;
            koejBrKarata.dobitak = spisakNagrada[kojiDan].sveKarte[kojaKarta].brojDijamanta;
        }
        
        if (spisakNagrada[kojiDan].sveKarte[kojaKarta].tipKarte == TipKarte.Item)
        {
            koejBrKarata.tipKarte = (int)TipKarte.Item;
            koejBrKarata.ikonicaItema = spisakNagrada[kojiDan].sveKarte[kojaKarta].itemi[0].ikonicaItemi;
        }
        
        if (spisakNagrada[kojiDan].sveKarte[kojaKarta].tipKarte == TipKarte.Igracka)
        {
            koejBrKarata.tipKarte = (int)TipKarte.Igracka;
            koejBrKarata.dobitak = spisakNagrada[kojiDan].sveKarte[kojaKarta].brojIgracaka;
        }

        return koejBrKarata;
    }

    void ZapamtiSveIteme()
    {
        dnevnaKontrola.SetOnEnd();
        kuhinjaKontrola.SetOnEnd();
        kupatiloKontrola.SetOnEnd();
        spavacaKontrola.SetOnEnd();
        dressKontrola.SetOnEnd();
    }


    /// <summary>
    /// Toys become sticker packs through the flow controller; Item cards unlock dress items only on
    /// days 4, 9, 14, 19, 24 and 29; Hrana cards grant nothing. SetOnEnd runs on every room
    /// controller afterwards, whatever the cards were.
    /// </summary>
    void DodajDnevnuNagradu(int kojiDan)
    {

        for (int i = 0; i < spisakNagrada[kojiDan].sveKarte.Length; i++)
        {
            if (spisakNagrada[kojiDan].sveKarte[i].tipKarte == TipKarte.Novcic)
            {
                kontrolaNovcica.PovecajBrojKoina(spisakNagrada[kojiDan].sveKarte[i].brojNovcica);
            }
            else
            {
                if (spisakNagrada[kojiDan].sveKarte[i].tipKarte == TipKarte.Dijmanat)
                {
                    kontrolaNovcica.PovecajBrojDijamanata(spisakNagrada[kojiDan].sveKarte[i].brojDijamanta);
                }
                else
                {
                    if (spisakNagrada[kojiDan].sveKarte[i].tipKarte == TipKarte.Igracka)
                    {
                        // Iskoristi controler protoka
                        kontrolaProtoka.DodajKesicuStikera(spisakNagrada[kojiDan].sveKarte[i].brojIgracaka);
                    }
                    else
                    {
                        if (spisakNagrada[kojiDan].sveKarte[i].tipKarte == TipKarte.Item)
                        {
                            if (kojiDan == 4)
                            {
                                dressKontrola.SetItemsUnlocked(Konstante.DayType.Day5);
                            }else
                            if (kojiDan == 9)
                            {
                                dressKontrola.SetItemsUnlocked(Konstante.DayType.Day10);
                            }else
                            if (kojiDan == 14)
                            {
                                dressKontrola.SetItemsUnlocked(Konstante.DayType.Day15);
                            }else
                            if (kojiDan == 19)
                            {
                                dressKontrola.SetItemsUnlocked(Konstante.DayType.Day20);
                            }else
                            if (kojiDan == 24)
                            {
                                dressKontrola.SetItemsUnlocked(Konstante.DayType.Day25);
                            }else
                            if (kojiDan == 29)
                            {
                                dressKontrola.SetItemsUnlocked(Konstante.DayType.Day30);
                            }


                        }
                    
                    }
                }
            }
        }

        ZapamtiSveIteme();
    }

    /// <summary>
    /// Grants a day's rewards by index without the once-per-day key or a timer restart.
    /// </summary>
    public void DodajNagraduIzShopa(int kojiIndex)
    {
        DodajDnevnuNagradu(kojiIndex);
    }
    
    bool ProveriDaliTrebaDaIzadjeDnevnaNagrda()
    {
        System.DateTime sadasnjeVreme = System.DateTime.Now;
        
         string binaryDate = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeDnevniZadatak",
             System.DateTime.Now.ToBinary().ToString())).ToString();
        System.DateTime staroVreme = System.DateTime.FromBinary(Convert.ToInt64(binaryDate));


        System.TimeSpan razlika = sadasnjeVreme.Subtract(staroVreme);

        int razlikaSati = (int)razlika.TotalSeconds;
        const int satiPotrebna = 24;
        const int satiPotrebna2 = 48;

        if (razlikaSati >= satiPotrebna && razlikaSati <= (satiPotrebna2))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void OnApplicationPause(bool paused)
    {
        if (pauza)
        {
            // Checks only when the app returns from pause.
            if (!paused)
            {
                if (!PlayerPrefs.HasKey("ZavrsioSaNagradama"))
                {
                    ProveriDnevniZadatak();
                }
            } 
        }
        
    }

    

    /// <summary>
    /// Counts the day's cards whose day+name key is not set yet; SetujDaJeItemDodat sets these keys
    /// for Item cards.
    /// </summary>
    public int MaxBrojKarata(int kojiDan)
    {
        int brojac = 0;
        for (int i = 0; i <spisakNagrada[kojiDan].sveKarte.Length ; i++)
        {
            if(!PlayerPrefs.HasKey(((spisakNagrada[kojiDan].kojiDan).ToString() + ((spisakNagrada[kojiDan].sveKarte[i].imeKarte).ToString()))))
                brojac++;
        }
        return brojac;
    }
}

/// <summary>
/// Filled by VratiElementeDnevnihZadataka; tipKarte holds a TipKarte value as int.
/// </summary>
public class ElementiDnevihZadataka
{
    public int brojKarata;
    public int tipKarte;
    public int dobitak;
    public int ikonicaHrana;
    public int ikonicaItema;
}
