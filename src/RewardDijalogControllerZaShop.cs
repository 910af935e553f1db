/*
 * Handles input for the shop's reward dialog. It picks the coin or diamond icon on enable and
 * raycasts HudCamera clicks through the project's Physics wrapper. Closing the dialog, with X, OK
 * or Escape, either opens a queued share or follow offer or hides all the shop dialogs. Escape
 * does nothing while a native interstitial is shown, and it asks Komunikacija to dismiss
 * Chartboost when that flag is set.
 */
using UnityEngine;

public class RewardDijalogControllerZaShop : MonoBehaviour {

	public KontrolaZvuka kontrolaZvuka;
	public KontrolaProtokaKrozEkraneZaShop kontrolaProtoka;
    public Camera HudCamera;
	string rez2dKamera;
	/// <summary>
	/// These flags are static, so all instances share them. When both are set, share wins and only
	/// one offer is opened.
	/// </summary>
	public static bool upaliFollowPonudePosle = false;
	public static bool upaliSharePonudePosle = false;
	public GameObject icoCoin;
	public GameObject icoDiam;
	string pom = string.Empty;

	// Use this for initialization
	void Start () {
	}

	void OnEnable()
	{
		Konstante.dialogActive = true;
        // coinsShop takes priority over diamondsShop. When neither flag is set, the coin icon is
        // shown.
        if (Konstante.coinsShop)
        {
            icoCoin.SetActive(true);
            icoDiam.SetActive(false);
        } else if (Konstante.diamondsShop)
        {
            icoCoin.SetActive(false);
            icoDiam.SetActive(true);
        } else {
            icoCoin.SetActive(true);
            icoDiam.SetActive(false);
        }
	}

	void OnDisable()
	{
		// The time scale is set to 1 here regardless of what it was before the dialog opened.
		Time.timeScale = 1;
		Konstante.dialogActive = false;
	}
	 
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyUp (KeyCode.Escape)) {
            // Konstante.prikazanNativeInterstitial is true while NativeInterstitialController is
            // enabled, so Escape is left to that controller then.
            if (!Konstante.prikazanNativeInterstitial)
            {
                if (Konstante.Chartboost)
                {
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                    }
                } else {
                    if (upaliSharePonudePosle || upaliFollowPonudePosle)
                    {
                        // Both flags are copied and then cleared before acting, so a queued offer
                        // opens once and is not reopened on the next close.
                        bool s_temp = upaliSharePonudePosle;
						bool f_temp = upaliFollowPonudePosle;
						upaliSharePonudePosle = false;
                        upaliFollowPonudePosle = false;
                        if (s_temp)
						{
                            kontrolaProtoka.UpaliSharePonude();
                        }
						else if (f_temp)
						{
                            kontrolaProtoka.UpaliFollowPonude();
                        }
                    } else {
                        kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
                    }
                }
            }
		}
        // Press and release are matched by object name, the same way as in
        // NativeInterstitialController.
        if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		} else
		if (Input.GetMouseButtonUp (0)) {
			string rez2dKameraUp = RaycastFunct2DCamera (Input.mousePosition);
			if (rez2dKamera == rez2dKameraUp) {
				KlikNa2DObjekat (rez2dKameraUp);
			}
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		// The sound plays for every matched press and release. That includes the case where both
		// raycasts hit nothing and the name is empty.
		kontrolaZvuka.PustiZvukInterface (0);
		if (imeObjekta == "xDugmeRewardDijalog") {
			if (upaliSharePonudePosle || upaliFollowPonudePosle)
            {
                bool s_temp = upaliSharePonudePosle;
				bool f_temp = upaliFollowPonudePosle;
				upaliSharePonudePosle = false;
                upaliFollowPonudePosle = false;
                if (s_temp)
				{
                    kontrolaProtoka.UpaliSharePonude();
                }
				else if (f_temp)
				{
                    kontrolaProtoka.UpaliFollowPonude();
                }
            } else {
                kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            }
		}
		else if (imeObjekta == "OKDugme") {
			if (upaliSharePonudePosle || upaliFollowPonudePosle)
            {
                bool s_temp = upaliSharePonudePosle;
				bool f_temp = upaliFollowPonudePosle;
				upaliSharePonudePosle = false;
                upaliFollowPonudePosle = false;
                if (s_temp)
				{
                    kontrolaProtoka.UpaliSharePonude();
                }
				else if (f_temp)
				{
                    kontrolaProtoka.UpaliFollowPonude();
                }
            } else {
                kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            }
		}
	}
	void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }
   string RaycastFunct2DCamera(Vector3 tach)
    {
        string ret = string.Empty;
        RaycastHit hitInfo;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // The call resolves to the project's Physics wrapper, so every click here misses while
        // Konstante.Chartboost is true.
        if (Physics.Raycast(ray, out hitInfo, 30f))
        {
            ret = hitInfo.transform.name;
        }
        return ret;
    }
}
