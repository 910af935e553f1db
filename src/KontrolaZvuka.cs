using UnityEngine;

public class KontrolaZvuka : MonoBehaviour
{

    public static KontrolaZvuka kontrolaZvuka;

    void Awake()
    {
        kontrolaZvuka = this;
    }

    public void PustiZvukInterface(int koji) { GetComponents<AudioSource>()[koji].Play(); }

    public void PustiZvukSaKasnjenjemFunkcija(int koji, float kasnjenje) { StartCoroutine(PustiZvukSaKasnjenjem(koji, kasnjenje)); }

    System.Collections.IEnumerator PustiZvukSaKasnjenjem(int koji, float kasnjenje)
    {
        yield return new WaitForSeconds(kasnjenje);
        PustiZvukInterface(koji);
    }
}
