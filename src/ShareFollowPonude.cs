/*
 * Runs a dialog of follow and share reward offers. On enable it marks which offers count as
 * available from PlayerPrefs keys, labels each one with its coin or diamond value, and shows only
 * the offers that are available and not yet claimed. A tap, matched from mouse down to mouse up by
 * a raycast on the HUD camera, sends an action message to the "Komunikacija" object and sets one
 * pending flag. When the application resumes from pause, that flag is treated as a finished
 * action: a "ponudaFollowN" key is stored, the reward is granted and the reward dialog opens. Once
 * no offers remain, PodesiPonude closes the dialog a frame later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Malee;
using System;
using UnityEngine.Networking;

public class ShareFollowPonude : MonoBehaviour
{
    #region promenljive

    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public KontrolaZvuka kontrolaZvuka;
    public CoinsKontroler coinsKontroler;

    /// <summary>
    /// Camera that RaycastFunct2DCamera casts through; the names of the objects it hits are the
    /// button identifiers used by KlikNa2DObjekat and AnimacijaDugmeta.
    /// </summary>
    public Camera HudCamera;
    /// <summary>
    /// Name of the object hit on mouse down, or an empty string if nothing was hit; mouse up
    /// compares against it so a click counts only when press and release land on the same object.
    /// </summary>
    private string rez2dKamera;

    /// <summary>
    /// While true, a press does not animate the button and the next release is not treated as a
    /// click; AktivanSlajder sets and clears it.
    /// </summary>
    private bool aktivanSlajder;

    public ShopZaCoinsEkran shopZaCoins;

    /// <summary>
    /// Pending-action flags, one per offer field Polje1..Polje9. KlikNa2DObjekat clears them all
    /// before setting one, and OnApplicationPause consumes the first one set on resume.
    /// </summary>
    private bool poceoFBLike1;
    private bool poceoFBLike2;
    private bool poceoYTLike;
    private bool poceoTwitterLike;
    private bool poceoViberLike;
    private bool poceoVKLike;
    private bool poceoLineLike;
    private bool poceoInstagramLike;
    private bool poceoTelegramLike;

    /// <summary>
    /// Set in Start; until then OnApplicationPause ignores resume events.
    /// </summary>
    private bool pauza;

    /// <summary>
    /// Offer objects that PodesiPonude shows or hides. It pairs sveponude[i] with sorter[i] and key
    /// "ponudaFollow" + i, so sorter needs at least as many entries as this array.
    /// </summary>
    public Transform[] sveponude;
    public Transform[] holderiZaPonude;

    [Reorderable]
    public SorterFinal sorter;

    /// <summary>
    /// Object name stored on press so the release in AnimacijaDugmeta clears the same button's
    /// animator, whatever name it is passed then.
    /// </summary>
    private string pom = string.Empty;

    #endregion

    #region Unity metode

    private void Start()
    {
        pauza = true;
    }

    /// <summary>
    /// ProveriInstaliraneApp must run before PodesiPonude because PodesiPonude reads the
    /// imaAppInstaliranu values it fills in. If no offer is left, PodesiPonude starts closing the
    /// dialog right after it opens.
    /// </summary>
    void OnEnable()
    {
        ProveriInstaliraneApp();
        PodesiKoineIliDijamantPonudu();
        // Global flag for an open dialog; OnDisable clears it again.
        Konstante.dialogActive = true;
        PodesiPonude();
    }

    private void ResetujStanja()
    {
    
    }

    /// <summary>
    /// Waits one frame before closing every dialog. It is started by name so PodesiPonude can stop
    /// a pending close before starting a new one.
    /// </summary>
    private IEnumerator zatvoriDijalog()
    {
        yield return null;
        kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
    }

    /// <summary>
    /// Passing true blocks clicks at once. Passing false unblocks after 0.1 s through
    /// OdblokirajKlik, and the timer restarts on each false call, so only the last one's delay
    /// counts.
    /// </summary>
    public void AktivanSlajder(bool arg)
    {
        if (arg)
        {
            aktivanSlajder = arg;
        }
        else
        {
            StopCoroutine("OdblokirajKlik");
            StartCoroutine("OdblokirajKlik");
        }
    }

    private IEnumerator OdblokirajKlik()
    {
        yield return new WaitForSeconds(0.1f);
        aktivanSlajder = false;
    }

    /// <summary>
    /// Leaves no offer pending, so a resume rewards only the offer tapped most recently.
    /// </summary>
    public void SetujSveNaFalse()
    {
      
        poceoFBLike1 = false;
        poceoFBLike2 = false;
        poceoYTLike = false;
        poceoTwitterLike = false;
        poceoViberLike = false;
        poceoVKLike = false;
        poceoLineLike = false;
        poceoInstagramLike = false;
        poceoTelegramLike = false;
    }

    /// <summary>
    /// Clears the global dialog flag and lets the coins shop refresh its buttons after the offer
    /// state may have changed.
    /// </summary>
    void OnDisable()
    {
        Konstante.dialogActive = false;
        shopZaCoins.PodesiDugmicePosleProvere();
    }

    void Update()
    {
        // Escape is ignored while a native interstitial is shown. With Konstante.Chartboost set,
        // it sends SkloniChartboost instead of closing this dialog, and only when the
        // "Komunikacija" object is found.
        if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.prikazanNativeInterstitial)
        {
            if (Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                StartCoroutine("zatvoriDijalog");
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            // Remembers what was pressed so the matching release can be recognised as a click.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            if (!aktivanSlajder)
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }

        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKameraNova = RaycastFunct2DCamera(Input.mousePosition);


            // A release during slider movement cancels the click and only releases the button
            // animation.
            if (aktivanSlajder)
            {
                aktivanSlajder = false;
                AnimacijaDugmeta(rez2dKamera, 1);
                return; 
            }

            // Press and release must hit the same name. For example, press on "Polje3" and release
            // over empty space gives "Polje3" versus "", so no click happens.
            if (rez2dKamera == rez2dKameraNova)
            {
                KlikNa2DObjekat(rez2dKameraNova);
            }

            // Runs after the click so the pressed state is cleared whether or not a click
            // happened.
            AnimacijaDugmeta(rez2dKamera, 1);
           


        }
    }

    /// <summary>
    /// Plays the interface sound for every release that matched, even an empty name from a tap on
    /// nothing, then handles the name. Each field Polje1..Polje9 follows the same pattern. With a
    /// connection it clears all pending flags, sets its own flag, and sends one action name through
    /// RazneFunkcije and one event name through LogujFirebase. Without a connection it sends
    /// NemaNetToast and leaves no flag set.
    /// </summary>
    private void KlikNa2DObjekat(string imeObjekta)
    {
        kontrolaZvuka.PustiZvukInterface(0);

        if (imeObjekta == "xDugmeSharePonude")
        {
            StartCoroutine("zatvoriDijalog");
        }

        if (imeObjekta == "Polje1")
        {
            if (Konstante.ImaNet)
            {
                SetujSveNaFalse();
                poceoFBLike1 = true;
                // If "Komunikacija" is not found, the flag stays set but no action is started, so
                // the next resume still grants this offer.
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "CallFBLikeCompany");
                    GameObject.Find("Komunikacija").SendMessage("LogujFirebase", "Fb_Company_Like_shop");
                }
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
                }
            }
        }

        if (imeObjekta == "Polje2")
        {
            if (Konstante.ImaNet)
            {
                SetujSveNaFalse();
                poceoFBLike2 = true;
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "CallFBLikePage");
                    GameObject.Find("Komunikacija").SendMessage("LogujFirebase", "Fb_Game_Like_shop");
                }
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
                }
            }
        }

        if (imeObjekta == "Polje3")
        {
            if (Konstante.ImaNet)
            {
                SetujSveNaFalse();
                poceoYTLike = true;
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "CallSubscribeYoutube");
                    GameObject.Find("Komunikacija").SendMessage("LogujFirebase", "Youtube_subscribe_shop");
                }
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
                }
            }
        }

        if (imeObjekta == "Polje4")
        {
            if (Konstante.ImaNet)
            {
                SetujSveNaFalse();
                poceoTwitterLike = true;
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "CallFollowOnTwitter");
                    GameObject.Find("Komunikacija").SendMessage("LogujFirebase", "Twitter_follow_shop");
                }
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
                }
            }
        }

        if (imeObjekta == "Polje5")
        {
            if (Konstante.ImaNet)
            {
                SetujSveNaFalse();
                poceoViberLike = true;
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "CallViberSubscribe");
                    GameObject.Find("Komunikacija").SendMessage("LogujFirebase", "Viber_follow_shop");
                }
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
                }
            }
        }

        if (imeObjekta == "Polje6")
        {
            if (Konstante.ImaNet)
            {
                SetujSveNaFalse();
                poceoVKLike = true;
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "CallFollowVK");
                    GameObject.Find("Komunikacija").SendMessage("LogujFirebase", "VK_follow_shop");
                }
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
                }
            }
        }

        if (imeObjekta == "Polje7")
        {
            if (Konstante.ImaNet)
            {
                SetujSveNaFalse();
                poceoLineLike = true;
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "CallFollowLine");
                    GameObject.Find("Komunikacija").SendMessage("LogujFirebase", "Line_follow_shop");
                }
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
                }
            }
        }

        if (imeObjekta == "Polje8")
        {
            Debug.Log("insta like");
            if (Konstante.ImaNet)
            {
                SetujSveNaFalse();
                poceoInstagramLike = true;
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "CallFollowInstagram");
                    GameObject.Find("Komunikacija").SendMessage("LogujFirebase", "Instagram_follow_shop");
                }
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
                }
            }
        }

        if (imeObjekta == "Polje9")
        {
            Debug.Log("telegram");
            if (Konstante.ImaNet)
            {
                SetujSveNaFalse();
                poceoTelegramLike = true;
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "CallFollowTelegram");
                    GameObject.Find("Komunikacija").SendMessage("LogujFirebase", "Telegram_follow_shop");
                }
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
                }
            }
        }
    }

    /// <summary>
    /// Stores key ponudaFollow0, so this offer drops out of every count and from display. It then
    /// grants the value of the sorter entry named "LikeTaldevo" in whichever currency
    /// Konstante.coinsShop selects. The same amount is passed to the reward dialog.
    /// </summary>
    public void UspesanLikeTaldevo()
    {
        PlayerPrefs.SetString("ponudaFollow0", "sss");
       
        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("LikeTaldevo"));
        }
        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("LikeTaldevo"));
        }

        // Refreshing before the reward dialog hides the claimed offer. If it was the last one,
        // this also starts the delayed close of this dialog.
        PodesiPonude();

        kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("LikeTaldevo"));
        kontrolaProtoka.UpaliRewardDijalog();
    }

    /// <summary>
    /// Same sequence as UspesanLikeTaldevo, with key ponudaFollow1 and entry "LikePets".
    /// </summary>
    public void UspesanLikePets()
    {
        PlayerPrefs.SetString("ponudaFollow1", "sss");
   
        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("LikePets"));
        }
        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("LikePets"));
        }

        PodesiPonude();

        kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("LikePets"));
        kontrolaProtoka.UpaliRewardDijalog();
    }

    /// <summary>
    /// Same sequence, with key ponudaFollow2 and entry "YTSubscribe".
    /// </summary>
    public void UspesanYTSubscribe()
    {
        PlayerPrefs.SetString("ponudaFollow2", "sss");
       
        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("YTSubscribe"));
        }
        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("YTSubscribe"));
        }

        PodesiPonude();

        kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("YTSubscribe"));
        kontrolaProtoka.UpaliRewardDijalog();
    }

    /// <summary>
    /// Same sequence, with key ponudaFollow3 and entry "TWFollow".
    /// </summary>
    public void UspesanTWFollow()
    {
        PlayerPrefs.SetString("ponudaFollow3", "sss");
    
        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("TWFollow"));
        }
        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("TWFollow"));
        }

        PodesiPonude();

        kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("TWFollow"));
        kontrolaProtoka.UpaliRewardDijalog();
    }

    /// <summary>
    /// Same sequence, with key ponudaFollow4 and entry "ViberFollow".
    /// </summary>
    public void UspesanViberFollow()
    {
        PlayerPrefs.SetString("ponudaFollow4", "sss");
      
        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("ViberFollow"));
        }
        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("ViberFollow"));
        }

        PodesiPonude();

        kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("ViberFollow"));
        kontrolaProtoka.UpaliRewardDijalog();
    }

    /// <summary>
    /// Same sequence, with key ponudaFollow5 and entry "VKFollow".
    /// </summary>
    public void UspesanVKFollow()
    {
        PlayerPrefs.SetString("ponudaFollow5", "sss");
      
        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("VKFollow"));
        }
        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("VKFollow"));
        }

        PodesiPonude();

        kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("VKFollow"));
        kontrolaProtoka.UpaliRewardDijalog();
    }

    /// <summary>
    /// Same sequence, with key ponudaFollow6 and entry "LineFollow".
    /// </summary>
    public void UspesanLineFollow()
    {
        PlayerPrefs.SetString("ponudaFollow6", "sss");
       
        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("LineFollow"));
        }
        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("LineFollow"));
        }

        PodesiPonude();

        kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("LineFollow"));
        kontrolaProtoka.UpaliRewardDijalog();
    }

    /// <summary>
    /// Same sequence, with key ponudaFollow7 and entry "InstagramFollow".
    /// </summary>
    public void UspesanInstagramFollow()
    {
        PlayerPrefs.SetString("ponudaFollow7", "sss");
      
        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("InstagramFollow"));
        }
        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("InstagramFollow"));
        }

        PodesiPonude();

        kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("InstagramFollow"));
        kontrolaProtoka.UpaliRewardDijalog();
    }

    /// <summary>
    /// Same sequence, with key ponudaFollow8 and entry "TelegramFollow".
    /// </summary>
    public void UspesanTelegramFollow()
    {
        PlayerPrefs.SetString("ponudaFollow8", "sss");
      
        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("TelegramFollow"));
        }
        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("TelegramFollow"));
        }

        PodesiPonude();

        kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("TelegramFollow"));
        kontrolaProtoka.UpaliRewardDijalog();
    }

    /// <summary>
    /// Returning to the app after a tapped action counts as completing it. Only the resume event
    /// (paused == false) is handled, and only the first pending flag in this order is rewarded. The
    /// flag is cleared before granting, so a later resume does not pay the same offer twice.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (pauza)
        {
            if (!paused)
            {
                if (poceoFBLike1)
                {
                    Debug.Log("**** uspesan fb1 like ****");
                    poceoFBLike1 = false;
                    UspesanLikeTaldevo();
                    
                }
                else if (poceoFBLike2)
                {
                    Debug.Log("**** uspesan fb2 like ****");
                    poceoFBLike2 = false;
                   
                    UspesanLikePets();
                   
                }
                else if (poceoYTLike)
                {
                    Debug.Log("**** uspesan yt like ****");
                    poceoYTLike = false;

                    UspesanYTSubscribe();
                   
                }
                else if (poceoTwitterLike)
                {
                    Debug.Log("**** uspesan tw like ****");
                    poceoTwitterLike = false;

                    UspesanTWFollow();
                    
                }
                else if (poceoViberLike)
                {
                    Debug.Log("**** uspesan vib like ****");
                    poceoViberLike = false;

                    UspesanViberFollow();

                }
                else if (poceoVKLike)
                {
                    Debug.Log("**** uspesan vk like ****");
                    poceoVKLike = false;

                    UspesanVKFollow();
                   
                }
                else if (poceoLineLike)
                {
                    Debug.Log("**** uspesan line like ****");
                    poceoLineLike = false;

                    UspesanLineFollow();
                   
                }
                else if (poceoInstagramLike)
                {
                    Debug.Log("**** uspesan insta like ****");
                    poceoInstagramLike = false;

                    UspesanInstagramFollow();
                   
                }
                else if (poceoTelegramLike)
                {
                    Debug.Log("**** uspesan tel like ****");
                    poceoTelegramLike = false;

                    UspesanTelegramFollow();
                   
                }
                // Runs on every resume, even with nothing pending. After a reward it runs a second
                // time, because each Uspesan method already refreshed.
                PodesiPonude();
            }
        }
    }

    /// <summary>
    /// Sums the coin values of offers that are available and unclaimed, keyed by RedniBroj. For
    /// example, available unclaimed entries worth 50, 100 and 25 give "175"; if all are claimed or
    /// unavailable, the result is "0".
    /// </summary>
    public string VratiBrojKoinaZaFollow()
    {
        int mult = 0;
        for (int i = 0; i < sorter.Length; i++)
        {
            int id = sorter[i].RedniBroj;
            if (PlayerPrefs.HasKey("ponudaFollow" + id.ToString()) || !sorter[i].imaAppInstaliranu)
            { }
            else
            {
                mult += sorter[i].vrednostNovcici;
            }
        }

        return mult.ToString();
    }

    /// <summary>
    /// Same as VratiBrojKoinaZaFollow, but sums diamond values.
    /// </summary>
    public string VratiBrojDijamanataZaFollow()
    {
        int mult = 0;
        for (int i = 0; i < sorter.Length; i++)
        {
            int id = sorter[i].RedniBroj;
            if (PlayerPrefs.HasKey("ponudaFollow" + id.ToString()) || !sorter[i].imaAppInstaliranu)
            { }
            else
            {
                mult += sorter[i].vrednostDijmanti;
            }
        }

        return mult.ToString();
    }

    /// <summary>
    /// Counts offers that are available and not yet claimed, with the same key test as the sums.
    /// PodesiPonude closes the dialog when this is 0.
    /// </summary>
    public int PrebrojAktivnePonude()
    {
        int mult = 0;
        for (int i = 0; i < sorter.Length; i++)
        {
            int id = sorter[i].RedniBroj;
            if (PlayerPrefs.HasKey("ponudaFollow" + id.ToString()) || !sorter[i].imaAppInstaliranu)
            { }
            else
            {
                mult++;
            }
        }

        return mult;
    }

    /// <summary>
    /// Shows or hides each offer, then resizes the dialog from the number shown. brojac 8 or 9 is
    /// treated as 7, and the height is (brojac - 1) * 0.61, plus 0.61 below 3. For example, 1 gives
    /// 0.61, 2 and 3 both give 1.22, 5 gives 2.44, and 9 gives 3.66. It needs a
    /// PodesiVelicinuDijaloga component on the same GameObject.
    /// </summary>
    void PodesiPonude()
    {
        float podesiGa = 0f;

        int Ukupnoaktivnihponuda = PrebrojAktivnePonude();
        Debug.Log("brojAktPon: " + Ukupnoaktivnihponuda);

        // With nothing left to show, it cancels any pending close and starts a fresh one, skipping
        // the resize.
        if (Ukupnoaktivnihponuda == 0)
        {
            StopCoroutine("zatvoriDijalog");
            StartCoroutine("zatvoriDijalog");
            return;
        }


        int brojac = 0;
        for (int i = 0; i < sveponude.Length; i++)
        {
           
            // Keys by array position i, while the counting methods key by RedniBroj. The shown
            // offers and the count agree when each sorter[i].RedniBroj equals i.
            if (PlayerPrefs.HasKey("ponudaFollow" + i.ToString()) || !sorter[i].imaAppInstaliranu)
            {
                sveponude[i].gameObject.SetActive(false);
            }
            else
            {
                sveponude[i].gameObject.SetActive(true);
                brojac++;
            }

        }

        // Only 8 and 9 are mapped to 7, which caps the height for those counts.
        if (brojac == 8 || brojac == 9)
        { brojac = 7; }

        podesiGa = (brojac - 1) * 0.61f;
        if (brojac < 3)
        { podesiGa += 0.61f; }

        this.gameObject.GetComponent<PodesiVelicinuDijaloga>().PodesiVisinu(podesiGa);
    }

    /// <summary>
    /// Writes the coin or diamond value into each offer's text and shows the matching icon,
    /// following Konstante.coinsShop as it stands when the dialog is enabled.
    /// </summary>
    void PodesiKoineIliDijamantPonudu()
    {
        for (int i = 0; i < sorter.Length; i++)
        {
            if (Konstante.coinsShop)
            {
                sorter[i].vrednostTXT.text = sorter[i].vrednostNovcici.ToString();
                sorter[i].icoDiamonds.SetActive(false);
                sorter[i].icoCoin.SetActive(true);
            }
            else
            {
                sorter[i].vrednostTXT.text = sorter[i].vrednostDijmanti.ToString();
                sorter[i].icoDiamonds.SetActive(true);
                sorter[i].icoCoin.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Treats an offer as available when a PlayerPrefs key named by its kljucZaApp exists; nothing
    /// else is checked. "Subscribe" and "DefaultShare" are created first, so any entry using either
    /// key is always available. The result is refreshed on every enable.
    /// </summary>
    public void ProveriInstaliraneApp()
    {
        if (!PlayerPrefs.HasKey("Subscribe"))
        { 
            PlayerPrefs.SetString("Subscribe", "sss"); }

        if (!PlayerPrefs.HasKey("DefaultShare"))
        { 
            PlayerPrefs.SetString("DefaultShare", "sss"); }

        for (int i = 0; i < sorter.Length; i++)
        {
            if (!PlayerPrefs.HasKey(sorter[i].kljucZaApp))
            {
                sorter[i].imaAppInstaliranu = false;
            }
            else
            {
                sorter[i].imaAppInstaliranu = true;
            }
        }

    }

    /// <summary>
    /// Finds the first entry whose ime_Elementa equals the given name and returns its value in the
    /// current currency. If no name matches, idObj stays 0 and the first entry's value is returned.
    /// An empty sorter throws on the index.
    /// </summary>
    int NadjiIndkesDugmetaIVratiVrednost(string ime)
    {
        int idObj = 0;
        for (int i = 0; i < sorter.Length; i++)
        {
            if (sorter[i].ime_Elementa == ime)
            {
                idObj = i;
                break;
            }
        }

        int vrednost = 0;
        if (Konstante.coinsShop)
        {
            vrednost = sorter[idObj].vrednostNovcici;
        }
        else
        {
            vrednost = sorter[idObj].vrednostDijmanti;
        }
        return vrednost;
    }

    /// <summary>
    /// Integer form of the sums above. The currency comes from the argument, not from
    /// Konstante.coinsShop, with the same availability and claimed test.
    /// </summary>
    public int VratiVrednostSvihDostupnihPonuda(bool koini)
    {
        int mult = 0;
        if (koini)
        {
            for (int i = 0; i < sorter.Length; i++)
            {
                int id = sorter[i].RedniBroj;
                if (PlayerPrefs.HasKey("ponudaFollow" + id.ToString()) || !sorter[i].imaAppInstaliranu)
                { }
                else
                {
                    mult += sorter[i].vrednostNovcici;
                }
            }
        }
        else
        {
            for (int i = 0; i < sorter.Length; i++)
            {
                int id = sorter[i].RedniBroj;
                if (PlayerPrefs.HasKey("ponudaFollow" + id.ToString()) || !sorter[i].imaAppInstaliranu)
                { }
                else
                {
                    mult += sorter[i].vrednostDijmanti;
                }
            }
        }

        return mult;
    }

    /// <summary>
    /// on == 0 records the name in pom and sets the animator's "dugmePritisnuto" to true. Any other
    /// value sets it to false on the object recorded in pom and ignores arg. Objects without an
    /// Animator are skipped.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0) //on
        { pom = arg;
          if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                { GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true); }
          
        }
        else {

            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            { GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false); }
        
        }
        
    }

    #endregion

    #region pomocne

    /// <summary>
    /// One offer entry as edited in the inspector. It holds the lookup name, the key suffix, both
    /// reward values, the value label and icons, and the PlayerPrefs key that decides availability.
    /// </summary>
    [Serializable]
    public class Sorter
    {
        /// <summary>
        /// Name that NadjiIndkesDugmetaIVratiVrednost matches, such as "LikeTaldevo"; it is not the
        /// name of the tapped object.
        /// </summary>
        public string ime_Elementa;
        /// <summary>
        /// Suffix of the "ponudaFollow" claim key used by the counting and sum methods.
        /// </summary>
        public int RedniBroj;

        public int vrednostNovcici;
        public int vrednostDijmanti;
        public TextMesh vrednostTXT;

        public GameObject icoCoin;
        public GameObject icoDiamonds;

        /// <summary>
        /// PlayerPrefs key whose presence marks the offer available; it is copied into
        /// imaAppInstaliranu on enable.
        /// </summary>
        public string kljucZaApp;
        public bool imaAppInstaliranu;
    }

    /// <summary>
    /// Gives the generic ReorderableArray a concrete type so the sorter field can be serialized and
    /// shown with the Reorderable attribute.
    /// </summary>
    [Serializable]
    public class SorterFinal : ReorderableArray<Sorter> { }

    /// <summary>
    /// Casts a physics ray of length 30 from the HUD camera through the screen point, so buttons
    /// need 3D colliders. It returns the name of the hit transform, or an empty string on a miss.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit raycastHit;
        Ray mTachRay = HudCamera.ScreenPointToRay(tach + new Vector3(0f, 0f, 4.71f));
        if (Physics.Raycast(mTachRay, out raycastHit, 30f))
            return raycastHit.transform.name;
        return string.Empty;
    }
  

    #endregion
}
