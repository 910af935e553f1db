/*
 * Runs a manicure screen where the player paints nails, drags stickers onto fingers and drops
 * rings onto fingers, switching between far and per-finger zoomed views held in one StanjaManikir
 * value. Update turns pointer input into raycast hits on named colliders, and KlikNa3DObjekat
 * dispatches quick clicks by object name, while a short press-and-hold starts a ring or sticker
 * drag that ends in ZavrshiPrsten or ZavrshiStiker. PodesiStanje is the single place that maps the
 * current state onto animators, zoom buttons, finger colliders and tab objects, so every state
 * change is followed by a call to it. The selected polish, sticker and ring, and the rings placed
 * on fingers, are read from and written to PlayerPrefs. A first-run tutorial, kept in static
 * fields, gates which clicks and drags are accepted at each numbered step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// MonoBehaviour that owns the manicure view; it deactivates its own GameObject to open sub-menus
/// or the posing screen, and OnEnable rebuilds everything from PlayerPrefs when it is shown again.
/// </summary>
public class MainMenuManikir : MonoBehaviour
{
    /// <summary>
    /// Current view: one of the far or zoomed polish states, the far or zoomed sticker states, or
    /// Prstenje for rings; changes here take visible effect only once PodesiStanje runs.
    /// </summary>
    private StanjaManikir trenutnoStanjeManikir = StanjaManikir.LakZumirano1;
    public GameObject[] lakoviObjekti, bojeLakovaObjekti, prstenjeObjekti, bojePrstenjaObjekti; //lakovi, prstenje
    public KontrolaZvuka sounds;
    public SpriteRenderer stickerSprite;
    public GameObject dialog1, dialog2;
    /// <summary>
    /// Names of the colliders hit by the HUD-camera and main-camera raycasts at mouse-down, kept so
    /// mouse-up can check whether the release landed on the same object.
    /// </summary>
    private string rez2dKamera, rez3dKamera;
    public Camera HudCamera, MainCamera;
    /// <summary>
    /// Real time of the last mouse-down; a release within 0.15 s of it on the same object counts as
    /// a click.
    /// </summary>
    private float vremeKlika;
    public GameObject[] itemiMeni;
    /// <summary>
    /// True between mouse-down and mouse-up; the hold coroutines check it after their delay to
    /// decide whether a drag should start.
    /// </summary>
    private bool drziPristisnuto;
    /// <summary>
    /// True while a ring is being dragged; Update moves the ring holder each frame and mouse-up
    /// ends the drag through ZavrshiPrsten.
    /// </summary>
    private bool poceoPrsten;
    /// <summary>
    /// Local positions the ring and sticker holders snap back to after a drop, captured by
    /// PocetnePozicije.
    /// </summary>
    private Vector3 pocetnaPozLak, pocetnaPozPrsten, pocetnaPozStiker;
    /// <summary>
    /// True while the remove-ring marker is shown on a finger; most other clicks then only cancel
    /// it.
    /// </summary>
    private bool poceoBrisanjePrstena;
    /// <summary>
    /// Finger index (0 to 3) whose ring is about to be removed, chosen by PocniBrisanjePrstena and
    /// used to pick the marker and the PlayerPrefs slot.
    /// </summary>
    private int prstSaPrstenomKojiSeBrise = -1;
    /// <summary>
    /// Tutorial step, advanced from 1 to 15 by the step methods below; click handlers compare it
    /// with specific values to allow only the expected action.
    /// </summary>
    public static int stanjeTutorijalaManikir = 1;
    /// <summary>
    /// While true, most buttons are ignored unless the tutorial step matches the action they start.
    /// </summary>
    public static bool tutorijalManikirAktivan;
	public static int otverenManikirIzScene = 24;

    public GameObject[] kolajderiPrsti;
    public Animator donjiMeniAnimator;
    public GameObject dugmeZaOdzumiranje, dugmeZaZumiranje, dugmeZaNext;
    public GameObject lakiranjeObjekat, lakiranjeObjekat2, prstenjeObjekat;
    public GameObject lakiranjeAktivno, prstenjeAktivno, lakiranjeNeaktivno, prstenjeNeaktivno;
    public GameObject kontrolaLakiranja;
    private bool proveraPrstenaZaMisije; //za gasenje tutorijala iz misije

    //PRSTENJE
    public GameObject[] srcePrstenje, dijamantPrstenje, zlatnoPrstenje, obelezivaciPrstenje;
    public Transform prstenHolder;
    /// <summary>
    /// Ring type (0, 1 or 2) picked when a drag starts; it decides which ring models are tinted
    /// while dragging and is what gets saved when the ring is dropped on a finger.
    /// </summary>
    private int aktivanTipPrstena;
    public GameObject prstenIkonica;
    public GameObject[] brisaciPrstena;

    //STIKERI
    public Transform stikerHolder;
    /// <summary>
    /// World positions of the nail targets; sticker drops compare their distance to the first three
    /// of these.
    /// </summary>
    public Transform[] lokatoriNoktiju;
    private bool poceoStiker;
    private bool modZaStikere = false;
    public GameObject kontrolaStikera;

    public GameObject loaderMain;
    public GameObject dialogReset;
    public GameObject poziranjeEkran;

    public Animator cetkiceAnim;
    public Animator rukaHolderAnim;
    public Animator rukaAnim;
    /// <summary>
    /// Depth added when projecting the pointer for sticker hit tests; PodesiStanje sets it to 3.65
    /// in the far sticker view and 0.43 in every other state.
    /// </summary>
    public float offsetDistance = 0.43f;

    /// <summary>
    /// Name of the button pressed at mouse-down, kept so its press animation can be released at
    /// mouse-up.
    /// </summary>
    string pom = string.Empty;

    // Use this for initialization
    void Start()
    {
        //slanje flurry dogadjaja za ulazak u nails salon
        if (GameObject.Find("Komunikacija") != null)
        {
            // Reports entering the salon to a scene object named Komunikacija, if one exists.
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "usao_u_nail_salon");
        }

        // The tutorial runs only on the first visit: the key is written immediately, so any later
        // Start takes the else branch.
        if (!PlayerPrefs.HasKey("PrikazaoTutorijalManikir"))
        {
            PlayerPrefs.SetString("PrikazaoTutorijalManikir", "aaa");

            tutorijalManikirAktivan = true;

            stanjeTutorijalaManikir = 1;
            PocniTutorijal();
        }
        else
        { //tutorijal je vec prikazan
            tutorijalManikirAktivan = false;
        }

        // Marks that the salon was visited; the holders' rest positions are captured 0.1 s later
        // through Invoke.
        Konstante.BioUManikir = true;

        //postavi pocetne pozicije stikera i prstena
        Invoke("PocetnePozicije", 0.1f);
    }

    /// <summary>
    /// Records where the ring and sticker holders rest; it also runs on every mouse-down, so a drop
    /// always returns a holder to where it was when the press began.
    /// </summary>
    private void PocetnePozicije()
    {
        pocetnaPozPrsten = prstenHolder.localPosition;
        pocetnaPozStiker = stikerHolder.localPosition;
    }

    /// <summary>
    /// Lets other components switch the view; the state is applied immediately through
    /// PodesiStanje.
    /// </summary>
    public void PodesiExterno(StanjaManikir stanje)
    {
        trenutnoStanjeManikir = stanje;
        PodesiStanje();
    }

    /// <summary>
    /// Enables or disables every finger collider, which decides whether tapping a finger can zoom
    /// in on it.
    /// </summary>
    private void PostaviKojalderePrsti(bool stanje)
    {
        for (int i = 0; i < kolajderiPrsti.Length; i++)
        {
            kolajderiPrsti[i].SetActive(stanje);
        }
    }

    /// <summary>
    /// Applies trenutnoStanjeManikir to the whole screen in several passes; later passes can
    /// override earlier ones, for example the collider setting. For LakZumirano2: the menu animator
    /// gets 1, the hand holder gets 3 and the hand 3, only the zoom-out button is visible,
    /// offsetDistance is 0.43, the polish control is shown and the finger colliders end up
    /// disabled. Sticker states do not touch the tab objects at the end, so those keep whatever the
    /// last polish or ring state left.
    /// </summary>
    private void PodesiStanje()
    {
        if (trenutnoStanjeManikir == StanjaManikir.LakOdaljeno || trenutnoStanjeManikir == StanjaManikir.LakZumirano0 || trenutnoStanjeManikir == StanjaManikir.LakZumirano1 || trenutnoStanjeManikir == StanjaManikir.LakZumirano2 || trenutnoStanjeManikir == StanjaManikir.LakZumirano3 || trenutnoStanjeManikir == StanjaManikir.LakZumirano4)
        { //lakiranje je aktivno
            donjiMeniAnimator.SetInteger("StanjeMenija", 1);
            PostaviKojalderePrsti(true);
        }
        else if (trenutnoStanjeManikir == StanjaManikir.StikeriOdaljeno || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano0 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano1 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano2 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano3 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano4)
        { //stikeri su aktivni
            donjiMeniAnimator.SetInteger("StanjeMenija", 2);
            PostaviKojalderePrsti(true);
        }
        else if (trenutnoStanjeManikir == StanjaManikir.Prstenje)
        { //prstenje je aktivno
            donjiMeniAnimator.SetInteger("StanjeMenija", 3);
            PostaviKojalderePrsti(false);
        }

        // Far views and rings reset the hand to its overview pose; each zoomed state below picks a
        // hand-holder value equal to the finger index plus one (finger 0 gives 1, finger 4 gives
        // 5).
        if (trenutnoStanjeManikir == StanjaManikir.LakOdaljeno || trenutnoStanjeManikir == StanjaManikir.StikeriOdaljeno || trenutnoStanjeManikir == StanjaManikir.Prstenje)
        {
            rukaHolderAnim.SetInteger("StanjeFingers", 0);
            rukaAnim.SetInteger("StanjeRuka", 0);
            dugmeZaOdzumiranje.SetActive(false);
            dugmeZaZumiranje.SetActive(true);
            dugmeZaNext.SetActive(true);
        }
        else if (trenutnoStanjeManikir == StanjaManikir.LakZumirano0 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano0)
        {
            rukaHolderAnim.SetInteger("StanjeFingers", 1);
            rukaAnim.SetInteger("StanjeRuka", 3);
            dugmeZaOdzumiranje.SetActive(true);
            dugmeZaZumiranje.SetActive(false);
            dugmeZaNext.SetActive(false);
        }
        else if (trenutnoStanjeManikir == StanjaManikir.LakZumirano1 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano1)
        {
			Debug.Log ("LakZumirano1");
            rukaHolderAnim.SetInteger("StanjeFingers", 2);
            rukaAnim.SetInteger("StanjeRuka", 3);
            dugmeZaOdzumiranje.SetActive(true);
            dugmeZaZumiranje.SetActive(false);
            dugmeZaNext.SetActive(false);
        }
        else if (trenutnoStanjeManikir == StanjaManikir.LakZumirano2 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano2)
        {
            rukaHolderAnim.SetInteger("StanjeFingers", 3);
            rukaAnim.SetInteger("StanjeRuka", 3);
            dugmeZaOdzumiranje.SetActive(true);
            dugmeZaZumiranje.SetActive(false);
            dugmeZaNext.SetActive(false);
        }
        else if (trenutnoStanjeManikir == StanjaManikir.LakZumirano3 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano3)
        {
            rukaHolderAnim.SetInteger("StanjeFingers", 4);
            rukaAnim.SetInteger("StanjeRuka", 3);
            dugmeZaOdzumiranje.SetActive(true);
            dugmeZaZumiranje.SetActive(false);
            dugmeZaNext.SetActive(false);
        }
        else if (trenutnoStanjeManikir == StanjaManikir.LakZumirano4 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano4)
        {
            rukaHolderAnim.SetInteger("StanjeFingers", 5);
            rukaAnim.SetInteger("StanjeRuka", 3);
            dugmeZaOdzumiranje.SetActive(true);
            dugmeZaZumiranje.SetActive(false);
            dugmeZaNext.SetActive(false);
        }

        // The far sticker view uses a deeper projection for the sticker hit test than every other
        // view.
        if (trenutnoStanjeManikir == StanjaManikir.StikeriOdaljeno)
        {
            offsetDistance = 3.65f;
        }
        else
        {
            offsetDistance = 0.43f;
        }

        //logika za lak (prikazivanje boje lakova i sl)
        if (trenutnoStanjeManikir == StanjaManikir.LakZumirano0 || trenutnoStanjeManikir == StanjaManikir.LakZumirano1 || trenutnoStanjeManikir == StanjaManikir.LakZumirano2 || trenutnoStanjeManikir == StanjaManikir.LakZumirano3 || trenutnoStanjeManikir == StanjaManikir.LakZumirano4)
        {
            // Painting happens only when zoomed on a nail, so the polish control is active just
            // there and the fingers stop reacting to taps; in every far view and in sticker states
            // the colliders are switched back on.
            kontrolaLakiranja.SetActive(true);
            PostaviKojalderePrsti(false);
        }
        else if (trenutnoStanjeManikir == StanjaManikir.Prstenje)
        {
            PostaviKojalderePrsti(false);
        }
        else
        {
            kontrolaLakiranja.SetActive(false);
            PostaviKojalderePrsti(true);
        }

        //lakiranje postavljanje
        if (trenutnoStanjeManikir == StanjaManikir.LakOdaljeno || trenutnoStanjeManikir == StanjaManikir.LakZumirano0 || trenutnoStanjeManikir == StanjaManikir.LakZumirano1 || trenutnoStanjeManikir == StanjaManikir.LakZumirano2 || trenutnoStanjeManikir == StanjaManikir.LakZumirano3 || trenutnoStanjeManikir == StanjaManikir.LakZumirano4)
        {
            // Polish states show the polish tab as active and the polish objects, hiding the ring
            // objects.
            lakiranjeAktivno.SetActive(true);
            prstenjeAktivno.SetActive(false);
            lakiranjeNeaktivno.SetActive(false);
            prstenjeNeaktivno.SetActive(true);
            lakiranjeObjekat.SetActive(true);
            lakiranjeObjekat2.SetActive(true);
            prstenjeObjekat.SetActive(false);
        }
        // The ring state shows the mirror image: ring tab active, ring objects shown, polish
        // objects hidden.
        if (trenutnoStanjeManikir == StanjaManikir.Prstenje)
        {
            lakiranjeAktivno.SetActive(false);
            prstenjeAktivno.SetActive(true);
            lakiranjeNeaktivno.SetActive(true);
            prstenjeNeaktivno.SetActive(false);
            lakiranjeObjekat.SetActive(false);
            lakiranjeObjekat2.SetActive(false);
            prstenjeObjekat.SetActive(true);
        }
    }

    /// <summary>
    /// Runs each time the screen is shown again, for example after a sub-menu closes. Colliders are
    /// enabled first so PodesiStanje can then switch them off for states that need it, and the
    /// saved polish, sticker and ring choices are applied before the placed rings are rebuilt from
    /// PlayerPrefs.
    /// </summary>
    private void OnEnable()
    {
        PostaviKojalderePrsti(true);
        PodesiLak();
        PodesiStiker();
        PodesiPrsten();
        PodesiStanje();

        proveraPrstenaZaMisije = true;
        OsveziPrstenje();
    }

    /// <summary>
    /// Hides the painting control whenever this screen is hidden, so it cannot stay active over a
    /// sub-menu or the posing screen.
    /// </summary>
    private void OnDisable()
    {
        if (kontrolaLakiranja != null)
        {
            kontrolaLakiranja.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the brush matching KontrolaLakiranja.tipCetkice (the animator value is the brush
    /// number plus one) and the bottle for the saved polish index. The bottle slot is index modulo
    /// 3, shifted by 3 when the index is above 23 or even: index 7 gives slot 1, index 4 gives slot
    /// 4, index 25 gives slot 4. Only the shown bottle is tinted with the saved colour, so
    /// lakoviObjekti and bojeLakovaObjekti must line up index for index.
    /// </summary>
    private void PodesiLak()
    {
        //cetkice
        cetkiceAnim.SetInteger("StanjeCetkica", KontrolaLakiranja.tipCetkice + 1);

        int trenutnoSelektovanIndexLaka = PlayerPrefs.GetInt("TrenutnoSelektovanIndexLaka", 0);
		Debug.Log ("izabran lak je: " + trenutnoSelektovanIndexLaka);

        int tipLaka = trenutnoSelektovanIndexLaka % 3;

        //ako je novi lak
        if (trenutnoSelektovanIndexLaka > 23 || trenutnoSelektovanIndexLaka % 2 == 0)
        {
            // Second bottle group: slots 3 to 5 hold the shifted indices, and all other slots are
            // hidden.
            for (int i = 0; i < lakoviObjekti.Length; i++)
            {
                if (i < 3)
                {
                    lakoviObjekti[i].SetActive(false);
                }

                if (i == tipLaka + 3)
                {
                    lakoviObjekti[i].SetActive(true);

                    //postavi boju laka
                    Color hex = hexToColor(PlayerPrefs.GetString("TrenutnoSelektovanaBojaLaka", "D01F6CFF"));
                    bojeLakovaObjekti[i].GetComponent<Renderer>().material.color = hex;
                }
                else
                {
                    lakoviObjekti[i].SetActive(false);
                }
            }
        }
        else
        {
            // First bottle group: slots 0 to 2 hold the unshifted indices, and every other slot is
            // hidden.
            for (int i = 0; i < lakoviObjekti.Length; i++)
            {
                if (i == tipLaka)
                {
                    lakoviObjekti[i].SetActive(true);

                    //postavi boju laka
                    Color hex = hexToColor(PlayerPrefs.GetString("TrenutnoSelektovanaBojaLaka", "D01F6CFF"));
                    bojeLakovaObjekti[i].GetComponent<Renderer>().material.color = hex;
                }
                else
                {
                    lakoviObjekti[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Loads the selected sticker sprite by its number from Resources, for example index 3 loads
    /// "ResourcesManikir/Stickers/3"; Resources.Load returns null when no such sprite exists.
    /// </summary>
    private void PodesiStiker()
    {
        int trenutnoSelektovanIndexStikera = PlayerPrefs.GetInt("TrenutnoSelektovanIndexStikera", 0);
        stickerSprite.sprite = Resources.Load<Sprite>("ResourcesManikir/Stickers/" + trenutnoSelektovanIndexStikera);
        // Frees assets no longer referenced, such as the sprite this one replaced.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Shows only the ring model whose slot equals the saved ring index modulo 3 (index 5 gives
    /// slot 2) and tints it with the saved ring colour; prstenjeObjekti and bojePrstenjaObjekti
    /// must line up index for index.
    /// </summary>
    private void PodesiPrsten()
    {
        int trenutnoSelektovanIndexPrstena = PlayerPrefs.GetInt("TrenutnoSelektovanIndexPrstena", 0);

        int tipPrstena = trenutnoSelektovanIndexPrstena % 3;
        for (int i = 0; i < prstenjeObjekti.Length; i++)
        {
            if (i == tipPrstena)
            {
                prstenjeObjekti[i].SetActive(true);

                //postavi boju prstena
                Color hex = hexToColor(PlayerPrefs.GetString("TrenutnoSelektovanaBojaPrstena", "E1396DFF"));
                bojePrstenjaObjekti[i].GetComponent<Renderer>().material.color = hex;
            }
            else
            {
                prstenjeObjekti[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Converts an eight-digit hex string to a Color: "0x" and "#" are stripped, then the pairs are
    /// read as red, green, blue and alpha bytes. "#FF8000FF" becomes Color32(255, 128, 0, 255). A
    /// string shorter than eight digits after stripping throws from Substring, and a non-hex pair
    /// throws from byte.Parse.
    /// </summary>
    public static Color hexToColor(string hex)
    {
        hex = hex.Replace("0x", "");
        hex = hex.Replace("#", "");
        byte a = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte c = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        byte d = byte.Parse(hex.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
        // Color32 converts implicitly to Color, scaling each byte from 0 to 255 into 0 to 1.
        return new Color32(a, b, c, d);
    }

    #region prstenovi

    /// <summary>
    /// Coroutine, drzi se dugme za par sekundi i onda samo aktiviramo mod za rad sa prstenom (inace se u awake-u detektuje ak se ovde pritisky samo na sekundu)
    /// </summary>
    private IEnumerator ProveriDrzanjePrstena()
    {
        // A press counts as a hold only if it lasts 0.2 s; mouse-up stops this coroutine by name,
        // so shorter presses never start a ring drag.
        yield return new WaitForSeconds(0.2f);
        // The ring drag starts only in the ring view, so a hold elsewhere does nothing.
        if (drziPristisnuto)
        {
            if (trenutnoStanjeManikir == StanjaManikir.Prstenje)
            {
                PocniPrsten();
                poceoPrsten = true;
            }
        }
    }

    /// <summary>
    /// Kad klikne da selektuje sta hoce od prstenja
    /// </summary>
    private void PocniPrsten()
    {
        // Prepares a ring drag: the ring icon is hidden and every finger shows a preview of the
        // selected ring type (saved index modulo 3) in the saved colour, with the finger markers
        // shown. The three per-type arrays and the markers are iterated with srcePrstenje.Length
        // as the bound, so they must be at least that long.
        prstenIkonica.SetActive(false);
        int trenutnoSelektovanIndexPrstena = PlayerPrefs.GetInt("TrenutnoSelektovanIndexPrstena", 0);

        //boja prstena
        Color hex = hexToColor(PlayerPrefs.GetString("TrenutnoSelektovanaBojaPrstena", "E1396DFF"));

        // The type is stored so the drag preview and the final save use the same ring type.
        int tipPrstena = trenutnoSelektovanIndexPrstena % 3;
        aktivanTipPrstena = tipPrstena;
        if (tipPrstena == 0)
        {
            for (int i = 0; i < srcePrstenje.Length; i++)
            {
                srcePrstenje[i].SetActive(true);
                dijamantPrstenje[i].SetActive(false);
                zlatnoPrstenje[i].SetActive(false);
            }

            //podesi boje
            for (int i = 0; i < srcePrstenje.Length; i++)
            {
                // The coloured renderer is the grandchild of each ring object, reached through
                // child 0 twice; the same path is used throughout this region.
                srcePrstenje[i].transform.GetChild(0).transform.GetChild(0).GetComponent<Renderer>().material.color = hex;
            }
        }
        else if (tipPrstena == 1)
        {
            for (int i = 0; i < srcePrstenje.Length; i++)
            {
                srcePrstenje[i].SetActive(false);
                dijamantPrstenje[i].SetActive(true);
                zlatnoPrstenje[i].SetActive(false);
            }

            //podesi boje
            for (int i = 0; i < srcePrstenje.Length; i++)
            {
                dijamantPrstenje[i].transform.GetChild(0).GetChild(0).GetComponent<Renderer>().material.color = hex;
            }
        }
        else if (tipPrstena == 2)
        {
            for (int i = 0; i < srcePrstenje.Length; i++)
            {
                srcePrstenje[i].SetActive(false);
                dijamantPrstenje[i].SetActive(false);
                zlatnoPrstenje[i].SetActive(true);
            }

            //podesi boje
            for (int i = 0; i < srcePrstenje.Length; i++)
            {
                zlatnoPrstenje[i].transform.GetChild(0).GetChild(0).GetComponent<Renderer>().material.color = hex;
            }
        }

        //postavi objekte obelezavace na prstima
        for (int i = 0; i < srcePrstenje.Length; i++)
        {
            // Shows the markers whose positions Update and ZavrshiPrsten measure distances to.
            obelezivaciPrstenje[i].SetActive(true);
        }
    }

    /// <summary>
    /// Ends a ring drag: the pointer is projected at a fixed camera depth and the nearest of the
    /// first three markers is chosen. If the holder is above y 0.044 the ring is saved on that
    /// finger and a sound plays; otherwise OsveziPrstenje restores the saved rings over the
    /// preview. The holder then returns to its rest position.
    /// </summary>
    private void ZavrshiPrsten()
    {
        prstenIkonica.SetActive(true);

        float[] lokacije = new float[3];
        // Same projection and nearest-marker search as in Update, so the finger highlighted while
        // dragging is the finger that receives the ring.
        Vector3 point = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 3.915949f));
        lokacije[0] = Vector3.Distance(point, obelezivaciPrstenje[0].transform.position);
        lokacije[1] = Vector3.Distance(point, obelezivaciPrstenje[1].transform.position);
        lokacije[2] = Vector3.Distance(point, obelezivaciPrstenje[2].transform.position);

        // Picks the index of the smallest distance, with ties going to the lower index because
        // only strict less-than moves it. Distances 3.0, 1.5, 2.0 give 1; 3.0, 1.5, 0.5 give 2.
        int minimalniIndex = 0;
        if (lokacije[1] < lokacije[0])
        {
            minimalniIndex = 1;
            if (lokacije[2] < lokacije[1])
            {
                minimalniIndex = 2;
            }
        }
        else if (lokacije[2] < lokacije[0])
        {
            minimalniIndex = 2;
        }

        // The holder's world height decides a drop: above 0.044 it counts as placed on a finger,
        // at or below it the drop is discarded.
        if (prstenHolder.transform.position.y > 0.044f)
        {
            sounds.PustiZvuk(8);

            if (tutorijalManikirAktivan && stanjeTutorijalaManikir == 14)
            {
                PrevukaoPrstenTutorijal();
            }

            PostaviPrstenNaPrstIZapamti(minimalniIndex);
        }
        else
        {
            OsveziPrstenje();
        }

        // Reset happens whether or not the ring was placed, so the next drag starts from rest.
        prstenHolder.localPosition = pocetnaPozPrsten;
    }

    /// <summary>
    /// Saves a placed ring: key PostavljenNaPrst plus the finger number stores the ring type and
    /// PostavljenaBojaNaPrst plus the number stores the hex colour string, so dropping ring type 2
    /// on finger 1 writes PostavljenNaPrst1 = 2. A later drop on the same finger overwrites both.
    /// OsveziPrstenje then redraws all fingers from these keys.
    /// </summary>
    private void PostaviPrstenNaPrstIZapamti(int brojPrsta)
    {
        Debug.Log("postavi prsten na prst: " + brojPrsta);

        //upamti u sejvu
        PlayerPrefs.SetInt("PostavljenNaPrst" + brojPrsta, aktivanTipPrstena);

        //boja prstena
        string hex = PlayerPrefs.GetString("TrenutnoSelektovanaBojaPrstena", "E1396DFF");
        PlayerPrefs.SetString("PostavljenaBojaNaPrst" + brojPrsta, hex);

        OsveziPrstenje();
    }

    /// <summary>
    /// Clears ring slots 0 to 3 by writing -1, the value OsveziPrstenje reads as an empty finger,
    /// then redraws.
    /// </summary>
    private void SkloniSvoPrstenje()
    {
        for (int i = 0; i < 4; i++)
        {
            PlayerPrefs.SetInt("PostavljenNaPrst" + i, -1);
        }

        OsveziPrstenje();
    }

    /// <summary>
    /// Marks one finger as empty with -1 and redraws.
    /// </summary>
    private void SkloniPrstenSaPrsta(int brojPrsta)
    {
        PlayerPrefs.SetInt("PostavljenNaPrst" + brojPrsta, -1);

        OsveziPrstenje();
    }

    /// <summary>
    /// Rebuilds the visible rings purely from PlayerPrefs: every ring model is hidden, then for
    /// each finger with a saved type 0, 1 or 2 the matching model is tinted with its saved colour
    /// and shown. A missing key reads as -1, so the finger stays empty; other type values also
    /// leave it empty. Tinting here replaces the whole colour, which also undoes the transparency
    /// set while dragging.
    /// </summary>
    private void OsveziPrstenje()
    {
        //prvo sve ugasi
        for (int i = 0; i < srcePrstenje.Length; i++)
        {
            srcePrstenje[i].SetActive(false);
            dijamantPrstenje[i].SetActive(false);
            zlatnoPrstenje[i].SetActive(false);
        }

        for (int i = 0; i < srcePrstenje.Length; i++)
        {
            // Keys are built from the finger index, matching what PostaviPrstenNaPrstIZapamti and
            // SkloniPrstenSaPrsta write.
            int postavljenoNaPrst = PlayerPrefs.GetInt("PostavljenNaPrst" + i.ToString(), -1);

            if (postavljenoNaPrst != -1)
            {
        		Debug.Log("ima prsten na prst: " + i + "a tip je : " + postavljenoNaPrst);
                //ima prsten
                string postavljenaBojaNaPrst = PlayerPrefs.GetString("PostavljenaBojaNaPrst" + i.ToString(), "FFFFFFFF");

                if (postavljenoNaPrst == 0)
                {
                    // Each type uses its own model array, but all share the grandchild-renderer
                    // path.
                    PostaviMaterijalFinalni(srcePrstenje[i].transform.GetChild(0).GetChild(0).GetComponent<Renderer>().material, hexToColor(postavljenaBojaNaPrst));

                    srcePrstenje[i].SetActive(true);
                }
                else if (postavljenoNaPrst == 1)
                {
                    PostaviMaterijalFinalni(dijamantPrstenje[i].transform.GetChild(0).GetChild(0).GetComponent<Renderer>().material, hexToColor(postavljenaBojaNaPrst));

                    dijamantPrstenje[i].SetActive(true);
                }
                else if (postavljenoNaPrst == 2)
                {
                    PostaviMaterijalFinalni(zlatnoPrstenje[i].transform.GetChild(0).GetChild(0).GetComponent<Renderer>().material, hexToColor(postavljenaBojaNaPrst));

                    zlatnoPrstenje[i].SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Maps a ring button's name to finger 0 to 3 and shows that finger's remove-ring marker. A
    /// name matching none of the four leaves prstSaPrstenomKojiSeBrise unchanged, and that value
    /// then indexes brisaciPrstena directly.
    /// </summary>
    private void PocniBrisanjePrstena(string imeObjekta)
    {
        if (imeObjekta == "PrstenDugmeKaziPrst")
        {
            prstSaPrstenomKojiSeBrise = 0;
        }
        else if (imeObjekta == "PrstenDugmeSrednjiPrst")
        {
            prstSaPrstenomKojiSeBrise = 1;
        }
        else if (imeObjekta == "PrstenDugmeDomaliPrst")
        {
            prstSaPrstenomKojiSeBrise = 2;
        }
        else if (imeObjekta == "PrstenDugmeMaliPrst")
        {
            prstSaPrstenomKojiSeBrise = 3;
        }

        //aktivni brisac
        brisaciPrstena[prstSaPrstenomKojiSeBrise].SetActive(true);

        poceoBrisanjePrstena = true;
    }

    /// <summary>
    /// Hides the remove marker for the finger picked in PocniBrisanjePrstena and leaves remove mode
    /// without changing any saved ring.
    /// </summary>
    private void OtkaziBrisanjePrstena()
    {
        poceoBrisanjePrstena = false;
        brisaciPrstena[prstSaPrstenomKojiSeBrise].SetActive(false);
    }

    /// <summary>
    /// Confirms removal: hides the marker and clears that finger's saved ring, which also redraws
    /// the rings.
    /// </summary>
    private void ObrisiPrsten()
    {
        poceoBrisanjePrstena = false;

        //uradi sranja
        brisaciPrstena[prstSaPrstenomKojiSeBrise].SetActive(false);
        SkloniPrstenSaPrsta(prstSaPrstenomKojiSeBrise);
    }

    /// <summary>
    /// Gives drag feedback by changing only the alpha of the active type's ring models: -1 (holder
    /// too low to drop) makes every finger 0.2, and a finger index makes that finger 0.9 and the
    /// rest 0.2. Colour channels are kept, so OsveziPrstenje later restores full saved colours.
    /// </summary>
    private void SelektujPrstZaPrsten(int indexPrsta)
    {
        if (indexPrsta == -1)
        {
            if (aktivanTipPrstena == 0)
            {
                for (int i = 0; i < srcePrstenje.Length; i++)
                {
                    PostaviMaterijal(srcePrstenje[i].transform.GetChild(0).GetChild(0).GetComponent<Renderer>().material, 0.2f);
                }
            }
            else if (aktivanTipPrstena == 1)
            {
                for (int i = 0; i < srcePrstenje.Length; i++)
                {
                    PostaviMaterijal(dijamantPrstenje[i].transform.GetChild(0).GetChild(0).GetComponent<Renderer>().material, 0.2f);
                }
            }
            else if (aktivanTipPrstena == 2)
            {
                for (int i = 0; i < srcePrstenje.Length; i++)
                {
                    PostaviMaterijal(zlatnoPrstenje[i].transform.GetChild(0).GetChild(0).GetComponent<Renderer>().material, 0.2f);
                }
            }
        }
        else
        {
            if (aktivanTipPrstena == 0)
            {
                for (int i = 0; i < srcePrstenje.Length; i++)
                {
                    if (i == indexPrsta)
                    {
                        PostaviMaterijal(srcePrstenje[i].transform.GetChild(0).GetChild(0).GetComponent<Renderer>().material, 0.9f);
                    }
                    else
                    {
                        PostaviMaterijal(srcePrstenje[i].transform.GetChild(0).GetChild(0).GetComponent<Renderer>().material, 0.2f);
                    }
                }
            }
            else if (aktivanTipPrstena == 1)
            {
                for (int i = 0; i < srcePrstenje.Length; i++)
                {
                    if (i == indexPrsta)
                    {
                        PostaviMaterijal(dijamantPrstenje[i].transform.GetChild(0).GetChild(0).GetComponent<Renderer>().material, 0.9f);
                    }
                    else
                    {
                        PostaviMaterijal(dijamantPrstenje[i].transform.GetChild(0).GetChild(0).GetComponent<Renderer>().material, 0.2f);
                    }
                }
            }
            else if (aktivanTipPrstena == 2)
            {
                for (int i = 0; i < srcePrstenje.Length; i++)
                {
                    if (i == indexPrsta)
                    {
                        PostaviMaterijal(zlatnoPrstenje[i].transform.GetChild(0).GetChild(0).GetComponent<Renderer>().material, 0.9f);
                    }
                    else
                    {
                        PostaviMaterijal(zlatnoPrstenje[i].transform.GetChild(0).GetChild(0).GetComponent<Renderer>().material, 0.2f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rewrites just the alpha of a material's colour, keeping red, green and blue.
    /// </summary>
    private void PostaviMaterijal(Material mat, float vrednostAlpha)
    {
        mat.color = new Color(mat.color.r, mat.color.g, mat.color.b, vrednostAlpha);
    }

    /// <summary>
    /// Sets the full colour, alpha included, used when a ring is actually shown as placed.
    /// </summary>
    private void PostaviMaterijalFinalni(Material mat, Color boja)
    {
        mat.color = boja;
    }

    #endregion

    #region stikeri

    /// <summary>
    /// Coroutine, drzi se dugme za par sekundi i onda samo aktiviramo mod za rad sa stikerima (inace se u awake-u detektuje ak se ovde pritisky samo na sekundu)
    /// </summary>
    private IEnumerator ProveriDrzanjeStikera()
    {
        // Same 0.2 s hold test as for rings; mouse-up stops it by name before it fires on short
        // presses.
        yield return new WaitForSeconds(0.2f);
        if (drziPristisnuto)
        {
            // A sticker drag may start in the far sticker view or zoomed on fingers 0 to 3;
            // StikeriZumirano4 is not in this list, so no drag starts there.
            if (trenutnoStanjeManikir == StanjaManikir.StikeriZumirano0 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano1 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano2 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano3 || trenutnoStanjeManikir == StanjaManikir.StikeriOdaljeno)
            {
                PocniStiker();
                poceoStiker = true;
            }
        }
    }

    private void PocniStiker()
    {
    }

    /// <summary>
    /// Ends a sticker drag: the pointer is projected at the holder's depth plus offsetDistance and
    /// the nearest of the first three nail locators is found. A sticker is placed only if the
    /// holder is above y 0.044 and that locator is closer than 3.9 units; the drop sound plays on
    /// height alone. The holder then returns to rest.
    /// </summary>
    private void ZavrshiStiker()
    {
        //ovde se desava logika kada se selektuje jedan od prstiju
        float[] lokacije = new float[4];
        // The depth is the holder's z distance from the camera plus offsetDistance, so the far
        // sticker view measures 3.65 deeper and other views 0.43.
        Vector3 point = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, stikerHolder.position.z - MainCamera.transform.position.z + offsetDistance));
        lokacije[0] = Vector3.Distance(point, lokatoriNoktiju[0].position);
        lokacije[1] = Vector3.Distance(point, lokatoriNoktiju[1].position);
        lokacije[2] = Vector3.Distance(point, lokatoriNoktiju[2].position);

        int minimalniIndex = 0;
        if (lokacije[1] < lokacije[0])
        {
            minimalniIndex = 1;
            if (lokacije[2] < lokacije[1])
            {
                minimalniIndex = 2;
            }
        }
        else if (lokacije[2] < lokacije[0])
        {
            minimalniIndex = 2;
        }

        // Same height threshold as for rings; lower drops are discarded without a sticker.
        if (stikerHolder.transform.position.y > 0.044f)
        {//da li se stiker spustio na ciklu

            sounds.PustiZvuk(7);

            // The nearest nail must also be within 3.9 units, so a drop far from every nail places
            // nothing.
            if (lokacije[minimalniIndex] < 3.9f)
            {
                if (tutorijalManikirAktivan && stanjeTutorijalaManikir == 10)
                {
                    PrevukaoStikerTutorijal();
                }

                PostaviStiker(minimalniIndex);
            }
        }

        // Reset always happens, so the next hold starts from rest.
        stikerHolder.localPosition = pocetnaPozStiker;
    }

    /// <summary>
    /// Places a sticker for the finger chosen by the drop. When the sticker control is hidden, the
    /// hand turns to that finger and sticker mode starts on it. When the control is already open
    /// and zoomed on fingers 0 to 3, the new sticker goes on the zoomed finger whatever finger was
    /// nearest the drop; in other states the hand turns to the drop finger and that finger is used.
    /// </summary>
    private void PostaviStiker(int idPrsta)
    {
        Debug.Log("PostaviStiker: " + idPrsta);

        //zbog bug-a da ga zanemari
        KontrolaStikera.instancirajNovi = true;

        // activeInHierarchy is false when the control or any parent is inactive, so this also
        // covers a hidden parent.
        if (!kontrolaStikera.activeInHierarchy)
        {
            rukaHolderAnim.SetInteger("StanjeFingers", idPrsta + 1);
            rukaAnim.SetInteger("StanjeRuka", 3);

            PredjiUModZaStikere(idPrsta);
        }
        else
        {
            if (trenutnoStanjeManikir == StanjaManikir.StikeriZumirano0)
            {
                kontrolaStikera.GetComponent<KontrolaStikera>().PodesiNoviStiker(0);
            }
            else if (trenutnoStanjeManikir == StanjaManikir.StikeriZumirano1)
            {
                kontrolaStikera.GetComponent<KontrolaStikera>().PodesiNoviStiker(1);
            }
            else if (trenutnoStanjeManikir == StanjaManikir.StikeriZumirano2)
            {
                kontrolaStikera.GetComponent<KontrolaStikera>().PodesiNoviStiker(2);
            }
            else if (trenutnoStanjeManikir == StanjaManikir.StikeriZumirano3)
            {
                kontrolaStikera.GetComponent<KontrolaStikera>().PodesiNoviStiker(3);
            }
            else
            {
                rukaHolderAnim.SetInteger("StanjeFingers", idPrsta + 1);
                rukaAnim.SetInteger("StanjeRuka", 3);

                kontrolaStikera.GetComponent<KontrolaStikera>().PodesiNoviStiker(idPrsta);
            }
        }
    }

    /// <summary>
    /// Enters sticker mode for one finger: the finger number is published to
    /// KontrolaStikera.kojiPrst, the sticker control is shown and fingers 0 to 3 map to their
    /// zoomed sticker state. Finger 4 leaves the state unchanged, so the caller for that finger
    /// sets StikeriZumirano4 itself before calling.
    /// </summary>
    private void PredjiUModZaStikere(int idPrsta)
    {
        modZaStikere = true;

        KontrolaStikera.kojiPrst = idPrsta;
        kontrolaStikera.SetActive(true);

        if (idPrsta == 0)
        {
            trenutnoStanjeManikir = StanjaManikir.StikeriZumirano0;
        }
        else if (idPrsta == 1)
        {
            trenutnoStanjeManikir = StanjaManikir.StikeriZumirano1;
        }
        else if (idPrsta == 2)
        {
            trenutnoStanjeManikir = StanjaManikir.StikeriZumirano2;
        }
        else if (idPrsta == 3)
        {
            trenutnoStanjeManikir = StanjaManikir.StikeriZumirano3;
        }

        // Shows zoom-out and hides zoom-in and Next directly, without a PodesiStanje pass; callers
        // that also run PodesiStanje get the same button result.
        dugmeZaOdzumiranje.SetActive(true);
        dugmeZaZumiranje.SetActive(false);
        dugmeZaNext.SetActive(false);
    }
    #endregion

    // Update is called once per frame
    void Update()
    {
        // Back key handling runs only when no native interstitial is showing and no dialog is
        // open; it then works in order: dismiss the ad view if Konstante.Chartboost is set, cancel
        // ring removal, zoom out of a zoomed view, and only as a last step leave the screen.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!Konstante.prikazanNativeInterstitial)
            {
                // An open dialog keeps the back key from also closing this screen behind it.
                if (dialog1.activeInHierarchy || dialog2.activeInHierarchy || dialogReset.activeInHierarchy)
                {
                    return;
                }

                // When Konstante.Chartboost is set, the back key only asks Komunikacija to close
                // that view, and nothing else on this screen changes.
                if (Konstante.Chartboost)
                {
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                    }
                }
                else
                {
                    if (poceoBrisanjePrstena)
                    {
                        OtkaziBrisanjePrstena();
                    }
                    else if (dugmeZaOdzumiranje.activeInHierarchy)
                    {
                        // Zooming out mirrors the zoom button: stickers are finished first, then
                        // the view returns to the far view of the same mode.
                        if (trenutnoStanjeManikir == StanjaManikir.StikeriZumirano0 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano1 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano2 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano3 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano4)
                        {
                            OdzumiraoIzStikeri();
                            trenutnoStanjeManikir = StanjaManikir.StikeriOdaljeno;
                            PodesiStanje();
                        }
                        else if (trenutnoStanjeManikir == StanjaManikir.LakZumirano0 || trenutnoStanjeManikir == StanjaManikir.LakZumirano1 || trenutnoStanjeManikir == StanjaManikir.LakZumirano2 || trenutnoStanjeManikir == StanjaManikir.LakZumirano3 || trenutnoStanjeManikir == StanjaManikir.LakZumirano4)
                        {
                            OdzumiraoIzPainting();
                            trenutnoStanjeManikir = StanjaManikir.LakOdaljeno;
                            PodesiStanje();
                        }
                    }
                    else
                    {

                        // Leaving the screen asks Komunikacija for an ad and shows the loader;
                        // unlike the close button, no destination scene is set here.
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").SendMessage("PrikaziInterstitalReklamu", "IzlazManikir");
                        }

                        loaderMain.SetActive(true);
                    }
                }
            }
        }
        // Mouse-down records both raycast hits, the time and the held flag, and starts a hold
        // coroutine when the ring or sticker holder was pressed.
        if (Input.GetMouseButtonDown(0))
        {
            // Re-captures rest positions at every press so the drop reset matches where the holder
            // began this press.
            PocetnePozicije();
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            // realtimeSinceStartup ignores time scale, so the click window is measured in real
            // seconds even if the game is slowed or paused.
            vremeKlika = Time.realtimeSinceStartup;
            drziPristisnuto = true;

            AnimacijaDugmeta(rez3dKamera, 0);
            if (rez2dKamera != string.Empty)
            {//klik na 2D objekat 

            }
            else
            {//klik na 3D objekat
                if (rez3dKamera != string.Empty)
                {
                    if (poceoBrisanjePrstena)
                    {

                    }
                    else if (rez3dKamera == "HolderPrstenjeDugme")
                    {
                        // During the tutorial, ring dragging is allowed only at step 14 and
                        // sticker dragging only at step 10, matching the steps that the drops
                        // advance.
                        if (!tutorijalManikirAktivan || (tutorijalManikirAktivan && stanjeTutorijalaManikir == 14))
                        {
                            StartCoroutine("ProveriDrzanjePrstena");
                        }
                    }
                    else if (rez3dKamera == "StikerHolderDugme")
                    {
                        if (!tutorijalManikirAktivan || (tutorijalManikirAktivan && stanjeTutorijalaManikir == 10))
                        {
                            StartCoroutine("ProveriDrzanjeStikera");
                        }
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // Mouse-up raycasts again; a click is confirmed only if the release hits the same
            // object as the press.
            string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
            string rez3dKamera2 = RaycastFunct3DCamera(Input.mousePosition);

            // Clearing the flag and stopping both coroutines before anything else ensures a press
            // shorter than 0.2 s never starts a drag.
            drziPristisnuto = false;

            StopCoroutine("ProveriDrzanjePrstena");
            StopCoroutine("ProveriDrzanjeStikera");

            // Releases the press animation on the button remembered at mouse-down.
            AnimacijaDugmeta(rez3dKamera, 1);
            // The press-time HUD hit decides the branch: with no HUD hit, an active drag ends
            // first; otherwise a quick release on the same 3D object becomes a click.
            if (rez2dKamera == string.Empty)
            {//odklik na 3D objekat
                if (poceoPrsten)
                {
                    poceoPrsten = false;
                    ZavrshiPrsten();
                }
                else if (poceoStiker)//ako je zelim da stavim stiker i zavrsio sam
                {
                    poceoStiker = false;
                    ZavrshiStiker();
                }
                else if (rez3dKamera == rez3dKamera2)
                {//odklik na isti objekat
                    sounds.PustiZvuk(5);
                    // The press must last under 0.15 s to count as a click; releases between 0.15
                    // and 0.2 s are neither clicks nor drags.
                    if (Time.realtimeSinceStartup - vremeKlika < 0.15f)
                    {
                        KlikNa3DObjekat(rez3dKamera2);
                    }
                }
            }
            else//odklik na 2D objekat
            {
                // The HUD path uses the same same-object and 0.15 s click test.
                if (rez2dKamera == rez2dKamera2)
                {//odklik na isti objekat
                    Debug.Log("rez2dKamera2: " + rez2dKamera2);
                    sounds.PustiZvuk(0);
                    if (Time.realtimeSinceStartup - vremeKlika < 0.15f)
                    {
                        KlikNa2DObjekat(rez2dKamera2);
                    }
                }
            }
        }

        // While a ring is dragged, the holder follows the pointer and the ring nearest the pointer
        // is highlighted every frame.
        if (poceoPrsten)
        {
            // Using the holder's current z distance from the camera as the depth keeps it in its
            // own plane while x and y follow the pointer.
            prstenHolder.transform.position = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, prstenHolder.position.z - MainCamera.transform.position.z));

            //indikator da se izabere prst
            float[] lokacije = new float[3];
            // Fixed-depth projection and nearest-marker search, identical to ZavrshiPrsten, so the
            // highlight predicts where the ring will land.
            Vector3 point = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 3.915949f));
            lokacije[0] = Vector3.Distance(point, obelezivaciPrstenje[0].transform.position);
            lokacije[1] = Vector3.Distance(point, obelezivaciPrstenje[1].transform.position);
            lokacije[2] = Vector3.Distance(point, obelezivaciPrstenje[2].transform.position);

            int minimalniIndex = 0;
            if (lokacije[1] < lokacije[0])
            {
                minimalniIndex = 1;
                if (lokacije[2] < lokacije[1])
                {
                    minimalniIndex = 2;
                }
            }
            else if (lokacije[2] < lokacije[0])
            {
                minimalniIndex = 2;
            }

            //prikaz za izbor prsta
            if (prstenHolder.transform.position.y > 0.044f)
            {
                // Above the drop height, the finger that would receive the ring is highlighted;
                // below it every preview is dimmed with -1.
                SelektujPrstZaPrsten(minimalniIndex);
            }
            else
            {
                SelektujPrstZaPrsten(-1);
            }
        }

        // While a sticker is dragged, its holder follows the pointer at its own depth, as the ring
        // holder does.
        if (poceoStiker)
        {
            stikerHolder.transform.position = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, stikerHolder.position.z - MainCamera.transform.position.z));

            //ovde se desava logika kada se selektuje jedan od prstiju
            float[] lokacije = new float[3];
            Vector3 point = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, stikerHolder.position.z - MainCamera.transform.position.z + offsetDistance));
            lokacije[0] = Vector3.Distance(point, lokatoriNoktiju[0].position);
            lokacije[1] = Vector3.Distance(point, lokatoriNoktiju[1].position);
            lokacije[2] = Vector3.Distance(point, lokatoriNoktiju[2].position);
        }
    }

    private void KlikNa2DObjekat(string imeObjekta)
    {
    }

    /// <summary>
    /// Starts the tutorial by sending UkljuciPravi to the object named RukeHolderSve.
    /// </summary>
    public void PocniTutorijal()
    {
        GameObject.Find("RukeHolderSve").SendMessage("UkljuciPravi");
    }

    /// <summary>
    /// Each step method below only stores its step number (2 to 15); they are public so other
    /// components can advance the tutorial, while click and drop handlers here advance steps 2, 5,
    /// 8, 9, 11, 12, 13 and 15.
    /// </summary>
    public void OtvorioLakoveTutorijal()
    {
        stanjeTutorijalaManikir = 2;
    }

    public void KliknuoNaLakTutorijal()
    {
        stanjeTutorijalaManikir = 3;
    }

    public void BojioPrviPrstTutorijal()
    {
        stanjeTutorijalaManikir = 4;
    }

    public void OdzumiraoTutorijal()
    {
        stanjeTutorijalaManikir = 5;
    }

    public void KliknuoNaDrugiPrstTutorijal()
    {
        stanjeTutorijalaManikir = 6;
    }

    public void BojioDrugiPrstTutorijal()
    {
        stanjeTutorijalaManikir = 7;
    }

    public void PresaoNaStikereTutorijal()
    {
        stanjeTutorijalaManikir = 8;
    }

    public void OtvorioStikereTutorijal()
    {
        stanjeTutorijalaManikir = 9;
    }

    public void KliknuoNaPrviStikerTutorijal()
    {
        stanjeTutorijalaManikir = 10;
    }

    public void PrevukaoStikerTutorijal()
    {
        stanjeTutorijalaManikir = 11;
    }

    public void PresaoUPrstenje()
    {
        stanjeTutorijalaManikir = 12;
    }

    public void OtvorioPrstenjeTutorijal()
    {
        stanjeTutorijalaManikir = 13;
    }

    public void KliknuoNaPrviPrstenTutorijal()
    {
        stanjeTutorijalaManikir = 14;
    }

    /// <summary>
    /// The last step also switches the tutorial off, which lifts every tutorial gate in the click
    /// handlers.
    /// </summary>
    public void PrevukaoPrstenTutorijal()
    {
        stanjeTutorijalaManikir = 15;
        tutorijalManikirAktivan = false;
    }

    /// <summary>
    /// Dispatches a confirmed click by collider name; the order matters because ring buttons and
    /// the remove button are checked before the remove-mode test, and in remove mode any other
    /// click only cancels it. Names with PrstenDugme and CetkicaColl are matched with Contains,
    /// every other name exactly.
    /// </summary>
    private void KlikNa3DObjekat(string imeObjekta)
    {
        Debug.Log("KlikNa3DObjekat: " + imeObjekta);

        // A ring button toggles remove mode: the first click shows the marker, the next click on
        // any ring button cancels it.
        if (imeObjekta.Contains("PrstenDugme"))
        {
            if (!tutorijalManikirAktivan)
            {
                if (!poceoBrisanjePrstena)
                {
                    PocniBrisanjePrstena(imeObjekta);
                }
                else
                {
                    OtkaziBrisanjePrstena();
                }
            }
        }
        else if (imeObjekta == "ObrisiPrstenjeDugme")
        {
            // Confirms removal of the ring on the finger picked when remove mode started.
            if (!tutorijalManikirAktivan)
            {
                ObrisiPrsten();
            }
        }
        else if (poceoBrisanjePrstena)
        {//ukoliko se pritisne negde u blizini dok je lopta za brisanje prstena aktivna, ugasi to
            // Any other click while remove mode is active only cancels it, so the click does not
            // also act on its own button.
            OtkaziBrisanjePrstena();
        }
        else if (imeObjekta == "DugmeDoleLakovi" || imeObjekta == "HolderLakoviDugme")
        {
            // Opens the polish menu; during the tutorial only at step 1, which moves it to step 2.
            // From a non-polish view, stickers are finished, finger 1 becomes the painting finger
            // and the view resets to the far polish view before the menu opens and this screen
            // hides.
            if (!tutorijalManikirAktivan || (tutorijalManikirAktivan && stanjeTutorijalaManikir == 1))
            {
                if (tutorijalManikirAktivan && stanjeTutorijalaManikir == 1)
                {
                    OtvorioLakoveTutorijal();
                }

                // Already in a polish view, the menu opens without changing state.
                if (trenutnoStanjeManikir == StanjaManikir.LakOdaljeno || trenutnoStanjeManikir == StanjaManikir.LakZumirano0 || trenutnoStanjeManikir == StanjaManikir.LakZumirano1 || trenutnoStanjeManikir == StanjaManikir.LakZumirano2 || trenutnoStanjeManikir == StanjaManikir.LakZumirano3 || trenutnoStanjeManikir == StanjaManikir.LakZumirano4)
                {
                    itemiMeni[0].SetActive(true);
                    gameObject.SetActive(false);
                }
                else
                {
                    // DontRequireReceiver means nothing fails if no component on the sticker
                    // control handles the message.
                    kontrolaStikera.SendMessage("ZavrshiSaStikerimaBezMat", SendMessageOptions.DontRequireReceiver);

                    KontrolaLakiranja.kojiPrst = 1;
                    trenutnoStanjeManikir = StanjaManikir.LakOdaljeno;
                    PodesiStanje();
                    itemiMeni[0].SetActive(true);
                    gameObject.SetActive(false);
                }
            }
        }
        else if (imeObjekta == "StikerHolderDugme")
        {
            // Opens the sticker menu; during the tutorial only at step 7 or 8. Step 7 advances to
            // 8 and the next check then also advances 8 to 9, so one click at step 7 ends at step
            // 9.
            if (!tutorijalManikirAktivan || (tutorijalManikirAktivan && (stanjeTutorijalaManikir == 7 || stanjeTutorijalaManikir == 8)))
            {
                if (tutorijalManikirAktivan && stanjeTutorijalaManikir == 7)
                {
                    PresaoNaStikereTutorijal();
                }
                if (tutorijalManikirAktivan && stanjeTutorijalaManikir == 8)
                {
                    OtvorioStikereTutorijal();
                }

                // Sticker views in this list keep their state; any other state, StikeriZumirano4
                // included, is reset to the far sticker view first.
                if (trenutnoStanjeManikir == StanjaManikir.StikeriOdaljeno || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano0 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano1 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano2 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano3)
                {
                    itemiMeni[1].SetActive(true);
                    gameObject.SetActive(false);
                }
                else
                {
                    trenutnoStanjeManikir = StanjaManikir.StikeriOdaljeno;
                    PodesiStanje();
                    itemiMeni[1].SetActive(true);
                    gameObject.SetActive(false);
                }

            }
        }
        else if (imeObjekta == "DugmeDolePrstenje" || imeObjekta == "HolderPrstenjeDugme")
        {
            // Opens the ring menu; during the tutorial only at step 11 or 12, and as with stickers
            // a click at 11 runs both advances and ends at step 13.
            if (!tutorijalManikirAktivan || (tutorijalManikirAktivan && (stanjeTutorijalaManikir == 11 || stanjeTutorijalaManikir == 12)))
            {
                if (tutorijalManikirAktivan && stanjeTutorijalaManikir == 11)
                {
                    PresaoUPrstenje();
                }
                if (tutorijalManikirAktivan && stanjeTutorijalaManikir == 12)
                {
                    OtvorioPrstenjeTutorijal();
                }

                if (trenutnoStanjeManikir == StanjaManikir.Prstenje)
                {
                    itemiMeni[2].SetActive(true);
                    gameObject.SetActive(false);
                }
                else
                {
                    // Stickers are finished before switching to rings, which have no zoomed state.
                    kontrolaStikera.SendMessage("ZavrshiSaStikerima", SendMessageOptions.DontRequireReceiver);

                    trenutnoStanjeManikir = StanjaManikir.Prstenje;
                    PodesiStanje();
                    itemiMeni[2].SetActive(true);
                    gameObject.SetActive(false);
                }
            }
        }
        else if (imeObjekta == "DugmeClose")
        {
            // Closing asks Komunikacija for an ad, ends the tutorial for this session and hands
            // scene 2 to MedjuScenaLoader before showing the loader.
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("PrikaziInterstitalReklamu", "IzlazManikir");
            }

            tutorijalManikirAktivan = false;

            // The scene number must be set before the loader is activated so the loader reads the
            // new value.
            MedjuScenaLoader.sceneForLoadMedjuscena = 2;//main menu
            loaderMain.SetActive(true);
        }
        else if (imeObjekta == "DugmeReset")
        {
            if (!tutorijalManikirAktivan)
            {
                PrikaziKonfirmacijuReset();
            }
        }
        else if (imeObjekta.Contains("CetkicaColl"))
        {
            // The brush number follows the 11-character prefix CetkicaColl, so "CetkicaColl3"
            // selects brush 3; a name whose tail after index 11 is not a number throws from
            // int.Parse.
            int brojCetkice = int.Parse(imeObjekta.Substring(11));
            KliknutoNaCetkicu(brojCetkice);
        }
        else if (imeObjekta == "KolajderPrst0")
        {
            Debug.Log("klik KolajderPrst0");
            // Tapping finger 0 zooms on it in the far polish view, or opens sticker mode on it in
            // the far sticker view; fingers 1, 3 and 4 work the same way, and all are ignored
            // during the tutorial.
            if (!tutorijalManikirAktivan)
            {
                if (trenutnoStanjeManikir == StanjaManikir.LakOdaljeno)
                {
					Debug.Log ("StanjaManikir.LakZumirano0");
                    KontrolaLakiranja.kojiPrst = 0;
                    trenutnoStanjeManikir = StanjaManikir.LakZumirano0;
                    PodesiStanje();
                }
                else if (trenutnoStanjeManikir == StanjaManikir.StikeriOdaljeno)
                {
                    trenutnoStanjeManikir = StanjaManikir.StikeriZumirano0;
                    Debug.Log("PredjiUModZaStikere 0");
                    PredjiUModZaStikere(0);
                    PodesiStanje();
                }
            }
            else
            {
                Debug.Log("tutorijalManikirAktivan");
            }
        }
        else if (imeObjekta == "KolajderPrst1")
        {
            if (!tutorijalManikirAktivan)
            {
                if (trenutnoStanjeManikir == StanjaManikir.LakOdaljeno)
                {
                    KontrolaLakiranja.kojiPrst = 1;
                    trenutnoStanjeManikir = StanjaManikir.LakZumirano1;
                    PodesiStanje();
                }
                else if (trenutnoStanjeManikir == StanjaManikir.StikeriOdaljeno)
                {
                    trenutnoStanjeManikir = StanjaManikir.StikeriZumirano1;
                    PredjiUModZaStikere(1);
                    PodesiStanje();
                }
            }
        }
        else if (imeObjekta == "KolajderPrst2")
        {
            // Finger 2 is the one finger usable during the tutorial, at step 5, which advances to
            // step 6.
            if (!tutorijalManikirAktivan || (tutorijalManikirAktivan && stanjeTutorijalaManikir == 5))
            {
                if (tutorijalManikirAktivan && stanjeTutorijalaManikir == 5)
                {
                    KliknuoNaDrugiPrstTutorijal();
                }

                if (trenutnoStanjeManikir == StanjaManikir.LakOdaljeno)
                {
                    KontrolaLakiranja.kojiPrst = 2;
                    trenutnoStanjeManikir = StanjaManikir.LakZumirano2;
                    PodesiStanje();
                }
                else if (trenutnoStanjeManikir == StanjaManikir.StikeriOdaljeno)
                {
                    trenutnoStanjeManikir = StanjaManikir.StikeriZumirano2;
                    PredjiUModZaStikere(2);
                    PodesiStanje();
                }
            }
        }
        else if (imeObjekta == "KolajderPrst3")
        {
            if (!tutorijalManikirAktivan)
            {
                if (trenutnoStanjeManikir == StanjaManikir.LakOdaljeno)
                {
                    KontrolaLakiranja.kojiPrst = 3;
                    trenutnoStanjeManikir = StanjaManikir.LakZumirano3;
                    PodesiStanje();
                }
                else if (trenutnoStanjeManikir == StanjaManikir.StikeriOdaljeno)
                {
                    trenutnoStanjeManikir = StanjaManikir.StikeriZumirano3;
                    PredjiUModZaStikere(3);
                    PodesiStanje();
                }
            }
        }
        else if (imeObjekta == "KolajderPrst4")
        {
            if (!tutorijalManikirAktivan)
            {
                if (trenutnoStanjeManikir == StanjaManikir.LakOdaljeno)
                {
                    KontrolaLakiranja.kojiPrst = 4;
                    trenutnoStanjeManikir = StanjaManikir.LakZumirano4;
                    PodesiStanje();
                }
                else if (trenutnoStanjeManikir == StanjaManikir.StikeriOdaljeno)
                {
                    trenutnoStanjeManikir = StanjaManikir.StikeriZumirano4;
                    PredjiUModZaStikere(4);
                    PodesiStanje();
                }
            }
        }
        else if (imeObjekta == "DugmeDoleZoom")
        {
            // The zoom button toggles: from any zoomed state it returns to the far view of that
            // mode, and from the far polish view it zooms on KontrolaLakiranja.kojiPrst. During
            // the tutorial it works only at step 4, which advances to 5.
            if (!tutorijalManikirAktivan || (tutorijalManikirAktivan && stanjeTutorijalaManikir == 4))
            {
                if (tutorijalManikirAktivan && stanjeTutorijalaManikir == 4)
                {
                    OdzumiraoTutorijal();
                }

                // Zooming out of stickers finishes the sticker session before the state changes.
                if (trenutnoStanjeManikir == StanjaManikir.StikeriZumirano0 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano1 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano2 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano3 || trenutnoStanjeManikir == StanjaManikir.StikeriZumirano4)
                {
                    OdzumiraoIzStikeri();
                    trenutnoStanjeManikir = StanjaManikir.StikeriOdaljeno;
                    PodesiStanje();
                }
                else if (trenutnoStanjeManikir == StanjaManikir.LakZumirano0 || trenutnoStanjeManikir == StanjaManikir.LakZumirano1 || trenutnoStanjeManikir == StanjaManikir.LakZumirano2 || trenutnoStanjeManikir == StanjaManikir.LakZumirano3 || trenutnoStanjeManikir == StanjaManikir.LakZumirano4)
                {
                    OdzumiraoIzPainting();
                    trenutnoStanjeManikir = StanjaManikir.LakOdaljeno;
                    PodesiStanje();
                }
                else if (trenutnoStanjeManikir == StanjaManikir.LakOdaljeno)
                {
					Debug.Log ("StanjaManikir.LakZumirano0");
                    // Zooms back to the last painting finger, 0 to 4; any other value leaves the
                    // state as it is, though PodesiStanje still runs.
                    if (KontrolaLakiranja.kojiPrst == 0)
                    {
                        trenutnoStanjeManikir = StanjaManikir.LakZumirano0;
                    }
                    else if (KontrolaLakiranja.kojiPrst == 1)
                    {
                        trenutnoStanjeManikir = StanjaManikir.LakZumirano1;
                    }
                    else if (KontrolaLakiranja.kojiPrst == 2)
                    {
                        trenutnoStanjeManikir = StanjaManikir.LakZumirano2;
                    }
                    else if (KontrolaLakiranja.kojiPrst == 3)
                    {
                        trenutnoStanjeManikir = StanjaManikir.LakZumirano3;
                    }
                    else if (KontrolaLakiranja.kojiPrst == 4)
                    {
                        trenutnoStanjeManikir = StanjaManikir.LakZumirano4;
                    }
                    PodesiStanje();
                }
            }
        }
        else if (imeObjekta == "DugmeDoleFinish")
        {
            // Finishing is blocked during the tutorial; a zoomed polish view is first returned to
            // the far view, then the posing screen is shown, finger colliders are disabled and
            // this screen hides.
            if (!tutorijalManikirAktivan)
            {
                if (trenutnoStanjeManikir == StanjaManikir.LakZumirano0 || trenutnoStanjeManikir == StanjaManikir.LakZumirano1 || trenutnoStanjeManikir == StanjaManikir.LakZumirano2 || trenutnoStanjeManikir == StanjaManikir.LakZumirano3 || trenutnoStanjeManikir == StanjaManikir.LakZumirano4)
                {
                    OdzumiraoIzPainting();
                    trenutnoStanjeManikir = StanjaManikir.LakOdaljeno;
                    PodesiStanje();
                }

                // Showing the posing screen before hiding this object keeps one of the two screens
                // active.
                poziranjeEkran.SetActive(true);
                PostaviKojalderePrsti(false);
                gameObject.SetActive(false);
            }
        }
    }

    private void PrikaziKonfirmacijuReset()
    {
        dialogReset.SetActive(true);
    }

    /// <summary>
    /// Clears every saved ring and asks the BojenjeNoktijuSve component on KontroleriBojenje to
    /// reset its whole picture; it throws if that object is not in the scene.
    /// </summary>
    public void ResetujManikir()
    {
        //prstenje
        SkloniSvoPrstenje();

        //lak
        GameObject.Find("KontroleriBojenje").GetComponent<BojenjeNoktijuSve>().ResetujCeluSliku();
    }

    /// <summary>
    /// Tells the sticker control to finish its session; DontRequireReceiver keeps this from failing
    /// when no handler exists.
    /// </summary>
    private void OdzumiraoIzStikeri()
    {
        kontrolaStikera.SendMessage("ZavrshiSaStikerima", SendMessageOptions.DontRequireReceiver);
    }

    private void OdzumiraoIzPainting()
    {
    }

    /// <summary>
    /// Stores the chosen brush in KontrolaLakiranja.tipCetkice and shows it; the animator value is
    /// the brush number plus one, the same mapping PodesiLak uses.
    /// </summary>
    private void KliknutoNaCetkicu(int brojCetkice)
    {
        KontrolaLakiranja.tipCetkice = brojCetkice;

        Debug.Log("Klik na cetkicu " + brojCetkice);
        cetkiceAnim.SetInteger("StanjeCetkica", brojCetkice + 1);
    }

    /// <summary>
    /// Drives a button's press animation by name: on == 0 remembers the name and sets
    /// dugmePritisnuto to true, any other value sets it to false on the remembered object. Objects
    /// that cannot be found or have no Animator are skipped.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else
        {
            // The release uses the name saved at press time, not arg, so the button pressed is the
            // one released.
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }

    /// <summary>
    /// Raycasts from the HUD camera up to 30 units and returns the hit collider's object name, or
    /// an empty string when nothing is hit; callers compare these names as strings.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // The 3D helper below differs only in using MainCamera; both use the 3D physics scene, so
        // scene object names are what the click handlers match on, and renaming an object changes
        // which branch runs.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }

        return string.Empty;
    }

    private string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }

        return string.Empty;
    }
}
