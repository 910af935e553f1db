using UnityEngine;

/// <summary>
/// One field of the prize wheel: the prize it holds (coins or diamonds and how many), shown with
/// the matching icon and the amount.
/// </summary>
public class PodesavanjePoljaNaTocku : MonoBehaviour
{
    public enum TipPoljaNagrade
    {
        Koini,
        Dijamanti
    }

    // Icons by prize type (0 coins, 1 diamonds) and the amount's text.
    public GameObject[] ikonice;
    public TextMesh kolicinaTekst;

    TipPoljaNagrade tipNagrade;
    int kolicinaNagrade;

    public void PodesiStanjePolja(TipPoljaNagrade tip, int kolicina)
    {
        tipNagrade = tip;
        kolicinaNagrade = kolicina;
        for (int i = 0; i < ikonice.Length; i++)
        {
            ikonice[i].SetActive(i == (int)tip);
        }
        kolicinaTekst.text = kolicina.ToString();
    }

    public TipPoljaNagrade VratiTipNagrade()
    {
        return tipNagrade;
    }

    public int VratiKolicinuNagrade()
    {
        return kolicinaNagrade;
    }
}
