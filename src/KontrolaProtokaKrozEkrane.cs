using UnityEngine;

public class KontrolaProtokaKrozEkrane : MonoBehaviour
{

    // The photo, settings and save screens and dialogs it switches, set in the inspector.
    public GameObject[] dijalozi;
    public GameObject[] bubblovi;
    public GameObject shareEkran;
    public GameObject deletePhotoDijalog;
    public GameObject praznaGalerijaDijalog;
    public GameObject legalSupportDijalog;
    public GameObject saveLoadDijalog;
    public GameObject saveGameEkran;
    public GameObject overwriteDijalog;
    public GameObject areYouSureDijalog;
    public UnityEngine.UI.InputField imeInputField;

    public void UgasiSveDijaloge()
    {
        foreach (GameObject dijalog in dijalozi)
            dijalog.SetActive(false);
    }

    public void UgasiSveDijalogeBezPustanjeAnimcije()
    {
        UgasiSveDijaloge();
    }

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

    // Leaves the photo screen for the room it was opened from.
    public void UpaliPrethodnuSobu()
    {
        UgasiSveDijaloge();
        shareEkran.SetActive(false);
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
