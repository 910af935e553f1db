/*
 * Drives the avatar's Animator through one integer parameter, choosing entries from niz_animacija
 * by index and pairing them with sounds played through KontrolaZvuka. Public actions stop the
 * pending return-to-idle wait, then go through PustiAnimacijuBre, PustiAnimaciju and
 * PustiPravuAnimaciju. PustiPravuAnimaciju writes the entry's number into the parameter and, for
 * entries flagged to return to idle, starts Cekaj for the clip's scaled length. When Cekaj ends it
 * calls PustiIdle with the idle mode stored in kojiIdle, so idle clips keep chaining into one
 * another. Counter fields make the hungry, tired and pee idle modes step through fixed sequences
 * of entries.
 */
using UnityEngine;
using System.Collections;

public class KontrolaAnimacijaTut : MonoBehaviour {

    [System.Serializable]
    public class Animacija
    {
        public string ime_animacije;
        public int brojka_animacije;
        public bool ima_zvuk;
        public int broj_zvuka;        
        public float kashnjenje_zvuka;
        public AnimationClip klipAnimacije;
        public float brzinaAnimacije;
        /// <summary>
        /// When true, asking for the entry that is already current first drops the parameter to 0
        /// for a moment, so the Animator sees a change and restarts the clip.
        /// </summary>
        public bool istaAnimacijaVisePuta = true;
        public bool blokirajKlik = true;
        /// <summary>
        /// When true, PustiPravuAnimaciju schedules Cekaj, so the avatar falls back to the current
        /// idle mode once the clip ends.
        /// </summary>
        public bool vraca_se_u_idle = true;
    }

    public Animacija[] niz_animacija;
    
    public Animator avatarAnimator;
    private int brojIdleStandardan = 0;
    private int brojIdlePiski = 0;
    private int brojIdleGladan = 0;
    private int brojIdleUmoran = 0;
    /// <summary>
    /// Index of the last requested entry; PustiAnimaciju compares against it to detect a repeat.
    /// </summary>
    private int trenutnaAnimacija = 0;
    private int brojIdlePrljaviZubi = 0;
    /// <summary>
    /// Delay read by PustiZvukSaKashnjenjem, which resets it to 0 after waiting.
    /// </summary>
    private float kashnjenje = 0;

    public GameObject trideSve;

    public GameObject[] dodaciZaAnimacije;
    private Coroutine cor1;
    /// <summary>
    /// Name of the integer Animator parameter that selects the clip.
    /// </summary>
    private string imePromenljiveAnimatora = "BrojAnimacije";

    /// <summary>
    /// Idle mode that Cekaj passes back to PustiIdle; the idle branches set it, so after any action
    /// the avatar resumes the last idle family chosen.
    /// </summary>
    private string kojiIdle = "razno";
    void Start()
    {
        Debug.Log("***** Kontrola Animacije Start ******* ");
    }
    
    /// <summary>
    /// Stops Cekaj now and again 0.05 s later; the second stop catches a Cekaj started by a
    /// PustiAnimaciju coroutine that was still in its short wait.
    /// </summary>
    public void ZaustaviCekanja()
    {
        StopCoroutine("Cekaj");
        StartCoroutine("ZaustaviOpet");
    }

    IEnumerator ZaustaviOpet()
    {
        yield return new WaitForSeconds(0.05f);
        StopCoroutine("Cekaj");
    }
    public void PustiAnimacijuBre(int anim)
    {
        // The object is activated first because Unity cannot start a coroutine on an inactive
        // GameObject.
        gameObject.SetActive(true); //ponekad je bila ugasena, nzm zasto
        StartCoroutine("PustiAnimaciju",anim);
    }
    IEnumerator PustiAnimaciju(int anim)
    {
        // On a repeat of the current entry, writing 0 and waiting briefly makes the new value a
        // real change for the Animator. An entry not flagged for repeats just gets the same value
        // written again.
        if(anim == trenutnaAnimacija && niz_animacija[trenutnaAnimacija].istaAnimacijaVisePuta)
        {
            avatarAnimator.SetInteger(imePromenljiveAnimatora, 0);
            yield return new WaitForSeconds(0.001f);
        }
        trenutnaAnimacija = anim;
        PustiPravuAnimaciju(anim);
    }
    private void PustiPravuAnimaciju(int anim)
    {
        avatarAnimator.SetInteger(imePromenljiveAnimatora, niz_animacija[anim].brojka_animacije);
        if (niz_animacija[anim].vraca_se_u_idle)
        {
            // Restarting the wait means only the latest animation's timer can call PustiIdle.
            StopCoroutine("Cekaj");
            // Playback time is clip length divided by speed, e.g. a 2 s clip at speed 0.5 waits 4
            // s; a speed of 0 gives an infinite wait, so idle never resumes.
            float duzinaAnimacije = niz_animacija[anim].klipAnimacije.length / niz_animacija[anim].brzinaAnimacije;
            StartCoroutine("Cekaj", duzinaAnimacije);
        }
        // Cancels a PustiZvukSaKashnjenjem coroutine started under that name, so a delayed sound
        // from an earlier step does not play over the new clip.
        StopCoroutine("PustiZvukSaKashnjenjem");
    }

