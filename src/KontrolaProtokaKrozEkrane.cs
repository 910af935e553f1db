using UnityEngine;

/// <summary>
/// The main scene's screen and dialog flow.
/// </summary>
public class KontrolaProtokaKrozEkrane : MonoBehaviour
{
    public KontrolaDijaloga kontrolaDijaloga;

    /// <summary>
    /// Hides every dialog, sets the time scale back to 1 and, while the 3D room shows, plays the
    /// pet's idle.
    /// </summary>
    public void UgasiSveDijaloge()
    {
        kontrolaDijaloga.UgasiDijaloge();
    }

    /// <summary>
    /// Hides every dialog and leaves the time scale and the pet's animation as they are.
    /// </summary>
    public void UgasiSveDijalogeBezPustanjeAnimcije()
    {
        kontrolaDijaloga.UgasiDijalogeIzKrpelja();
    }

    /// <summary>
    /// The loader that takes the player to the stickers room (LoaderZaStikere).
    /// </summary>
    public GameObject loaderZaStikere;

    public void UpaliSobuStikeri()
    {
        UgasiSveDijalogeBezPustanjeAnimcije();
        loaderZaStikere.SetActive(true);
    }

    // The full screens shown over a room (wheel, missions, level-up, ...), and the room they cover.
    public GameObject[] ekrani = new GameObject[0];
    public GameObject prethodnaSoba;

    // The dialogs of the main scene.

    /// <summary>
    /// Closes the screen shown over the room and shows the room again.
    /// </summary>
    public void UpaliPrethodnuSobu()
    {
        for (int i = 0; i < ekrani.Length; i++)
            ekrani[i].SetActive(false);
        prethodnaSoba.SetActive(true);
    }


    /// <summary>
    /// Sticker bags won outside the shop wait with those bought there, for StickerBagOpening.
    /// </summary>
    public void DodajKesicuStikera(int broj)
    {
        PlayerPrefs.SetInt("brojKesicaIzShopa", PlayerPrefs.GetInt("brojKesicaIzShopa", 0) + broj);
    }
}
