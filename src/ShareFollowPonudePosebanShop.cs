/*
 * Runs a shop dialog of follow offers on social services and pays a one-time coin or diamond
 * reward for each. OnEnable marks which offers are available from PlayerPrefs keys, sets the
 * labels to coins or diamonds, and lays out the visible rows. Update turns mouse presses on a HUD
 * camera into clicks by object name. A click sends a request to a "Komunikacija" object and sets
 * one pending flag. When the app resumes from pause, that flag grants the reward, stores a
 * "ponudaFollowN" key so the offer is hidden from then on, and rebuilds the layout.
 */
using UnityEngine;
using System.Collections;
using Facebook.Unity;
using System.Collections.Generic;
using Malee;


public class ShareFollowPonudePosebanShop : MonoBehaviour
{
    /// <summary>
    /// Used to close every dialog without animation and to set up and show the reward dialog after
    /// a grant.
    /// </summary>
    public KontrolaProtokaKrozEkraneZaShop kontrolaProtoka;

    public KontrolaZvuka kontrolaZvuka;

    /// <summary>
    /// Receives the coin or diamond increase for a completed follow, picked by Konstante.coinsShop.
    /// </summary>
    public CoinsKontroler coinsKontroler;

    public Camera HudCamera;

    /// <summary>
    /// Name of the collider hit when the mouse went down. A click only counts if the release hits
    /// an object with the same name.
    /// </summary>
    string rez2dKamera;

    /// <summary>
    /// True while a slider is being dragged. The next mouse release then only ends the press
    /// animation and is not treated as a click.
    /// </summary>
    bool aktivanSlajder;
    public ShopZaCoinsPosebanEkran shopZaCoins;


    /// <summary>
    /// Pending-action flags. SetujSveNaFalse clears them all before one is set, so at most one is
    /// pending, and OnApplicationPause consumes it when the app resumes.
    /// </summary>
    bool poceoFBLike1 = false;
    bool poceoFBLike2 = false;
    bool poceoYTLike;
    bool poceoTwitterLike;
    bool poceoViberLike;
    bool poceoVKLike;
    bool poceoLineLike;
    bool poceoInstagramLike;
    bool poceoTelegramLike;

    /// <summary>
    /// Set in Start, so a pause or resume before Start has run cannot grant a reward.
    /// </summary>
    bool pauza;



    /// <summary>
    /// One configured offer. RedniBroj N pairs it with the PlayerPrefs key "ponudaFollowN" that
    /// marks it claimed, and imaAppInstaliranu is recomputed from kljucZaApp on every OnEnable.
    /// </summary>
    [System.Serializable]
    public class Sorter
    {
        public string ime_Elementa;
        public int RedniBroj;
        public int vrednostNovcici;
        public int vrednostDijmanti;
        public TextMesh vrednostTXT;
        public GameObject icoCoin;
        public GameObject icoDiamonds;
        public string kljucZaApp;
        public bool imaAppInstaliranu;
    }

    /// <summary>
    /// Offer rows, matched to sorter entries by array position in PodesiPonude, so both arrays must
    /// list offers in the same order.
    /// </summary>
    public Transform[] sveponude;
    public Transform[] holderiZaPonude;

    /// <summary>
    /// Editor-reorderable list of offers. Lookups by name, sums and layout all iterate it.
    /// </summary>
    [Reorderable]
    public SorterFinal sorter;

    [System.Serializable]
    public class SorterFinal : ReorderableArray<Sorter> { }

      private  void Start()
    {
        pauza = true;
      
    }

    /// <summary>
    /// Order matters here: availability is refreshed first, because both the labels and
    /// PodesiPonude read imaAppInstaliranu. If nothing is available, PodesiPonude closes the dialog
    /// right away.
    /// </summary>
    private void OnEnable()
    {
        ProveriInstaliraneApp();
        PodesiKoineIliDijamantPonudu();
        Konstante.dialogActive = true;
        PodesiPonude();
    }

    void ResetujStanja()
    {

    }