    IEnumerator Cekaj(float duzina)
    {
        yield return new WaitForSeconds(duzina);
        // Resumes whichever idle family was set last, e.g. after another action while hungry, the
        // hungry sequence continues.
        PustiIdle(kojiIdle);
    }

    IEnumerator PustiZvukSaKashnjenjem(int zvuk)
    {
        yield return new WaitForSeconds(kashnjenje);
        kashnjenje = 0.0f;
        // The sound plays only while trideSve is active in the hierarchy.
        if (trideSve.activeInHierarchy)
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvuk(zvuk);
        }
    }

    public void PustiIdle(string odakle)
    {
        // Hides every add-on prop used by special animations, skipping empty slots.
        for(int i = 0; i < dodaciZaAnimacije.Length; i++)
        {
            if (dodaciZaAnimacije[i] != null)
            {
                dodaciZaAnimacije[i].SetActive(false);
            }
        }
        // Only resets the hungry counter; this value matches no later branch, so the call ends in
        // the standard idle branch.
        if (odakle == "PrekinuoTus")
        {
            brojIdleGladan = 0;
        }
        if(odakle == "PiskiMuSe")
        {
                Debug.Log("Broj IDle Piski " + brojIdlePiski);
                kojiIdle = "PiskiMuSe";
                // Alternates entries 8 and 9. At counter 0 it plays 8 with sound 90 (about a third
                // of the time) or 91 and moves to 1; at counter 1 it plays 9 and goes back to 0.
                if (brojIdlePiski == 1)
                {
                    StopCoroutine("Cekaj");
                    PustiAnimacijuBre(9);
                    brojIdlePiski = 0;
                }
                else
                {
                    StopCoroutine("Cekaj");
                    PustiAnimacijuBre(8);
                    int rand = Random.Range(0, 100);
                    if (rand < 33)
                    {
                        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(90, 0.1f);
                    }
                    else
                    {
                        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(91, 0.1f);
                    }
                    brojIdlePiski++;
                }
        }
        else if(odakle == "GladanPanda")
        {
            kojiIdle = "GladanPanda";
            // Four-step cycle: counter 0 plays 4, 1 plays 6, 2 plays 4 again, and 3 plays 5 and
            // resets, so repeated calls give 4, 6, 4, 5, 4, 6 and so on. Entries 6 and 5 add one
            // of sounds 65, 66 or 67 at 1.7 s, plus 37 at 0.2 s.
            if (brojIdleGladan == 1)
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(6);
                int rand = Random.Range(0, 100);
                if (rand < 33)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(65, 1.7f);
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(37, 0.2f);
                }
                else if (rand < 66)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(66, 1.7f);
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(37, 0.2f);
                }
                else {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(67, 1.7f);
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(37, 0.2f);
                }
                brojIdleGladan++;
            }
            else if(brojIdleGladan == 3)
            {
                brojIdleGladan = 0;
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(5);
                int rand = Random.Range(0, 100);
                if (rand < 33)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(65, 1.7f);
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(37, 0.2f);
                }
                else if (rand < 66)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(66, 1.7f);
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(37, 0.2f);
                }
                else {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(67, 1.7f);
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(37, 0.2f);
                }
            }
            else {
                // Reached with the counter at 0 or 2; plays sound 76 or 77 at even odds.
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(4);
                int rand = Random.Range(0, 100);
                if (rand < 50)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(76, 0.2f);
                }
                else {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(77, 0.2f);
                }
                brojIdleGladan++;
            }
            Debug.Log("zove idle gladan " + brojIdleGladan);
        }
        else if(odakle == "UmoranPanda")
        {

            Debug.Log("zove idle umoran " + brojIdleUmoran);

            kojiIdle = "UmoranPanda";
            // Alternates entries 13 and 14. At counter 1 it plays 14 with sound 71 (a quarter of
            // the time) or 72, then 38 after 2.5 s, and resets to 0.
            if (brojIdleUmoran == 1)
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(14);
                int rand = Random.Range(0, 100);
                if (rand < 25)
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(71, 0.1f);
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(38, 2.5f);
                }
                else
                {
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(72, 0.1f);
                    KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(38, 2.5f);
                }
                brojIdleUmoran = 0;
            }
            else {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(13);
                brojIdleUmoran++;
            }
        }
        else if (odakle == "SmorenPanda")
        {
            // kojiIdle is left unchanged, so after entry 20 Cekaj returns to the previous idle
            // mode.
            Debug.Log("zove idle smoren ");
            StopCoroutine("Cekaj");
            PustiAnimacijuBre(20);
        }
        else
        {
            // Any other value, including PrekinuoTus, selects standard idle entry 0 and makes it
            // the mode Cekaj returns to.
            kojiIdle = "razno";
            
            StopCoroutine("Cekaj");
            PustiAnimacijuBre(0);
            brojIdleStandardan++;
            Debug.Log("zove idle brojIdleSlusanje ");
        }
    }

    public void helloAnim()
    {
        Debug.Log("helloAnim");
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(1);
        brojIdleStandardan = 0;
    }

    public void PoceoGolicanje()
    {
        StopCoroutine("Cekaj");
        Debug.Log("PoceoGolicanje");
        PustiAnimacijuBre(2);
        // Animation sounds are cut first, so sound 79 does not overlap the previous clip's sounds.
        KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();
        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(79, 0.2f);
    }

    /// <summary>
    /// One half of a two-timer loop. This method plays 3 with one of sounds 80 to 83 at even odds,
    /// plus 45 after 1 s. MazenjeExtended1 then plays 2 again after 2.66 s and schedules this
    /// method 3 s later, so once running, the loop alternates 2 and 3 until ZavrshioGolicanje.
    /// </summary>
    private void PustiMazenjeEx1()
    {
        Debug.Log("Mazenje Extended");
        // Clears any other pending invoke of this method, so only one loop runs.
        CancelInvoke("PustiMazenjeEx1");
        PustiAnimacijuBre(3);
        // Stops sound 79, which was started along with entry 2, before the new sounds begin.
        KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(79);
        int rand = Random.Range(0, 100);
        if (rand < 25)
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(80, 0.2f);
        }
        else if (rand < 50)
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(81, 0.2f);
        }
        else if (rand < 75)
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(82, 0.2f);
        }
        else {
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(83, 0.2f);
        }
        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(45, 1.0f);
        StartCoroutine("MazenjeExtended1");
    }
    IEnumerator MazenjeExtended1()
    {
        yield return new WaitForSeconds(2.66f);
        PustiAnimacijuBre(2);
        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(79, 0.2f);
        Invoke("PustiMazenjeEx1", 3.0f);
    }

    public void ZavrshioGolicanje()
    {
        // Breaks the loop by cancelling both the pending invoke and the coroutine; the current
        // animation is not changed, only all sounds are stopped.
        CancelInvoke("PustiMazenjeEx1");
        StopCoroutine("MazenjeExtended1");
        brojIdleStandardan = 0;
        KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
    }

    public void JedeKrace()
    {
        Debug.Log("JedeKrace");
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(7);
        brojIdleStandardan = 0;
        KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();
        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(78, 0.2f);
    }
    public void Pisanje()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(11);
        brojIdleStandardan = 0;
        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(33, 0.1f);
        int rand = Random.Range(0, 100);
        if (rand < 50)
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(63, 0.3f);
        }
        else {
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(64, 0.3f);
        }
        
    }

    public void OlaksaoSe()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(12);
        brojIdleStandardan = 0;
        brojIdlePrljaviZubi = 3;
        int rand = Random.Range(0, 100);
        // Plays one of sounds 125 to 128 at even odds, each followed by 34 at 0.4 s.
        if (rand < 25)
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(125, 0.1f);
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(34, 0.4f);
        }
        else if (rand < 50)
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(126, 0.1f);
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(34, 0.4f);
        }
        else if (rand < 75)
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(127, 0.1f);
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(34, 0.4f);
        }
        else {
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(128, 0.1f);
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(34, 0.4f);
        }
    }

    public void StopirajKoritinuKodPrekidaSpavanja()
    {
        // Unity's overloaded null comparison also treats a destroyed object as null. The
        // sleep-delay coroutine is stopped both through its stored handle and by name, together
        // with the sound controller's coroutine and animation sounds.
        if (gameObject != null)
        {
            KontrolaZvuka.kontrolaZvuka.StopirajKorutinu();
            KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();
            if (cor1 != null)
            {
                StopCoroutine(cor1);
            }
            StopCoroutine("maziMedveda");
        }
    }

    public void PripremaSpavanja()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(15);
        KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();
        // Stopping an earlier maziMedveda first keeps repeated calls from entering SpavaLoop
        // twice; the handle is kept in cor1 for StopirajKoritinuKodPrekidaSpavanja.
        StopCoroutine("maziMedveda");
        cor1 = StartCoroutine("maziMedveda", 2.8666f);
    }

    /// <summary>
    /// After the preparation clip's delay, switches to the sleeping loop unless it was cancelled in
    /// the meantime.
    /// </summary>
    IEnumerator maziMedveda(float time)
    {
        yield return new WaitForSeconds(time);
        StopCoroutine("Cekaj");
        SpavaLoop();
    }

    public void SpavaLoop()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(17);
        KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();
        // Both looping sounds start together and keep playing until a stop call on KontrolaZvuka,
        // such as the one in NaspavaoSe.
        KontrolaZvuka.kontrolaZvuka.PustiLoop(108);
        KontrolaZvuka.kontrolaZvuka.PustiLoop(135);
    }

    public void NaspavaoSe()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(18);
        KontrolaZvuka.kontrolaZvuka.ZaustaviZvukeZaAnimacije();
        // Both stop calls run before the wake-up sounds 28 and 61 or 62 are queued.
        KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(28, 0.1f);
        int rand = Random.Range(0, 100);
        if (rand < 50)
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(61, 0.1f);
        }
        else {
            KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(62, 0.1f);
        }
    }
}
