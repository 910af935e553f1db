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
}
