using UnityEngine;

public class Komunikacija : MonoBehaviour
{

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
            OdgledaoVideoTocak(mesto);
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
    /// Whether the phone has the app with this package; the phone stand-in has none installed.
    /// </summary>
    public bool IsAppInstalled(string paket)
    {
        Debug.Log("IsAppInstalled " + paket);
        return false;
    }
}
