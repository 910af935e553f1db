/*
 * Shows one of two native-ad dialogs, filled from two NativeInterstitialData assets, and pauses
 * the game and mutes audio while it is up. Enabling the object picks a ready dialog, fills its
 * texts and loads its logo and big image from files under persistentDataPath. Disabling restores
 * the time scale and volume, marks the shown asset as used and asks the Komunikacija object for a
 * fresh ad. Clicks are found by raycasting from HudCamera and matching the hit object's name on
 * press and on release. The close button, Escape and the install buttons all end by deactivating
 * the object, so OnDisable does the cleanup for each of them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class NativeInterstitialController : MonoBehaviour {

    public Camera HudCamera;
    /// <summary>
    /// Name of the object hit on mouse-down. It is compared with the name hit on release.
    /// </summary>
    string rez2dKamera;
    [Header("NativeObjectsDijalog1")]
    public Image slikaNative;
    public Image slikaBigNative;
    public Text callToActionTXT;
    public Text titleTXT;
    public Text descriptionTXT;
    public GameObject closeDugme;

    [Header("NativeObjectsDijalog2")]
    public Image slikaNative2;
    public Image slikaBigNative2;
    public Text callToActionTXTd2;
    public Text titleTXTd2;
    public Text descriptionTXTd2;
    public GameObject closeDugmed2;

    public GameObject[] dijalozi;
    /// <summary>
    /// Set to 1 or 2 by PodesiDijalog1/2. OnDisable reads it to decide which asset to mark as used
    /// and which ad to reload.
    /// </summary>
    int prikazanDijalog;

    private bool vratiZvuk = false;
    private float prethodniVolume;
    /// <summary>
    /// These sizes set the box that the big image is fitted into: visina/sirinaBigImage for dialog
    /// 1 and the ...2 fields for dialog 2. They are serialized, so the Inspector values override
    /// these defaults.
    /// </summary>
    [SerializeField]
    private float visinaBigImage = 512f;
    [SerializeField]
    private float sirinaBigImage = 923f;
    [SerializeField]
    private float visinaBigImage2 = 642f;
    [SerializeField]
    private float sirinaBigImage2 = 1536f;
    private float temp_za_timescale = 1;
    bool ponovi = true;
    string pom = string.Empty;
    public NativeInterstitialData dijalogData1;
    public NativeInterstitialData dijalogData2;

    private static void TestirajImplementaciju()
    {
    }

    void OnEnable()
    {
        // The current time scale is saved before it is zeroed, so OnDisable restores the earlier
        // value rather than a fixed 1.
        temp_za_timescale = Time.timeScale;
        Time.timeScale = 0;
        Konstante.prikazanNativeInterstitial = true;
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().UgasiBanerBojanke("TurnOffBanner");
        }
        UkljuciX();
        // The volume is saved the same way, for OnDisable to put back.
        prethodniVolume = AudioListener.volume;
        AudioListener.volume = 0f;
        ponovi = true;
        TestirajImplementaciju();
        UpaliOdgovarajuciDijalog();
    }

    private void UpaliOdgovarajuciDijalog()
    {
        // An asset counts as ready only when both of its flags are true (see
        // SpremnaReklamaSaSlikom). Dialog 2 is preferred when only one asset is ready.
        if (dijalogData1.SpremnaReklamaSaSlikom() && dijalogData2.SpremnaReklamaSaSlikom())
        {
            UpaliRandomDijalog();
        }
        else
        if (dijalogData2.SpremnaReklamaSaSlikom())
        {
            PodesiDijalog2();
        }
        else
        if (dijalogData1.SpremnaReklamaSaSlikom())
        {
            PodesiDijalog1();
        } else {
            Debug.Log("reklama se prikazala pa ugasila");
            // Deactivating here, while still inside OnEnable, runs OnDisable at once. That
            // restores the time scale and volume that were just changed.
            gameObject.SetActive(false);
        }
    }

    private void UpaliRandomDijalog()
    {
        Debug.Log("nativeInterstitial bira jedan od dva sa slikom");
        // Range(0,100) returns 0 to 99. The values 0 to 19 pick dialog 1, so dialog 1 is chosen
        // 20% of the time and dialog 2 80% of the time.
        int random = Random.Range(0,100);
        if (random < 20) PodesiDijalog1();
        else PodesiDijalog2();
    }

    private void PodesiDijalog1()
    {
        prikazanDijalog = 1;
        // Setting this flag makes the project's Physics wrapper report no hits, so clicks from
        // code that uses the wrapper are blocked.
        Konstante.Chartboost = true;
        titleTXT.text = dijalogData1.adtitleFaceInterstitial;
        callToActionTXT.text = dijalogData1.adCalltoActionFaceInterstitial;
        descriptionTXT.text = dijalogData1.adDescriptionInterstitial;
        byte[] fileData;
        // The stored path is appended directly, so it must begin with a separator. If the file is
        // missing, the sprite keeps whatever it had before.
        string pathLogo = Application.persistentDataPath + dijalogData1.putanjaDoLogoaInterstitial;
        if (File.Exists(pathLogo))
        {
            fileData = File.ReadAllBytes(pathLogo);
            // The 2x2 size is only a starting value. LoadImage resizes the texture to the decoded
            // image.
            Texture2D tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            tex.LoadImage(fileData);
            slikaNative.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        }
        string pathBig = Application.persistentDataPath + dijalogData1.putanjaDoBigImageInterstitial;
        if (File.Exists(pathBig))
        {
            fileData = File.ReadAllBytes(pathBig);
            Texture2D tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            tex.LoadImage(fileData);
            // The image is fitted inside the box while keeping its aspect ratio. With the defaults
            // the box ratio is 923/512 ≈ 1.80. A 1000x1000 texture (ratio 1) is narrower, so it
            // gets 512x512. A 1200x628 texture (ratio ≈ 1.91) is wider, so it gets a width of 923
            // and a height of (int)(923/1.91) = 483.
            float odnosBigImage = sirinaBigImage / visinaBigImage;
            float textureOdnos = (float) tex.width / (float) tex.height;
            Debug.Log("textureOdnos : " + textureOdnos.ToString());
            slikaBigNative.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            if (textureOdnos < odnosBigImage){
                int sirinaSlikeX = (int)(visinaBigImage * textureOdnos);
                slikaBigNative.GetComponent<RectTransform>().sizeDelta = new Vector2(sirinaSlikeX, visinaBigImage);
            } else {
                int visinaSlikeY = (int)(sirinaBigImage / textureOdnos);
                slikaBigNative.GetComponent<RectTransform>().sizeDelta = new Vector2(sirinaBigImage, visinaSlikeY);
            }
        }

        // Dialog 1 uses index 0 of dijalozi and dialog 2 uses index 1, so the array needs both
        // entries.
        dijalozi[0].SetActive(true);
    }

    private void PodesiDijalog2()
    {
        prikazanDijalog = 2;
        Konstante.Chartboost = true;
        titleTXTd2.text = dijalogData2.adtitleFaceInterstitial;
        callToActionTXTd2.text = dijalogData2.adCalltoActionFaceInterstitial;
        descriptionTXTd2.text = dijalogData2.adDescriptionInterstitial;
        byte[] fileData;
        string pathLogo = Application.persistentDataPath + dijalogData2.putanjaDoLogoaInterstitial;
        if (File.Exists(pathLogo))
        {
            fileData = File.ReadAllBytes(pathLogo);
            Texture2D tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            tex.LoadImage(fileData);
            slikaNative2.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        }
        string pathBig = Application.persistentDataPath + dijalogData2.putanjaDoBigImageInterstitial;
        if (File.Exists(pathBig))
        {
            fileData = File.ReadAllBytes(pathBig);
            Texture2D tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            tex.LoadImage(fileData);

            // The default box ratio is 1536/642 ≈ 2.39. A 1200x628 texture (≈ 1.91) is narrower,
            // so it gets a height of 642 and a width of (int)(642*1.91) = 1226.
            float odnosBigImage = sirinaBigImage2 / visinaBigImage2;
            float textureOdnos = (float) tex.width / (float) tex.height;
            Debug.Log("textureOdnos : " + textureOdnos.ToString());
            slikaBigNative2.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            if (textureOdnos < odnosBigImage){
                int sirinaSlikeX = (int)(visinaBigImage2 * textureOdnos);
                slikaBigNative2.GetComponent<RectTransform>().sizeDelta = new Vector2(sirinaSlikeX, visinaBigImage2);
            } else {
                int visinaSlikeY = (int)(sirinaBigImage2 / textureOdnos);
                slikaBigNative2.GetComponent<RectTransform>().sizeDelta = new Vector2(sirinaBigImage2, visinaSlikeY);
            }
        }

        dijalozi[1].SetActive(true);
    }

    private void UkljuciX()
    {
        // Both close buttons are turned on at every enable, whichever dialog is then shown.
        closeDugme.SetActive(true);
        closeDugmed2.SetActive(true);
    }

    private void UgasiDijaloge()
    {
        dijalozi[0].SetActive(false);
        dijalozi[1].SetActive(false);
    }

    void OnDisable()
    {
        // Undoes OnEnable: the saved time scale and volume are restored and the shown flag is
        // cleared.
        Time.timeScale = temp_za_timescale;
        Konstante.prikazanNativeInterstitial = false;
        AudioListener.volume = prethodniVolume;
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ZakasniChartboost();
        }
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PrikazaoInterstitialReklamu("aa");
        }
        
        // Any value other than 1, including 0 when no dialog has ever been set up, takes the
        // dialog 2 branch.
        if (prikazanDijalog == 1)
        {
            // Clearing this flag makes SpremnaReklamaSaSlikom false, so this asset is not chosen
            // again until it is set to true again.
            dijalogData1.imaVelikuSlikuNativeIntersititial = false;
            if (GameObject.Find("Komunikacija") != null)
                {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().UcitajNoviNativeInterstitialAd();
                }

        }
        else
        {
            dijalogData2.imaVelikuSlikuNativeIntersititial = false;
            if (GameObject.Find("Komunikacija") != null)
                {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().UcitajNoviNativeInterstitialAd2();
                }
        }
        // Both dialogs are hidden, so the next enable starts with neither of them visible.
        UgasiDijaloge();
    }
           
    // Update is called once per frame
    void Update () {
            if (Input.GetKeyUp (KeyCode.Escape)) {
                // The running Exit is stopped first, so repeated Escape presses restart one
                // pending close instead of stacking several.
                StopCoroutine("Exit");
                StartCoroutine("Exit");
            }
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		} else
		if (Input.GetMouseButtonUp (0)) {
			string rez2dKameraUp = RaycastFunct2DCamera (Input.mousePosition);
			// A click counts only when the release lands on the same object as the press. The
			// release animation always targets the pressed object, stored in pom.
			if (rez2dKamera == rez2dKameraUp) {
				KlikNa2DObjekat (rez2dKameraUp);
			}
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}

    private IEnumerator Exit()
    {
        // Real time, because OnEnable set the time scale to 0.
        yield return new WaitForSecondsRealtime(0.1f);
        gameObject.SetActive(false);
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        Debug.Log("KlikNa2DObjekat native ad: "+imeObjekta);
		// These are the GameObject names of the colliders that RaycastFunct2DCamera hits.
		if (imeObjekta == "xDugmeNativeInterstitial") 
        {
			Debug.Log("zatvara native ad");
			gameObject.SetActive (false);
		}
        else
        if (imeObjekta == "Install1Dugme") 
        {
			OtvoriNativeAd();
        }
        else
        if (imeObjekta == "Install2Dugme") 
        {
			OtvoriNativeAd2();
        }
        else
        if (imeObjekta == "adchoicesDugme")
        {
            Debug.Log("otvara adchoices");
            // This branch always opens the first asset's AdChoices URL.
            Application.OpenURL(dijalogData1.adAdChoiceUrlInterstitial);
        }
    }

    public void ZatvoriSve() {
		
			Debug.Log("zatvara native ad");
			gameObject.SetActive (false);		
		
	}

    public void KlikNaAdchoice()
    {
        Debug.Log("otvara adchoices1");
        Application.OpenURL(dijalogData1.adAdChoiceUrlInterstitial);
    }

    public void KlikNaAdchoice2()
    {
        Debug.Log("otvara adchoices2");
        Application.OpenURL(dijalogData2.adAdChoiceUrlInterstitial);
    }

    public void OtvoriNativeAd()
    {
		Debug.Log ("OtvoriNativeAd");
        ponovi = false;
        
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeInterstitialAd();
        }
        Debug.Log("klik na native ad");
        // Deactivating runs OnDisable, which restores the game state and requests a replacement
        // ad.
        gameObject.SetActive(false);
    }

    public void OtvoriNativeAd2()
    {
		Debug.Log ("OtvoriNativeAd2");
        ponovi = false;
        
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeInterstitialAd2();
        }
        Debug.Log("klik na native ad2");
        gameObject.SetActive(false);
    }

    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // The press stores the name in pom. The release ignores its own argument and
            // un-presses the object stored in pom.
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
        // The call goes to UnityEngine.Physics directly and not to the project's Physics wrapper.
        // Hits therefore still register after PodesiDijalog1/2 set Konstante.Chartboost.
        if (UnityEngine.Physics.Raycast(ray, out hitInfo, 30f))
        {
            ret = hitInfo.transform.name;
        }
        return ret;
    }

}
