/*
 * Keeps the player's coin and diamond balances in the static Konstante fields and mirrors them on
 * sets of world-space and UI text labels. Awake loads the balances from PlayerPrefs. Every change
 * method writes the new value back to PlayerPrefs, and OnDisable writes both again. Each currency
 * also has a displayed count, separate from the real balance. Start and a resume from pause set
 * that count to the balance at once; otherwise Update moves it toward the balance a step at a
 * time, so the labels count up or down instead of jumping.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsKontroler : MonoBehaviour
{
    /// <summary>
    /// Displayed coin count. It equals Konstante.brojKoina after Start and after a resume, and lags
    /// behind it while Update is stepping.
    /// </summary>
    int trenutnoPrikazanBrojKoina;
    int trenutnoPrikazanBrojDijamanta;
    /// <summary>
    /// Every label in these arrays shows the same displayed number for its currency.
    /// </summary>
    public TextMesh[] coinsTexts;
    public TextMesh[] diamantsTexts;

    public Text[] coinsUITexts;
    public Text[] diamantsUITexts;

    /// <summary>
    /// Set to true only at the end of Start, so OnApplicationPause ignores any resume that arrives
    /// before the labels were first filled.
    /// </summary>
    bool pauza;

    /// <summary>
    /// The Time.time of the last display step for each currency. Update steps only when more than
    /// 0.01 s have passed since then, so each currency gets at most one step per frame.
    /// </summary>
    float korakKoini, korakDijamanti;

	void Awake ()
    {
        // When no key is saved, the balances start at 10000 coins and 100 diamonds. Awake runs
        // before Start, so Start already sees these loaded values.
        Konstante.brojKoina = PlayerPrefs.GetInt("brojKoina", 10000);
        Konstante.brojDijamanata = PlayerPrefs.GetInt("brojDijamanata", 100);

       
        Debug.Log("******* Konstante.brojKoina : " + Konstante.brojKoina + " a Konstante.brojDijamanata : " + Konstante.brojDijamanata);

    }

    // Use this for initialization
    void Start () {
        // The display starts equal to the balance, so no counting animation plays on load.
        trenutnoPrikazanBrojKoina = Konstante.brojKoina;
        trenutnoPrikazanBrojDijamanta = Konstante.brojDijamanata;

        for (int i = 0; i < coinsTexts.Length; i++) {
            if (coinsTexts[i] != null) {
                coinsTexts[i].text = trenutnoPrikazanBrojKoina.ToString();
            } else {
                Debug.Log("Nije prevucen neki tekst koini");
            }
        }

        for (int i2 = 0; i2 < diamantsTexts.Length; i2++) {
            if (diamantsTexts[i2] != null) {
                diamantsTexts[i2].text = trenutnoPrikazanBrojDijamanta.ToString();
            } else {
                Debug.Log("Nije prevucen neki tekst dijamnti");
            }
        }

        for (int i = 0; i < coinsUITexts.Length; i++) {
            if (coinsUITexts[i] != null) {
                coinsUITexts[i].text = trenutnoPrikazanBrojKoina.ToString();
            }
            else {
                Debug.Log("Nije prevucen neki tekst koini");
            }
        }

        for (int i2 = 0; i2 < diamantsUITexts.Length; i2++) {
            if (diamantsUITexts[i2] != null) {
                diamantsUITexts[i2].text = trenutnoPrikazanBrojDijamanta.ToString();
            }
            else {
                Debug.Log("Nije prevucen neki tekst dijamnti");
            }
        }

        pauza = true;

    }
    /// <summary>
    /// Stores both balances when the component is disabled; unlike the add methods, this does not
    /// call Save.
    /// </summary>
    void OnDisable()
    {
        PlayerPrefs.SetInt("brojKoina", Konstante.brojKoina);
        PlayerPrefs.SetInt("brojDijamanata", Konstante.brojDijamanata);
        
    }
    /// <summary>
    /// A negative noCoins lowers the balance. Only the upper limit is enforced: for example,
    /// 99999000 + 5000 = 100004000 is capped to 99999999.
    /// </summary>
    public void PovecajBrojKoina(int noCoins)
    {
        Konstante.brojKoina = Konstante.brojKoina + noCoins;
        
        if (Konstante.brojKoina > 99999999) {
            Konstante.brojKoina = 99999999;
        }
        
        PlayerPrefs.SetInt("brojKoina", Konstante.brojKoina);
        // Flushes PlayerPrefs to disk right away. The subtract and buy methods only set the value.
        PlayerPrefs.Save();
    }

    public void PovecajBrojDijamanata(int noDiamants)
    {
        Konstante.brojDijamanata += noDiamants;

        if (Konstante.brojDijamanata > 99999999) {
            Konstante.brojDijamanata = 99999999;
        }

        PlayerPrefs.SetInt("brojDijamanata", Konstante.brojDijamanata);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Subtracts with no lower limit and no check that the player has enough; callers that need a
    /// check use ProveriDaLiImaDovoljnoKoinaIKupi instead.
    /// </summary>
    public void SmanjiBrojKoina (int broj) {
        Konstante.brojKoina -= broj;
        
        PlayerPrefs.SetInt("brojKoina", Konstante.brojKoina);
    }

    public void SmanjiBrojDijamanata (int broj) {
        Konstante.brojDijamanata -= broj;
        
        PlayerPrefs.SetInt("brojDijamanata", Konstante.brojDijamanata);
    }

    /// <summary>
    /// Deducts only when the balance covers the price. With a balance of 300, a price of 300 leaves
    /// 0 and returns true, while a price of 301 changes nothing and returns false.
    /// </summary>
    public bool ProveriDaLiImaDovoljnoKoinaIKupi(int broj) {
        if (broj <= Konstante.brojKoina) {
            Konstante.brojKoina -= broj;
           
            PlayerPrefs.SetInt("brojKoina", Konstante.brojKoina);
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// Same check-and-deduct rule as the coin version, applied to diamonds.
    /// </summary>
    public bool ProveriDaLiImaDovoljnoDijamanataIKupi(int broj) {
        if (broj <= Konstante.brojDijamanata) {
            Konstante.brojDijamanata -= broj;
            PlayerPrefs.SetInt("brojDijamanata", Konstante.brojDijamanata);
            return true;
        }
        return false;
    }

    // Update is called once per frame
    void Update ()
    {
        // Counting up: the step size depends on the remaining gap. A gap over 500 steps 400, over
        // 100 steps 10, over 10 steps 5, otherwise 1. Each step is no larger than the gap, so the
        // display never overshoots. For example, balance 1000 and display 0: 0 → 400 → 800 (gap
        // 200) → 810 … 900 (gap 100) → 905 … 990 (gap 10) → 991 … 1000.
        if (trenutnoPrikazanBrojKoina < Konstante.brojKoina && Time.time - korakKoini > 0.01f) {
            korakKoini = Time.time;

            if (Konstante.brojKoina - trenutnoPrikazanBrojKoina > 500) {
                trenutnoPrikazanBrojKoina += 400;
            }
            else if (Konstante.brojKoina - trenutnoPrikazanBrojKoina > 100) {
                trenutnoPrikazanBrojKoina += 10;
            }
            else if (Konstante.brojKoina - trenutnoPrikazanBrojKoina > 10) {
                trenutnoPrikazanBrojKoina += 5;
            }
            else {
                trenutnoPrikazanBrojKoina += 1;
            }

            for (int i = 0; i < coinsTexts.Length; i++)
                coinsTexts[i].text = trenutnoPrikazanBrojKoina.ToString();
            for (int i = 0; i < coinsUITexts.Length; i++)
                coinsUITexts[i].text = trenutnoPrikazanBrojKoina.ToString();

        }
        else if (trenutnoPrikazanBrojKoina > Konstante.brojKoina && Time.time - korakKoini > 0.01f) {
            korakKoini = Time.time;

            // Counting down uses 50 for gaps over 500, not 400, so large drops animate more slowly
            // than large gains. A drop of 1000 takes ten steps of 50 before the smaller steps
            // begin.
            if (trenutnoPrikazanBrojKoina - Konstante.brojKoina > 500) {
                trenutnoPrikazanBrojKoina -= 50;
            }
            else if (trenutnoPrikazanBrojKoina - Konstante.brojKoina > 100) {
                trenutnoPrikazanBrojKoina -= 10;
            }
            else if (trenutnoPrikazanBrojKoina - Konstante.brojKoina > 10) {
                trenutnoPrikazanBrojKoina -= 5;
            }
            else {
                trenutnoPrikazanBrojKoina -= 1;
            } 

            for (int i = 0; i < coinsTexts.Length; i++)
                coinsTexts[i].text = trenutnoPrikazanBrojKoina.ToString();

            for (int i = 0; i < coinsUITexts.Length; i++)
                coinsUITexts[i].text = trenutnoPrikazanBrojKoina.ToString();
        }

        // Diamonds use the same thresholds and step sizes as coins, with their own timer, so both
        // currencies can animate in the same frame.
        if(trenutnoPrikazanBrojDijamanta < Konstante.brojDijamanata && Time.time - korakDijamanti > 0.01f)
        {
            korakDijamanti = Time.time;

            if (Konstante.brojDijamanata - trenutnoPrikazanBrojDijamanta > 500) {
                trenutnoPrikazanBrojDijamanta += 400;
            }
            else if (Konstante.brojDijamanata - trenutnoPrikazanBrojDijamanta > 100) {
                trenutnoPrikazanBrojDijamanta += 10;
            }
            else if (Konstante.brojDijamanata - trenutnoPrikazanBrojDijamanta > 10) {
                trenutnoPrikazanBrojDijamanta += 5;
            }
            else {
                trenutnoPrikazanBrojDijamanta += 1;
            }

            for (int i = 0; i < diamantsTexts.Length; i++)
                diamantsTexts[i].text = trenutnoPrikazanBrojDijamanta.ToString();

            for (int i = 0; i < diamantsUITexts.Length; i++)
                diamantsUITexts[i].text = trenutnoPrikazanBrojDijamanta.ToString();
        }
        else if (trenutnoPrikazanBrojDijamanta > Konstante.brojDijamanata && Time.time - korakDijamanti > 0.01f)
        {
            korakDijamanti = Time.time;

            if (trenutnoPrikazanBrojDijamanta - Konstante.brojDijamanata > 500) {
                trenutnoPrikazanBrojDijamanta -= 50;
            }
            else if (trenutnoPrikazanBrojDijamanta - Konstante.brojDijamanata > 100) {
                trenutnoPrikazanBrojDijamanta -= 10;
            }
            else if (trenutnoPrikazanBrojDijamanta - Konstante.brojDijamanata > 10) {
                trenutnoPrikazanBrojDijamanta -= 5;
            }
            else {
                trenutnoPrikazanBrojDijamanta -= 1;
            } 

            for (int i = 0; i < diamantsTexts.Length; i++)
                diamantsTexts[i].text = trenutnoPrikazanBrojDijamanta.ToString();
            for (int i = 0; i < diamantsUITexts.Length; i++)
                diamantsUITexts[i].text = trenutnoPrikazanBrojDijamanta.ToString();
        }
    }

    /// <summary>
    /// Unity calls this with paused = false when the application resumes.
    /// </summary>
    void OnApplicationPause ( bool paused ) {

        if (pauza && !paused) {

            // If the key is absent, this reads the same start balances as Awake.
            Konstante.brojKoina = PlayerPrefs.GetInt("brojKoina", 10000);
            // Setting the display equal to the reloaded balance cancels any counting still in
            // progress, so the labels jump straight to the balance.
            trenutnoPrikazanBrojKoina = Konstante.brojKoina;

            Konstante.brojDijamanata = PlayerPrefs.GetInt("brojDijamanata", 100);
            trenutnoPrikazanBrojDijamanta = Konstante.brojDijamanata;

            for (int i = 0; i < coinsTexts.Length; i++) {
                if (coinsTexts[i] != null) {
                    coinsTexts[i].text = trenutnoPrikazanBrojKoina.ToString();
                }
                else {
                    Debug.Log("Nije prevucen neki tekst koini");
                }
            }

            for (int i2 = 0; i2 < diamantsTexts.Length; i2++) {
                if (diamantsTexts[i2] != null) {
                    diamantsTexts[i2].text = trenutnoPrikazanBrojDijamanta.ToString();
                }
                else {
                    Debug.Log("Nije prevucen neki tekst dijamanti");
                }
            }

            for (int i = 0; i < coinsUITexts.Length; i++) {
                if (coinsUITexts[i] != null) {
                    coinsUITexts[i].text = trenutnoPrikazanBrojKoina.ToString();
                }
                else {
                    Debug.Log("Nije prevucen neki tekst koini");
                }
            }

            for (int i2 = 0; i2 < diamantsUITexts.Length; i2++) {
                if (diamantsUITexts[i2] != null) {
                    diamantsUITexts[i2].text = trenutnoPrikazanBrojDijamanta.ToString();
                }
                else {
                    Debug.Log("Nije prevucen neki tekst dijamnti");
                }
            }
        }
    }
}
