/*
 * Bridges the coloring scene to the Komunikacija object, which Start finds by name, for ads,
 * banners, image sharing and gallery refresh. Every forwarding method does nothing when that
 * object is absent. The static fields hold image order and scroll state that other scripts can
 * share.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CommunicationColoringPages : MonoBehaviour {
    public static bool Editor=false;
    public static bool smallScreen = true;
    public static int numOfImages=10;
    public static float verScrollPoz=0;
    /// <summary>
    /// Sized once from numOfImages during static initialization, so a later change to numOfImages
    /// does not resize it.
    /// </summary>
    public static int[] imagesArrangeArray = new int[numOfImages];
    public static int[] OriginalImagesArrangeArray = new int[]{ 0,1,2,3,4,5,6, 7, 8, 9 };

    public DialogsControl dialogControl;
    public ScreensControl scrControl;

    public GameObject loader;

    Komunikacija kom;
    float vremeIzlaska, vremeVracanja;
    bool pauza;

    private void Start()
    {
        if(GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
        pauza = true;
        // Keeps the display from sleeping while this scene runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        scrControl.SetUPScreensStart();
        LogFlurryEvent("MiniIgrice:Ulaz Bojanka");
    }

    public void InterstitialAds(string arg)
    {
        if(kom != null)
        {
            // The argument is not used; the call always passes the fixed tag Bojanka.
            kom.Reklame("Bojanka");
        }
    }
    public void TurnOnBanner()
    {
        if(kom!=null)
        {
            kom.UpaliBanerBojanke("yes");
        }
    }
    public void TurnOffBanner()
    {
        if (kom != null)
        {
            kom.UgasiBanerBojanke("no");
        }
    }
    public void VideoWatchReaward(string arg)
    {
    }

    public void FaceImageShare(string arg)
    {
        if(kom!=null)
        kom.FaceShareSlike(arg);
    }
    public void TwitterImageShare(string arg)
    {
        if (kom != null)
            kom.TwitterShareSlike(arg);
    }
    public void InstagramImageShare(string arg)
    {
        if (kom != null)
            kom.InstagramShareSlike(arg);
    }
    public void VKImageShare(string arg)
    {
    }
    public void SaveImage(string arg)
    {
        if (kom != null)
            kom.OsveziGaleriju(arg);
    }
    public void DefaultImageShare(string arg)
    {
        if (kom != null)
            kom.DefaultShareSlike(arg);
    }
    public void Toastuj(string arg)
    {
        if (kom != null)
            kom.Toastuj(arg);
    }
    public void LogFlurryEvent(string arg)
    {
        // Ignores its argument and only writes a fixed debug line, so event names passed here are
        // not recorded anywhere else.
        Debug.Log("ne znam da li se ovo igde koristi");
    }

    public void QuitFromApp()
    {
        // Only activates the loader object; any scene change is left to that object's own scripts.
        loader.SetActive(true);
        Debug.Log("Ucitaj Glavnu Scenu");
    }
    void OnApplicationPause(bool pauseStatus)
    {
    }
}
