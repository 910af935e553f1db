using UnityEngine;

/// <summary>
/// The game's bridge to the phone, on the object "Komunikacija": ads, store, share and analytics.
/// The device's part of each call goes to Telefon.
/// </summary>
public class Komunikacija : MonoBehaviour
{
    /// <summary>
    /// The packages the phone reports as installed (the device's part: none until told).
    /// </summary>
    public static string[] instaliraneAplikacije = new string[0];

    /// <summary>
    /// Back while an ad is up: the phone closes its ad and taps reach the game again.
    /// </summary>
    public void SkloniChartboost()
    {
        Telefon.Zatrazi("SkloniChartboost");
        Konstante.Chartboost = false;
    }

    /// <summary>
    /// After an ad closes, taps stay blocked a little longer, so the tap that closed it does not
    /// reach the game.
    /// </summary>
    public void ZakasniChartboost()
    {
        Invoke("OdblokirajKlik", 0.5f);
    }

    void OdblokirajKlik()
    {
        Konstante.Chartboost = false;
    }

    public void PrikazaoInterstitialReklamu(string arg)
    {
        Telefon.Zatrazi("PrikazaoInterstitialReklamu:" + arg);
    }

    public void UgasiBanerBojanke(string arg)
    {
        Telefon.Zatrazi("UgasiBanerBojanke:" + arg);
    }

    /// <summary>
    /// Asks the phone for the next native ad of layout 1; its data arrive later from the phone.
    /// </summary>
    public void UcitajNoviNativeInterstitialAd()
    {
        Telefon.Zatrazi("UcitajNoviNativeInterstitialAd");
    }

    public void UcitajNoviNativeInterstitialAd2()
    {
        Telefon.Zatrazi("UcitajNoviNativeInterstitialAd2");
    }

    /// <summary>
    /// Install tapped on the native ad of layout 1: the phone opens the advertised app's page.
    /// </summary>
    public void OtvoriNativeInterstitialAd()
    {
        Telefon.Zatrazi("OtvoriNativeInterstitialAd");
    }

    public void OtvoriNativeInterstitialAd2()
    {
        Telefon.Zatrazi("OtvoriNativeInterstitialAd2");
    }

    /// <summary>
    /// Asks the phone for an interstitial ad; arg names the place in the game.
    /// </summary>
    public void Reklame(string arg)
    {
        Telefon.Zatrazi("Reklame:" + arg);
    }

    public void UpaliBanerBojanke(string arg)
    {
        Telefon.Zatrazi("UpaliBanerBojanke:" + arg);
    }

    /// <summary>
    /// Share of a picture through the phone's app; arg is what the caller hands on (the picture).
    /// </summary>
    public void FaceShareSlike(string arg)
    {
        Telefon.Zatrazi("FaceShareSlike:" + arg);
    }

    public void TwitterShareSlike(string arg)
    {
        Telefon.Zatrazi("TwitterShareSlike:" + arg);
    }

    public void InstagramShareSlike(string arg)
    {
        Telefon.Zatrazi("InstagramShareSlike:" + arg);
    }

    public void DefaultShareSlike(string arg)
    {
        Telefon.Zatrazi("DefaultShareSlike:" + arg);
    }

    /// <summary>
    /// Makes the phone's gallery show a newly saved picture.
    /// </summary>
    public void OsveziGaleriju(string arg)
    {
        Telefon.Zatrazi("OsveziGaleriju:" + arg);
    }

    /// <summary>
    /// A short message from the phone (a toast).
    /// </summary>
    public void Toastuj(string arg)
    {
        Telefon.Zatrazi("Toastuj:" + arg);
    }

    /// <summary>
    /// Analytics event; the stand-in only logs it.
    /// </summary>
    public void LogujFlurryDogadjaj(string dogadjaj)
    {
        Debug.Log("Flurry: " + dogadjaj);
    }

    // The ads stand-in: a rewarded video is ready only when a test's own call sets this.
    public static bool videoReklamaSpremna;

    public void PustiVideoReklame(string mesto)
    {
        Telefon.Zatrazi("PustiVideoReklame:" + mesto);
        if (videoReklamaSpremna)
        {
            OdgledaoVideoTocak(mesto);
            OdgledaoVideoMiniIgre(mesto);
        }
    }

