using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The game's sounds, played by their index in zvuci; the static kontrolaZvuka is the one in the
/// scene. Nothing starts playing while the MuzikaOn pref is 0 (default 1 means on).
/// </summary>
public class KontrolaZvuka : MonoBehaviour
{
    public static KontrolaZvuka kontrolaZvuka;

    public AudioSource[] zvuci;

    // Delayed sounds still waiting, and the sounds they started (the animation sounds).
    private List<Coroutine> zvuciNaCekanju = new List<Coroutine>();
    private List<int> zvuciZaAnimacije = new List<int>();

    void Awake()
    {
        InicijalizujZvuke();
    }

    /// <summary>
    /// Called from Awake and by scripts whose Awake may run before this one's.
    /// </summary>
    public void InicijalizujZvuke()
    {
        kontrolaZvuka = this;
    }

    private bool ZvukUkljucen()
    {
        return PlayerPrefs.GetInt("MuzikaOn", 1) == 1;
    }

    public void PustiZvuk(int zvuk)
    {
        if (ZvukUkljucen() && zvuci[zvuk] != null)
        {
            zvuci[zvuk].Play();
        }
    }

    /// <summary>
    /// Button and dialog sounds: a one-shot, so quick taps do not cut each other off.
    /// </summary>
    public void PustiZvukInterface(int zvuk)
    {
        if (ZvukUkljucen() && zvuci[zvuk] != null)
        {
            zvuci[zvuk].PlayOneShot(zvuci[zvuk].clip);
        }
    }

    /// <summary>
    /// Loops the sound until ZaustaviJedanZvuk, FadeOutZvuk or ZaustaviSveZvuke; a loop already
    /// playing is not restarted.
    /// </summary>
    public void PustiLoop(int zvuk)
    {
        if (ZvukUkljucen() && zvuci[zvuk] != null)
        {
            zvuci[zvuk].loop = true;
            if (!zvuci[zvuk].isPlaying)
                zvuci[zvuk].Play();
        }
    }

    /// <summary>
    /// Animation sounds: played after kasnjenje seconds, unless stopped before by StopirajKorutinu,
    /// ZaustaviZvukeZaAnimacije or ZaustaviSveZvuke.
    /// </summary>
    public void PustiZvukSaKasnjenjemFunkcija(int zvuk, float kasnjenje)
    {
        zvuciNaCekanju.Add(StartCoroutine(PustiZvukSaKasnjenjem(zvuk, kasnjenje)));
    }

    IEnumerator PustiZvukSaKasnjenjem(int zvuk, float kasnjenje)
    {
        yield return new WaitForSeconds(kasnjenje);
        zvuciZaAnimacije.Add(zvuk);
        PustiZvuk(zvuk);
    }

    /// <summary>
    /// Cancels the delayed sounds not yet played.
    /// </summary>
    public void StopirajKorutinu()
    {
        foreach (Coroutine c in zvuciNaCekanju)
        {
            if (c != null) StopCoroutine(c);
        }
        zvuciNaCekanju.Clear();
    }

    /// <summary>
    /// Cancels the delayed sounds and stops those already started, so the next animation's sound
    /// does not overlap them.
    /// </summary>
    public void ZaustaviZvukeZaAnimacije()
    {
        StopirajKorutinu();
        foreach (int zvuk in zvuciZaAnimacije)
        {
            ZaustaviJedanZvuk(zvuk);
        }
        zvuciZaAnimacije.Clear();
    }

    public void ZaustaviJedanZvuk(int zvuk)
    {
        if (zvuci[zvuk] != null)
        {
            zvuci[zvuk].Stop();
        }
    }

    public void ZaustaviSveZvuke()
    {
        StopirajKorutinu();
        zvuciZaAnimacije.Clear();
        for (int i = 0; i < zvuci.Length; i++)
        {
            if (zvuci[i] != null) zvuci[i].Stop();
        }
    }

    /// <summary>
    /// Lowers the sound to silence over half a second, stops it and gives it back its volume.
    /// </summary>
    public void FadeOutZvuk(int zvuk)
    {
        if (zvuci[zvuk] != null && zvuci[zvuk].isPlaying)
        {
            StartCoroutine(FadeOut(zvuci[zvuk]));
        }
    }

    IEnumerator FadeOut(AudioSource izvor)
    {
        float pocetniVolume = izvor.volume;
        while (izvor.volume > 0)
        {
            izvor.volume -= pocetniVolume * Time.deltaTime / 0.5f;
            yield return null;
        }
        izvor.Stop();
        izvor.volume = pocetniVolume;
    }
}
