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

    // The photo, settings and save screens and dialogs it opens, set in the inspector.
    public GameObject[] bubblovi = new GameObject[0];
    public GameObject shareEkran;
    public GameObject deletePhotoDijalog;
    public GameObject praznaGalerijaDijalog;
    public GameObject legalSupportDijalog;
    public GameObject saveLoadDijalog;
    public GameObject saveGameEkran;
    public GameObject overwriteDijalog;
    public GameObject areYouSureDijalog;
    public UnityEngine.UI.InputField imeInputField;

    public void UgasiSveBubblove()
    {
        foreach (GameObject bubble in bubblovi)
            bubble.SetActive(false);
    }

    public void ZabraniKlikNaInputField(bool zabrani)
    {
        if (imeInputField != null)
            imeInputField.enabled = !zabrani;
    }

    public void UpaliShare()
    {
        UgasiSveDijaloge();
        shareEkran.SetActive(true);
    }

    public void UpaliDeletePhotoDijalog()
    {
        deletePhotoDijalog.SetActive(true);
    }

    public void UpaliPraznaGalerijaDijalog()
    {
        UgasiSveDijaloge();
        praznaGalerijaDijalog.SetActive(true);
    }

    public void LegalSupportDijalog()
    {
        UgasiSveDijaloge();
        legalSupportDijalog.SetActive(true);
    }

    public void UpaliSaveLoadDijalog()
    {
        UgasiSveDijaloge();
        saveLoadDijalog.SetActive(true);
    }

    public void UpaliSaveGameEkran()
    {
        UgasiSveDijaloge();
        saveGameEkran.SetActive(true);
    }

    public void OverwriteDijalog()
    {
        UgasiSveDijaloge();
        overwriteDijalog.SetActive(true);
    }

    public void AreYouSureDijalog()
    {
        areYouSureDijalog.SetActive(true);
    }
}
