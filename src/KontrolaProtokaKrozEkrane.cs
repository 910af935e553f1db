using UnityEngine;

public class KontrolaProtokaKrozEkrane : MonoBehaviour
{

    // The full screens shown over a room (wheel, missions, level-up, ...), and the room they cover.
    public GameObject[] ekrani = new GameObject[0];
    public GameObject prethodnaSoba;

    // The dialogs of the main scene.
    public GameObject[] dijalozi = new GameObject[0];

    /// <summary>
    /// Closes the screen shown over the room and shows the room again.
    /// </summary>
    public void UpaliPrethodnuSobu()
    {
        for (int i = 0; i < ekrani.Length; i++)
            ekrani[i].SetActive(false);
        prethodnaSoba.SetActive(true);
    }

    public void UgasiSveDijalogeBezPustanjeAnimcije()
    {
        for (int i = 0; i < dijalozi.Length; i++)
            dijalozi[i].SetActive(false);
    }

    /// <summary>
    /// Sticker bags won outside the shop wait with those bought there, for StickerBagOpening.
    /// </summary>
    public void DodajKesicuStikera(int broj)
    {
        PlayerPrefs.SetInt("brojKesicaIzShopa", PlayerPrefs.GetInt("brojKesicaIzShopa", 0) + broj);
    }
}
