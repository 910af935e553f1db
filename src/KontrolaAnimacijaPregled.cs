/*
 * Drives one Animator through its integer parameter BrojAnimacije and two float head-position
 * parameters, and optionally schedules sounds on KontrolaZvuka with per-action delays. Each public
 * action sets a fixed animation number, while PustiIdle sets 0 and starts a self-restarting idle
 * loop. Three coroutines (idle loop, gel sequence, delayed return to idle) are started and stopped
 * by their method names as strings, so renaming those methods silently breaks the stop calls.
 * ObjekatZaSlusanje is hidden on Start.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class KontrolaAnimacijaPregled : MonoBehaviour
{
	public Animator animatorPregled;
    public GameObject ObjekatZaSlusanje;
    public GameObject parentRukeZaTut;
    public GameObject ShareEkran;
    public KontrolaPregled kontrolaPregled;
    public KontrolaZvuka kojiZvuk;
    /// <summary>
    /// Counts finished idle-loop passes; it is never reset, so the 1-then-0-0 pattern carries on
    /// across later PustiIdle calls.
    /// </summary>
    private int brojacZaOdabirRandomExtendedAnimacije = 0;
    void Start()
    {
        ObjekatZaSlusanje.SetActive(false);
    }

	void Update ()
    {
	    	
	}
    public void PustiIdle()
    {
        Debug.Log("!!!!!pusta IDLE animaciju!!!!!");
        animatorPregled.SetInteger("BrojAnimacije", 0);
        PustiRandomExtendedAnimaciju();
    }

    public void UgasiSlusanje(string nesto)
    {
    }

    public void VratiUIdlePoPotrebi(float posleKolikoVremena)
    {
        // Stopping first means only the latest request counts: calling with 2 and then with 5
        // returns to idle 5 s after the second call.
        StopCoroutine("VratiUIdle");
        StartCoroutine("VratiUIdle", posleKolikoVremena);
    }
    IEnumerator VratiUIdle(float posleKolikoVremena)
    {
        yield return new WaitForSeconds(posleKolikoVremena);
        this.PustiIdle();
    }
    public void PustiAnimPracenjePrsta()
    {
        this.UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");
        StopCoroutine("StavljanjeGela");
        StopCoroutine("VratiUIdle");
        // Value 200 is the finger-following state; no coroutine is left running to replace it, so
        // it holds until another animation is played.
        animatorPregled.SetInteger("BrojAnimacije", 200);
    }

    public void PratiPrstVod(float arg)
    {
        animatorPregled.SetFloat("PozicijaGlaveVodoravno", arg);
    }

    public void PratiPrstUsp(float arg)
    {
        animatorPregled.SetFloat("PozicijaGlaveUspravno", arg);
    }


    public void StaviGelKraj()
    {
        this.PustiAnimaciju(9);
    }

    public void StaviGelSredina()
    {
        this.PustiAnimaciju(8);
    }


    public void StaviGelPocetak()
    {
        Debug.Log("!!!!!pusta animaciju stavljanje gela!!!!!");
        this.PustiAnimaciju(7);

        // Must start after PustiAnimaciju(7), which stops StavljanjeGela; after 0.5 s it moves on
        // to value 8.
        StartCoroutine("StavljanjeGela");
        if(kojiZvuk != null)
            this.kojiZvuk.PustiZvukSaKasnjenjemFunkcija(11, 0.6f);
    }




    public void MeriPritisak()
    {
        Debug.Log("!!!!!pusta animaciju merenje pritiska!!!!!");
        this.PustiAnimaciju(6);
        if (kojiZvuk != null)
        {
            this.kojiZvuk.PustiZvukSaKasnjenjemFunkcija(6, 0.9f);
            this.kojiZvuk.PustiZvukSaKasnjenjemFunkcija(10, 2.2f);
        }
    }




    public void GledaUMonitor()
    {
        this.PustiAnimaciju(5);
        if (kojiZvuk != null)
            this.kojiZvuk.PustiZvukSaKasnjenjemFunkcija(5, 0.3f);
    }




    public void MeriTemperaturu()
    {
        Debug.Log("!!!!!pusta animaciju merenje temperature!!!!!");
        this.PustiAnimaciju(4);
        if (kojiZvuk != null)
        {
            this.kojiZvuk.PustiZvukSaKasnjenjemFunkcija(4, 0.5f);
            this.kojiZvuk.PustiZvukSaKasnjenjemFunkcija(9, 0.1f);
        }
    }

    public void PijeVitamine()
    {
        this.PustiAnimaciju(3);
        if(kojiZvuk != null)
        {
            this.kojiZvuk.PustiZvukSaKasnjenjemFunkcija(3, 0.5f);
            this.kojiZvuk.PustiZvukSaKasnjenjemFunkcija(9, 0.1f);
        }
    }

    public void PustiRandomExtendedAnimaciju()
    {
        StopCoroutine("PustiExtendedAnim");
        StartCoroutine("PustiExtendedAnim");
    }

    IEnumerator StavljanjeGela()
    {
        yield return new WaitForSeconds(0.5f);
        this.StaviGelSredina();
    }


	/// <summary>
	/// Every named action goes through here; stopping all three coroutines keeps a pending idle
	/// return, gel step or idle loop from overwriting index afterwards.
	/// </summary>
	public void PustiAnimaciju(int index)
	{

        this.UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");
        StopCoroutine("StavljanjeGela");
        StopCoroutine("VratiUIdle");

        animatorPregled.SetInteger("BrojAnimacije", index);
	}

    public IEnumerator PustiExtendedAnim()
    {
        yield return new WaitForSeconds(3.1f);
        // Worked: counter 0 sets 1, counters 1 and 2 set 0, counter 3 sets 1 again, one step every
        // 3.1 s.
        if(brojacZaOdabirRandomExtendedAnimacije % 3 == 0)
        {
            animatorPregled.SetInteger("BrojAnimacije", 1);
        }
        else
        {
            animatorPregled.SetInteger("BrojAnimacije", 0);
        }
        brojacZaOdabirRandomExtendedAnimacije++;
        // Restarting through PustiRandomExtendedAnimaciju keeps the loop going until
        // PustiAnimaciju or PustiAnimPracenjePrsta stops it.
        this.PustiRandomExtendedAnimaciju();
    }

    /// <summary>
    /// Waits time seconds, then plays sound zvuk only if kojiZvuk is assigned.
    /// </summary>
    IEnumerator PustiZvukSaKasnjenjem(int zvuk, float time)
    {
        yield return new WaitForSeconds(time);
        if (kojiZvuk != null)
        {
            kojiZvuk.PustiZvuk(zvuk);
        }
    }
    
}
