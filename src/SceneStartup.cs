/*
 * Counts app sessions in PlayerPrefs once per run and shows the rating screen only on the fourth
 * session, while the R key is still 0.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class SceneStartup : MonoBehaviour {
    

    /// <summary>
    /// Static, so it survives scene reloads; only the first Start in a process counts a session.
    /// </summary>
    public static bool prviUlaz = true;
    public GameObject rate1ekran;


    void Start()
    {
        Debug.Log("Unity_Ads_Log-------->Start: Ispred ShowInterstitial");
        if (prviUlaz)
        {
            prviUlaz = false;
            int sesija = PlayerPrefs.GetInt("sesijaNova", 1);
            if (sesija == 4 && PlayerPrefs.GetInt("R", 0) == 0)
            {
                rate1ekran.SetActive(true);
            }
            sesija++;

            PlayerPrefs.SetInt("sesijaNova", sesija);
        }
    }
    
    public void ShowAd() {
           
    }
    void OnDestroy()
    {
        
    }

}
