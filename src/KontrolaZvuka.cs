using UnityEngine;

public class KontrolaZvuka : MonoBehaviour
{
    public static KontrolaZvuka kontrolaZvuka;

    public AudioSource[] zvuci;

    void Awake()
    {
        kontrolaZvuka = this;
    }

    public void PustiZvuk(int koji)
    {
        zvuci[koji].Play();
    }

    public void PustiLoop(int koji)
    {
        zvuci[koji].loop = true;
        if (!zvuci[koji].isPlaying)
            zvuci[koji].Play();
    }

    public void FadeOutZvuk(int koji)
    {
        zvuci[koji].Stop();
    }

    public void PustiZvukSaKasnjenjemFunkcija(int koji, float kasnjenje)
    {
        StartCoroutine(PustiZvukPosle(koji, kasnjenje));
    }

    System.Collections.IEnumerator PustiZvukPosle(int koji, float kasnjenje)
    {
        yield return new WaitForSeconds(kasnjenje);
        PustiZvuk(koji);
    }
}
