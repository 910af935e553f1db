using UnityEngine;

public class Komunikacija : MonoBehaviour
{

    // What the game asked of the phone (share, store, toasts and the like), in order: the phone's part is a plain stand-in.
    public System.Collections.Generic.List<string> zahteviTelefonu = new System.Collections.Generic.List<string>();

    // The ads stand-in: a rewarded video is ready only when a test's own call sets this.
    public static bool videoReklamaSpremna;

    public void ProveriVideoReklame(string mesto)
    {
        Binder.ProveriVideoReklame(mesto);
        Konstante.imaVideoReklame = videoReklamaSpremna;
    }

    public void PustiVideoReklame(string mesto)
    {
        Debug.Log("PustiVideoReklame " + mesto);
        Binder.PustiVideoReklame(mesto);
        if (videoReklamaSpremna)
            OdgledaoVideoMiniIgre(mesto);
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

    public void SkloniChartboost()
    {
        Konstante.Chartboost = false;
    }

    public void ScoreZaTapTheColor(int score)
    {
        Debug.Log("ScoreZaTapTheColor " + score);
        Binder.PostScoreColorSwitch(score.ToString());
    }

    public void RazneFunkcije(string funkcija)
    {
        Debug.Log("RazneFunkcije " + funkcija);
        Binder.RazneFunkcije(funkcija);
        zahteviTelefonu.Add(funkcija);
    }

    public void LogujFlurryDogadjaj(string dogadjaj)
    {
        Debug.Log("Flurry: " + dogadjaj);
        Binder.Flurry(dogadjaj);
    }

    public void OsveziGaleriju(string putanja)
    {
        Binder.OsveziGaleriju(putanja);
        zahteviTelefonu.Add("OsveziGaleriju " + putanja);
    }

    // The text that goes with the next shared photo: "bojanaka" for a colouring page, "shareSlike" for other photos.
    public string tekstZaShare = "shareSlike";

    public void PodesiTekstZaShare(string vrsta)
    {
        tekstZaShare = vrsta;
    }

    public void InstagramShareSlike(string putanja)
    {
        Binder.ShareSlikeIN(putanja);
        zahteviTelefonu.Add("Instagram " + tekstZaShare + " " + putanja);
    }

    public void TwitterShareSlike(string putanja)
    {
        Binder.ShareSlikeTW(putanja);
        zahteviTelefonu.Add("Twitter " + tekstZaShare + " " + putanja);
    }

    public void FaceShareSlike(string putanja)
    {
        Binder.ShareSlikeFB(putanja);
        zahteviTelefonu.Add("Face " + tekstZaShare + " " + putanja);
    }

    public void TumbrlShareSlike(string putanja)
    {
        zahteviTelefonu.Add("Tumblr " + tekstZaShare + " " + putanja);
    }

    public void DefaultShareSlike(string putanja)
    {
        Binder.ShareSlikeDefault(putanja);
        zahteviTelefonu.Add("Default " + tekstZaShare + " " + putanja);
    }

    public void Reklame(string mesto)
    {
        Binder.Reklame(mesto);
        zahteviTelefonu.Add("Reklame " + mesto);
    }

    public void UpaliBanerBojanke(string arg)
    {
        zahteviTelefonu.Add("UpaliBanerBojanke");
    }

    public void UgasiBanerBojanke(string arg)
    {
        zahteviTelefonu.Add("UgasiBanerBojanke");
    }

    public void Toastuj(string poruka)
    {
        Binder.Toastuj(poruka);
        zahteviTelefonu.Add("Toastuj " + poruka);
    }
}
