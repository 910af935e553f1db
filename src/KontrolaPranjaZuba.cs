using UnityEngine;

/// <summary>
/// The tooth-brushing game: the teeth are clean once every dirt spot has been brushed away (turned
/// off).
/// </summary>
public class KontrolaPranjaZuba : MonoBehaviour
{
    public GameObject[] prljavstine;
    public GameObject cistiZubi;
    public KontrolaZvuka kojiZvuk;
    public int zvukCistiZubi;

    public bool DaLiJeZavrsioPranjeZuba()
    {
        for (int i = 0; i < prljavstine.Length; i++)
        {
            if (prljavstine[i].activeSelf)
            {
                return false;
            }
        }
        return true;
    }

    public void PrikaziDaSuCistiZubiIPustiZvuk()
    {
        cistiZubi.SetActive(true);
        kojiZvuk.PustiZvuk(zvukCistiZubi);
    }
}
