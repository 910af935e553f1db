using UnityEngine;

/// <summary>
/// The main scene's screen and dialog flow.
/// </summary>
public class KontrolaProtokaKrozEkrane : MonoBehaviour
{
    public KontrolaDijaloga kontrolaDijaloga;

    // The daily reward screen (DialyRewardEkran).
    public GameObject dnevneNagradeEkran;

    /// <summary>
    /// The main scene starts: the first three missions whose reward is not collected become active.
    /// </summary>
    void Start()
    {
        KontrolaZadataka.kontrolaMisija.PodesiMisije();
    }

    /// <summary>
    /// KontrolaDnevnihNagrada sets Konstante.upaliDnevnenagradeEkran when a new day's reward is
    /// ready; the screen is shown once for it.
    /// </summary>
    void Update()
    {
        if (Konstante.upaliDnevnenagradeEkran)
        {
            Konstante.upaliDnevnenagradeEkran = false;
            dnevneNagradeEkran.SetActive(true);
        }
    }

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
    /// Sticker bags won outside the shop wait with those bought there, for StickerBagOpening; the
    /// count of unopened bags is what the stickers room's hint hand reads.
    /// </summary>
    public void DodajKesicuStikera(int broj)
    {
        PlayerPrefs.SetInt("brojKesicaIzShopa", PlayerPrefs.GetInt("brojKesicaIzShopa", 0) + broj);
        PlayerPrefs.SetInt("NeotvoreniStikeri", PlayerPrefs.GetInt("brojKesicaIzShopa"));
    }

    // The shop's offer and reward dialogs, and the label with the reward.
    public GameObject sharePonudeDijalog;
    public GameObject followPonudeDijalog;
    public GameObject rewardDijalog;
    public UnityEngine.UI.Text rewardText;

    // The coin shop and the premium (chest) shop screens.
    public GameObject shopZaCoins;
    public GameObject shopZaPremium;

    public GameObject dijalogDaCePonovoDaZatrudni;

    // Shown while the player is logged in to the social network, and while not.
    public GameObject facebookUlogovan;
    public GameObject facebookNijeUlogovan;

    public void UpaliShopZaPremium()
    {
        shopZaPremium.SetActive(true);
    }

    /// <summary>
    /// Opens the shop on its coin section.
    /// </summary>
    public void UpaliShopZaCoins()
    {
        Konstante.coinsShop = true;
        Konstante.diamondsShop = false;
        shopZaCoins.SetActive(true);
    }

    public void UpaliSharePonude()
    {
        sharePonudeDijalog.SetActive(true);
    }

    public void UpaliFollowPonude()
    {
        followPonudeDijalog.SetActive(true);
    }

    /// <summary>
    /// Shows the amount with a plus sign, e.g. 50 becomes "+50", and opens the reward dialog.
    /// </summary>
    public void PodesiRewardDijalog(int vrednost)
    {
        rewardText.text = "+" + vrednost.ToString();
        UpaliRewardDijalog();
    }

    /// <summary>
    /// The reward dialog replaces any open share or follow offer.
    /// </summary>
    public void UpaliRewardDijalog()
    {
        rewardDijalog.SetActive(true);
        sharePonudeDijalog.SetActive(false);
        followPonudeDijalog.SetActive(false);
    }

    /// <summary>
    /// After the outro: the dialogs close and the offer to start again is shown, once.
    /// </summary>
    public void UpaliDijalogDaCePonovoDaZatrudni()
    {
        UgasiSveDijalogeBezPustanjeAnimcije();
        PlayerPrefs.SetString("prikazanDijalogPosleOutroa", "aaa");
        dijalogDaCePonovoDaZatrudni.SetActive(true);
    }

    /// <summary>
    /// Shows the logged-in or the login part of the social panel, as FacebookSve reports.
    /// </summary>
    public void ProveriFacebookLogIn()
    {
        bool ulogovan = GetComponent<FacebookSve>().DaLiSamLogovanNaFacebook();
        facebookUlogovan.SetActive(ulogovan);
        facebookNijeUlogovan.SetActive(!ulogovan);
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
