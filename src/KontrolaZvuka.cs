using UnityEngine;

public class KontrolaZvuka : MonoBehaviour
{

    public static KontrolaZvuka kontrolaZvuka;

    public AudioSource[] zvuci;

    void Awake()
    {
        InicijalizujZvuke();
    }

    public void InicijalizujZvuke()
    {
        kontrolaZvuka = this;
    }

    public void PustiZvuk(int zvuk)
    {
        if (zvuci[zvuk] != null) zvuci[zvuk].Play();
    }

    public void PustiZvukSaKasnjenjemFunkcija(int zvuk, float kasnjenje)
    {
        StartCoroutine(PustiZvukSaKasnjenjem(zvuk, kasnjenje));
    }

    System.Collections.IEnumerator PustiZvukSaKasnjenjem(int zvuk, float kasnjenje)
    {
        yield return new WaitForSeconds(kasnjenje);
        PustiZvuk(zvuk);
    }

    public void PustiLoop(int zvuk)
    {
        if (zvuci[zvuk] != null) { zvuci[zvuk].loop = true; zvuci[zvuk].Play(); }
    }

    public void ZaustaviJedanZvuk(int zvuk)
    {
        if (zvuci[zvuk] != null) zvuci[zvuk].Stop();
    }

    public void StopirajKorutinu()
    {
        StopAllCoroutines();
    }

    public void ZaustaviZvukeZaAnimacije()
    {
        StopAllCoroutines();
    }

    public void ZaustaviSveZvuke()
    {
        StopAllCoroutines();
        foreach (AudioSource zvuk in zvuci) if (zvuk != null) zvuk.Stop();
    }
}