    // The ad network's answer that the video was watched to the end, handed on to the prize wheel that asked.
    void OdgledaoVideoTocak(string mesto)
    {
        if (mesto != "tocakSrece")
            return;
        wheeloffortune tocak = FindObjectOfType<wheeloffortune>();
        if (tocak != null)
            tocak.OdgledaoJeVideo();
        wheeloffortunePosebanShop tocakShop = FindObjectOfType<wheeloffortunePosebanShop>();
        if (tocakShop != null)
            tocakShop.OdgledaoJeVideo();
    }

    /// <summary>
    /// Whether the app with the given package name is installed on the phone.
    /// </summary>
    public bool IsAppInstalled(string paket)
    {
        return System.Array.IndexOf(instaliraneAplikacije, paket) >= 0;
    }

    /// <summary>
    /// Reads the phone's network state into Konstante.ImaNet.
    /// </summary>
    public void ProveriNet()
    {
        Konstante.ImaNet = Application.internetReachability != NetworkReachability.NotReachable;
    }

    /// <summary>
    /// Asks the phone whether a rewarded video is ready; its answer sets Konstante.imaVideoReklame.
    /// </summary>
    public void ProveriVideoReklame(string mesto)
    {
        Telefon.Zatrazi("ProveriVideoReklame:" + mesto);
        Konstante.imaVideoReklame = videoReklamaSpremna;
    }

    /// <summary>
    /// A named phone action: a toast, a follow or like page, a share.
    /// </summary>
    public void RazneFunkcije(string funkcija)
    {
        Telefon.Zatrazi("RazneFunkcije:" + funkcija);
    }

    /// <summary>
    /// Starts the store's purchase of the named product; it is credited only when the store answers paid.
    /// </summary>
    public void InAppKupovina(string proizvod)
    {
        Telefon.Zatrazi("InAppKupovina:" + proizvod);
    }

    public void PozoviGoogleInvite()
    {
        Telefon.Zatrazi("PozoviGoogleInvite");
    }

    /// <summary>
    /// Asks the server for the player's share code; it comes back to CodeShareIngCMyCode.CodeFromFirebase.
    /// </summary>
    public void GetMyCode()
    {
        Telefon.Zatrazi("GetMyCode");
    }

    public void ShareCode(string kod)
    {
        Telefon.Zatrazi("ShareCode:" + kod);
    }

    /// <summary>
    /// Sends a friend's code to the server; a wrong one comes back to CodeShareIngEnterCode.IncorrectCode.
    /// </summary>
    public void CheckCode(string kod)
    {
        Telefon.Zatrazi("CheckCode:" + kod);
    }

    public void AskForCode(string poruka)
    {
        Telefon.Zatrazi("AskForCode:" + poruka);
    }

    /// <summary>
    /// Analytics event: logged here; on iOS Binder also hands it to the phone.
    /// </summary>
    public void LogujFirebase(string dogadjaj)
    {
        Debug.Log("Firebase: " + dogadjaj);
        Binder.LogujFirebase(dogadjaj);
    }

    public void PrikaziInterstitalReklamu(string mesto)
    {
        Debug.Log("Interstitial " + mesto + ": no ad ready");
    }

    // The ad network's answer that the video was watched to the end, handed on to the mini-game that asked.
    void OdgledaoVideoMiniIgre(string mesto)
    {
        if (!mesto.StartsWith("minigames"))
            return;
        TapTheColorKontroler tapTheColor = FindObjectOfType<TapTheColorKontroler>();
        if (tapTheColor != null)
            tapTheColor.OdgledaoTapTheColorVideo();
        SelectLevelManualy drawLines = FindObjectOfType<SelectLevelManualy>();
        if (drawLines != null)
            drawLines.OdgledaoVideoDrawLines();
    }

    public void ScoreZaTapTheColor(int score)
    {
        Binder.PostScoreColorSwitch(score.ToString());
        Telefon.Zatrazi("ScoreZaTapTheColor:" + score);
    }

    /// <summary>
    /// The text that goes with the next shared photo: "bojanaka" for a colouring page, "shareSlike" for other photos.
    /// </summary>
    public void PodesiTekstZaShare(string vrsta)
    {
        Telefon.Zatrazi("PodesiTekstZaShare:" + vrsta);
    }

    public void TumbrlShareSlike(string arg)
    {
        Telefon.Zatrazi("TumbrlShareSlike:" + arg);
    }
}