    /// <summary>
    /// Waits one frame before closing, so the close runs outside the click or enable that requested
    /// it.
    /// </summary>
    private IEnumerator zatvoriDijalog()
    {
        yield return null;
        kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
    }

    /// <summary>
    /// Passing true blocks clicks at once. Passing false clears the block only after 0.1 s, so a
    /// release that comes just after a drag ends is still ignored. Restarting the coroutine makes
    /// repeated calls measure from the last one.
    /// </summary>
    public void AktivanSlajder(bool arg)
    {
        if (arg) aktivanSlajder = arg;
        else
        {
            StopCoroutine("OdblokirajKlik");
            StartCoroutine("OdblokirajKlik");
        }
    }

    IEnumerator OdblokirajKlik()
    {
        yield return new WaitForSeconds(0.1f);
        aktivanSlajder = false;
    }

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
	/// Clears the global dialog flag and lets the coin shop refresh its buttons once this dialog is
	/// hidden.
	/// </summary>
	private void OnDisable()
	{
        Konstante.dialogActive = false;
        shopZaCoins.PodesiDugmicePosleProvere();
	}

    // Update is called once per frame
    void Update()
    {
        // Escape is ignored while Konstante.prikazanNativeInterstitial is set. When
        // Konstante.Chartboost is set, Escape asks Komunikacija to remove that overlay instead of
        // closing this dialog.
        if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.prikazanNativeInterstitial)
        {
            if (Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else StartCoroutine("zatvoriDijalog");
        }

        // The press shows the button's pressed animation unless a slider drag is active. The
        // release always clears it through the name stored in pom.
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            if (!aktivanSlajder)
                AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string nakonPomeranja = RaycastFunct2DCamera(Input.mousePosition);
            // This release ends a drag: the flag is reset here, so the next press and release
            // counts as a click again.
            if (aktivanSlajder)
            {
                aktivanSlajder = false;
                AnimacijaDugmeta(rez2dKamera, 1);
                return;
            }
            // Press and release must hit the same name, so dragging off a button cancels the
            // click. Two empty strings also match, which passes an empty name that no branch of
            // KlikNa2DObjekat handles.
            if (rez2dKamera == nakonPomeranja)
            {
                KlikNa2DObjekat(nakonPomeranja);
            }

            AnimacijaDugmeta(rez2dKamera, 1);

        }
    }

    /// <summary>
    /// Plays interface sound 0 for any released name, even one that matches no branch. Polje1
    /// through Polje9 map in order to the success handlers that write ponudaFollow0 through
    /// ponudaFollow8.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        kontrolaZvuka.PustiZvukInterface(0);
        if (imeObjekta == "xDugmeSharePonude")
        {
            StartCoroutine("zatvoriDijalog");
        }
        else if (imeObjekta == "Polje1")
        {
            // With no network only a toast is requested and no flag is set, so returning to the
            // app grants nothing. When online the flag is set even if Komunikacija is absent.
            if (Konstante.ImaNet)
            {
                // Clears any earlier pending action, so only the most recently clicked offer can
                // be granted on resume.
                SetujSveNaFalse();
                poceoFBLike1 = true;
                if (GameObject.Find("Komunikacija") != null)
                {
                    // SendMessage passes the action name as a string argument. The exact method
                    // names RazneFunkcije and LogujFirebase must exist on a component of
                    // Komunikacija.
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
        else if (imeObjekta == "Polje2")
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
        else if (imeObjekta == "Polje3")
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
        else if (imeObjekta == "Polje4")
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
        else if (imeObjekta == "Polje5")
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
        else if (imeObjekta == "Polje6")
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
        else if (imeObjekta == "Polje7")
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
        else if (imeObjekta == "Polje8")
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
        else if (imeObjekta == "Polje9")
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
    /// Grant sequence shared by every success handler: mark the offer claimed, add its value in the
    /// active currency, hide it through PodesiPonude, then show the reward dialog with the same
    /// value.
    /// </summary>
    public void UspesanLikeTaldevo()
    {
        // Only the presence of the key is ever checked (HasKey), so the stored string does not
        // matter.
        PlayerPrefs.SetString("ponudaFollow0","sss");
        if (Konstante.coinsShop)
        {
            coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("LikeTaldevo"));
        }
        else
        {
            coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("LikeTaldevo"));
        }
        PodesiPonude();
        // The value is looked up a second time. It matches the amount granted above because
        // Konstante.coinsShop is read the same way in both calls.
        kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("LikeTaldevo"));
        kontrolaProtoka.UpaliRewardDijalog();
    }

    public void UspesanLikePets()
    {
        PlayerPrefs.SetString("ponudaFollow1","sss");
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

    public void UspesanYTSubscribe()
    {
        PlayerPrefs.SetString("ponudaFollow2","sss");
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

    public void UspesanTWFollow()
    {
        PlayerPrefs.SetString("ponudaFollow3","sss");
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
    /// Called with paused false when the app returns to the foreground, which is taken as the user
    /// coming back from the opened service. The if/else chain grants at most one reward per resume,
    /// in flag order.
    /// </summary>
    private void OnApplicationPause(bool paused)
    {
        if(pauza)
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
                // Runs on every resume, even with nothing pending. After a grant it is the second
                // layout pass, since each success handler already calls PodesiPonude.
                PodesiPonude();
            }
        }
    }

    /// <summary>
    /// Sums the coin values of offers that are unclaimed and available, returned as text. Two such
    /// offers worth 50 and 100 give "150"; none gives "0".
    /// </summary>
    public string VratiBrojKoinaZaFollow()
    {
        int returnInt = 0;
        for(int i = 0; i < sorter.Length;i++)
        {
            int redniBroj = sorter[i].RedniBroj;
            if (!PlayerPrefs.HasKey("ponudaFollow"+ redniBroj)&&sorter[i].imaAppInstaliranu)
            {
                returnInt += sorter[i].vrednostNovcici;
            }
        }
        return returnInt.ToString();
    }

    public string VratiBrojDijamanataZaFollow()
    {
        int returnInt = 0;
        for (int i = 0; i < sorter.Length; i++)
        {
            int redniBroj = sorter[i].RedniBroj;
            if (!PlayerPrefs.HasKey("ponudaFollow" + redniBroj)&&sorter[i].imaAppInstaliranu)
            {
                returnInt += sorter[i].vrednostDijmanti;
            }
        }
        return returnInt.ToString();
    }

    /// <summary>
    /// Counts unclaimed, available offers with the same test as the sums. PodesiPonude uses a zero
    /// count to close the dialog.
    /// </summary>
    public int PrebrojAktivnePonude()
    {
        int returnInt = 0;
        for (int i = 0; i < sorter.Length; i++)
        {
            int redniBroj = sorter[i].RedniBroj;
            if (!PlayerPrefs.HasKey("ponudaFollow" + redniBroj)&&sorter[i].imaAppInstaliranu)
            {
                returnInt++;
            }
        }
        return returnInt;
    }

    /// <summary>
    /// Shows a row when its offer is unclaimed and available, then passes a height reduction to
    /// PodesiVelicinuDijaloga. Each shown row past the first adds 0.61, and 8 or 9 rows count as 7.
    /// One row gives 0.61, two give 1.22, five give 2.44, and nine give 3.66.
    /// </summary>
    void PodesiPonude()
    {
        float reduction = 0;
        int brojAktPon = PrebrojAktivnePonude();
        Debug.Log("brojAktPon: " + brojAktPon);
        // With nothing left to show the dialog closes, and the coroutine is restarted so repeated
        // calls close it only once.
        if (brojAktPon == 0)
        {
            StopCoroutine("zatvoriDijalog");
            StartCoroutine("zatvoriDijalog");
            return;
        }

        int sviPrikazani = 0;
        for (int i = 0; i < sveponude.Length; i++)
        {
            // Uses the array position i for the key, where the counting methods use RedniBroj, so
            // the row test and the count agree only when each RedniBroj equals its index.
            if (!PlayerPrefs.HasKey("ponudaFollow" + i) && sorter[i].imaAppInstaliranu)
            {
                sveponude[i].gameObject.SetActive(true);
                sviPrikazani++;
            }
            else sveponude[i].gameObject.SetActive(false);
        }
        if (sviPrikazani == 8 || sviPrikazani == 9)
        {
            sviPrikazani = 7;
        }
        reduction = (sviPrikazani - 1) * 0.61f;
        // Below three rows one extra step is added, so one and two visible rows both yield 1.22 or
        // 0.61 respectively rather than 0 and 0.61. Two rows and three rows give the same 1.22.
        if (sviPrikazani < 3)
            reduction += 0.61f;

        this.gameObject.GetComponent<PodesiVelicinuDijaloga>().PodesiVisinu(reduction);
    }

    /// <summary>
    /// Each entry shows either its coin or diamond value and the matching icon, depending on
    /// Konstante.coinsShop. Entries need vrednostTXT, icoCoin and icoDiamonds assigned.
    /// </summary>
    void PodesiKoineIliDijamantPonudu()
    {
        for(int i = 0;i< sorter.Length; i++)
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
    /// The two keys are written before the loop, so any entry whose kljucZaApp is "Subscribe" or
    /// "DefaultShare" always counts as available. Every other entry is available only if its key is
    /// present.
    /// </summary>
    public void ProveriInstaliraneApp()
    {
        if (!PlayerPrefs.HasKey("Subscribe"))
        {
            PlayerPrefs.SetString("Subscribe", "sss");
        }

        if (!PlayerPrefs.HasKey("DefaultShare"))
        {
            PlayerPrefs.SetString("DefaultShare", "sss");
        }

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
    /// Linear search by ime_Elementa, taking the first match. If no name matches, index stays 0 and
    /// the first entry's value is returned. The result is the coin or diamond value, chosen by
    /// Konstante.coinsShop.
    /// </summary>
    int NadjiIndkesDugmetaIVratiVrednost(string ime)
    {
        int index = 0;
        for (int i = 0; i < sorter.Length; i++)
        {
            if (sorter[i].ime_Elementa == ime)
            {
                index = i;
                break;
            }
        }
        int vrednost = 0;
        if (Konstante.coinsShop) vrednost = sorter[index].vrednostNovcici;
        else vrednost = sorter[index].vrednostDijmanti;

        return vrednost;
    }

    /// <summary>
    /// Same filter as VratiBrojKoinaZaFollow, but returns an int, and the caller picks the currency
    /// through koini instead of Konstante.coinsShop.
    /// </summary>
    public int VratiVrednostSvihDostupnihPonuda(bool koini)
    {
        int returnInt = 0;
        if (koini)
        {
            for (int i = 0; i < sorter.Length; i++)
            {
                int redniBroj = sorter[i].RedniBroj;
                if (!PlayerPrefs.HasKey("ponudaFollow" + redniBroj) && sorter[i].imaAppInstaliranu)
                {
                    returnInt += sorter[i].vrednostNovcici;
                }
            }

            return returnInt;
        }
        else
        {
            for (int i = 0; i < sorter.Length; i++)
            {
                int redniBroj = sorter[i].RedniBroj;
                if (!PlayerPrefs.HasKey("ponudaFollow" + redniBroj) && sorter[i].imaAppInstaliranu)
                {
                    returnInt += sorter[i].vrednostDijmanti;
                }
            }

            return returnInt;
        }
    }

    /// <summary>
    /// Name of the object pressed last. The release call animates this name and ignores its own
    /// argument, so the button that went down is the one released.
    /// </summary>
    string pom = string.Empty;

    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            // The object is found by name on each call, so any active object with the same name
            // can receive the animation. Objects without an Animator are skipped.
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    /// <summary>
    /// Casts a physics ray from HudCamera through the screen point, up to 30 units, and returns the
    /// name of the transform hit, or an empty string if there is no hit. Only 3D colliders are hit,
    /// so buttons need them.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;

        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        else
            return string.Empty;

    }
}
