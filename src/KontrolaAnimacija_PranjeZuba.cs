/*
 * Drives a tooth-brushing character's Animator through the integer parameter IntSwitch and two
 * float mouth-offset parameters, toggles a listening object and a tutorial-hand parent, and plays
 * delayed sounds through KontrolaZvuka. Most reaction methods stop the PustiExtendedAnim coroutine
 * first, so a scheduled extra animation cannot replace the reaction. PustiIdle restarts that
 * coroutine, which every 3.1 seconds picks an extra animation from a counter and the brushing
 * state reported by KontrolaPranjaZuba, then schedules itself again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KontrolaAnimacija_PranjeZuba : MonoBehaviour
{

    public GameObject ObjekatZaSlusanje;
    public GameObject parentRukeZaTut;
    public GameObject ShareEkran;
    public KontrolaPranjaZuba kontrolaPranjaZuba;
    public Animator animatorPranjeZuba;
    public KontrolaZvuka kojiZvuk;



    #region animacija_slusanja
    void Start()
    {
        // The listening object starts hidden until UkljuciSlusanje shows it.
        ObjekatZaSlusanje.SetActive(false);
    }

    void Update()
    {
    }

    public void PokrenutAnimSlusanje()
    {
        StopCoroutine("PustiExtendedAnim");
        // Hides the tutorial hand and cancels any pending extra animation, without changing
        // IntSwitch.
        parentRukeZaTut.SetActive(false);
    }

    /// <summary>
    /// The string argument is not used by this method or by UgasiSlusanje.
    /// </summary>
    public void UkljuciSlusanje(string nesto)
    {
        ObjekatZaSlusanje.SetActive(true);
    }

    public void UgasiSlusanje(string nesto)
    {
        ObjekatZaSlusanje.SetActive(false);
    }
    #endregion


    #region OBRISI_OVO
    public void PustiIdle()
    {
        parentRukeZaTut.SetActive(true);
        UgasiSlusanje("fff");
        // Returns IntSwitch to 0 and then restarts the 3.1 second extra-animation cycle.
        animatorPranjeZuba.SetInteger("IntSwitch", 0);
        PustiRandomExtendedAnimaciju();
    }

    public void PustiAnimPricanje()
    {
        StopCoroutine("PustiExtendedAnim");
        animatorPranjeZuba.SetInteger("IntSwitch", 8);
    }
    public void PustiAnimSlusanje()
    {
        StopCoroutine("PustiExtendedAnim");
        animatorPranjeZuba.SetInteger("IntSwitch", 7);
    }
    public void PoceoPranjeZuba()
    {
        UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");
        animatorPranjeZuba.SetInteger("IntSwitch", 10);

    }
    public void OpraoZube()
    {
        ObjekatZaSlusanje.SetActive(false);
        StopCoroutine("PustiExtendedAnim");
        animatorPranjeZuba.SetInteger("IntSwitch", 9);

    }

    /// <summary>
    /// Counts finished PustiExtendedAnim cycles; counts divisible by three (0, 3, 6 and so on)
    /// select the special animation.
    /// </summary>
    int brojacZaOdabirRandomExtendedAnimacije;
    public void BrknuoUDesnoOko()
    {
        UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");
        animatorPranjeZuba.SetInteger("IntSwitch", 2);
        // The sound plays through a separate coroutine after a near-zero delay, so stopping
        // PustiExtendedAnim does not cancel it.
        StartCoroutine( PustiZvukSaKasnjenjem(4, 0.001f));
    }
    public void BrknuoULevoOko()
    {
        ObjekatZaSlusanje.SetActive(false);
        StopCoroutine("PustiExtendedAnim");
        animatorPranjeZuba.SetInteger("IntSwitch", 1);
        StartCoroutine(PustiZvukSaKasnjenjem(4, 0.001f));
    }
    public void UdaracUGlavu()
    {
        UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");
        animatorPranjeZuba.SetInteger("IntSwitch", 5);
        StartCoroutine(PustiZvukSaKasnjenjem(58, 0.001f));
    }
    public void SamoUdaracUGlavu()
    {
    }

    public void PipanjeUsta()
    {
        ObjekatZaSlusanje.SetActive(false);
        StopCoroutine("PustiExtendedAnim");
        animatorPranjeZuba.SetInteger("IntSwitch", 3);
        StartCoroutine(PustiZvukSaKasnjenjem(94, 0.001f));
    }
    public void PokazeDaSuMuPrljaviZubi()
    {
        UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");
        animatorPranjeZuba.SetInteger("IntSwitch", 6);
        // Unlike the other reactions, this one waits 0.6 seconds before its sound.
        StartCoroutine(PustiZvukSaKasnjenjem(2, 0.6f));
    }

    /// <summary>
    /// Sets only a float parameter and leaves IntSwitch as it is.
    /// </summary>
    public void PodesiPomeranjeUstaVodoravno(float pomeraj)
    {
        UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");        
        animatorPranjeZuba.SetFloat("PomeranjeUstaVodoravno", pomeraj);
    }
    public void PodesiPomeranjeUstaUspravno(float pomeraj)
    {
        UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");        
        animatorPranjeZuba.SetFloat("PomeranjeUstaUspravno", pomeraj);
    }

    public void Namigne()
    {
        UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");
        animatorPranjeZuba.SetInteger("IntSwitch", 4);
        StartCoroutine(PustiZvukSaKasnjenjem(5, 0.001f));
    }

    #endregion



    /// <summary>
    /// Stopping before starting resets the 3.1 second wait and leaves a single cycle pending.
    /// </summary>
    public void PustiRandomExtendedAnimaciju()
    {
        StopCoroutine("PustiExtendedAnim");
        StartCoroutine("PustiExtendedAnim");
    }

    /// <summary>
    /// Like PustiIdle, but leaves the tutorial hand alone and does not start the extra-animation
    /// cycle.
    /// </summary>
    public void PustiIdleSvakiSledeciPut()
    {

        UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");
        animatorPranjeZuba.SetInteger("IntSwitch", 0);
    }


    /// <summary>
    /// Example: while brushing is unfinished, counter 0 shows dirty teeth and counters 1 and 2 do
    /// nothing; once finished, counter 0 winks and counters 1 and 2 show clean teeth with sound.
    /// </summary>
    public IEnumerator PustiExtendedAnim()
    {
        yield return new WaitForSeconds(3.1f);

        if(!kontrolaPranjaZuba.DaLiJeZavrsioPranjeZuba())
        {
            if (brojacZaOdabirRandomExtendedAnimacije % 3 == 0)
            {
                PokazeDaSuMuPrljaviZubi();
            }
        }
        else
        {
            if (brojacZaOdabirRandomExtendedAnimacije % 3 == 0)
            {
                Namigne();
            }
            else
            {
                kontrolaPranjaZuba.PrikaziDaSuCistiZubiIPustiZvuk();
            }
        }        
        
        brojacZaOdabirRandomExtendedAnimacije++;
        // Scheduling again here keeps the cycle running until a reaction method stops it.
        PustiRandomExtendedAnimaciju();
    }


    IEnumerator PustiZvukSaKasnjenjem(int zvuk, float time)
    {
        yield return new WaitForSeconds(time);
        kojiZvuk.PustiZvuk(zvuk);


    }
}
