/*
 * Runs a picker for colour items. On enable it tints the swatch objects, merges saved purchases
 * into elementi, hides the price tags of owned items and writes prices into the rest. Input is
 * read by raycasts from HudCamera and MainCamera. Picking an owned item saves its colour and index
 * to PlayerPrefs and returns to glavniMeni. An unowned item is bought if Konstante.brojKoina
 * covers its price; otherwise the shop opens. ceneLakova, elementi, bojeLakova and bojeObjekti are
 * indexed in parallel.
 */
using UnityEngine;
using UnityEngine.UI;
public class PodesiPolice : MonoBehaviour
{

    
    public KontrolaZvuka sounds;
    /// <summary>
    /// One price tag per item. Its Length bounds the loops in LoadujKupljeno, RefreshShop and
    /// PodesiCene, so elementi needs at least as many entries.
    /// </summary>
    public GameObject[] ceneLakova;
    public Element[] elementi;
    /// <summary>
    /// Colours by item index. They tint bojeObjekti and are also the value saved when an item is
    /// selected.
    /// </summary>
    public Color[] bojeLakova;
    public GameObject[] bojeObjekti;
    /// <summary>
    /// Per-item record edited in the inspector. This class reads only bought and price.
    /// </summary>
    [System.Serializable]
    public class Element
    {
        public string elementName;
        public bool unlocked;
        public bool bought;
        public bool active;
        public bool premium;
        public int unlockAtLvl;
        public int price;
    }

    string rez2dKamera;
    string rez3dKamera;
    public Camera HudCamera;
    public Camera MainCamera;

    /// <summary>
    /// Real time of the last press, compared on release against the 0.15 s tap window.
    /// </summary>
    float vremeKlika;
    public SliderLakovi lakoviSlider;

    public GameObject glavniMeni;
    public GameObject itemiMeni;
    public MainMenuManikir menuManikir;
    public GameObject loader;
    public GameObject ceoHUD;
    public GameObject ceoShop;
    /// <summary>
    /// Runs on every activation, so reopening this menu re-reads purchases. LoadujKupljeno must
    /// come before RefreshShop so that saved purchases hide their tags.
    /// </summary>
    void OnEnable()
    {
        PodesiBojeMaterijala();

        LoadujKupljeno();
        RefreshShop();


        PodesiCene();

    }

    void LoadujKupljeno()
    {
        // A missing KupljenLak0 key is treated as a first run, and items marked bought in the
        // inspector are copied into PlayerPrefs. If item 0 is not marked bought, the key is never
        // written and this seeding repeats on each enable.
        if (!PlayerPrefs.HasKey("KupljenLak0"))
        {
            for (int i = 0; i < ceneLakova.Length; i++)
            {
                if (elementi[i].bought)
                {
                    PlayerPrefs.SetString("KupljenLak" + i.ToString(), "aaa");
                }
            }
        }
        // Only key presence counts. Flags already set to bought are never cleared here.
        for (int i = 0; i < ceneLakova.Length; i++)
        {
            if (PlayerPrefs.HasKey("KupljenLak" + i.ToString()))
            {
                elementi[i].bought = true;

            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        // With Konstante.Chartboost set, Escape only sends SkloniChartboost to the Komunikacija
        // object and leaves the menus alone. Otherwise it returns to glavniMeni unless the
        // tutorial is active, in which case the return ends this frame's Update.
        if(Input.GetKeyUp(KeyCode.Escape) && !Konstante.prikazanNativeInterstitial )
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
                if (MainMenuManikir.tutorijalManikirAktivan)
                {
                    return;
                }
            glavniMeni.SetActive(true);
            itemiMeni.SetActive(false);
        }
    }
        if (Input.GetMouseButtonDown(0))
        {
            // Both rays are cast on press. The HUD result decides whether the release is handled
            // as a HUD click or a scene click.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            vremeKlika = Time.realtimeSinceStartup;
            AnimacijaDugmeta(rez3dKamera, 0);
            if (rez2dKamera == string.Empty)
            {


                if (rez3dKamera == string.Empty)
                {

                }

            }
            else
            {
                // Any HUD hit on press returns to glavniMeni at once, without waiting for release.
                // During the tutorial the press is ignored.
                if (MainMenuManikir.tutorijalManikirAktivan)
                {
                    return;
                }
                glavniMeni.SetActive(true);
                itemiMeni.SetActive(false);

            }
        }
        else
        if (Input.GetMouseButtonUp(0))
        {

            string s1 = RaycastFunct2DCamera(Input.mousePosition);
            string s2 = RaycastFunct3DCamera(Input.mousePosition);
            if (rez2dKamera == string.Empty)
            {

                // Worked case: a press at 10.00 s and a release at 10.12 s on the same object
                // gives 0.12 < 0.15, so it counts as a click. A release at 10.20 s, or on another
                // object, gives none.
                if (rez3dKamera == s2 && Time.realtimeSinceStartup - vremeKlika < 0.15f)
                {
                    KlikNa3DObjekat(s2);
                }

            }
            else if (rez2dKamera == s1 && Time.realtimeSinceStartup - vremeKlika < 0.15f)
            {
                KlikNa2DObjekat(s1);
            }
            // On release the argument is not read; AnimacijaDugmeta resets the button stored in
            // pom at press time.
            AnimacijaDugmeta(rez3dKamera, 1);


        }

    }
    void KlikNa2DObjekat(string imeObjekta)
    {


    }

    void KlikNa3DObjekat(string imeObjekta)
    {
        if (imeObjekta.Contains("LakDugme"))
        {
            // Names are read as LakDugme followed by a 1-based number, so LakDugme3 gives index 2.
            // int.Parse throws if the text after the first eight characters is not a number.
            int idKlikanogLaka = int.Parse(imeObjekta.Substring(8)) - 1;
            // During the tutorial only index 0 responds, and it also notifies menuManikir before
            // selecting. All other items are ignored.
            if (MainMenuManikir.tutorijalManikirAktivan && idKlikanogLaka == 0)
            {
                menuManikir.KliknuoNaLakTutorijal();
                KliknutoNaLak(idKlikanogLaka);
            }
            else
            if ((!MainMenuManikir.tutorijalManikirAktivan))
            {

                KliknutoNaLak(idKlikanogLaka);
            }

        }

        else

            if (imeObjekta == "DugmeStrelicaLevo")
        {
            // The arrows and close button are locked during the tutorial, but CoinsHolderDugme
            // still opens the shop.
            if (MainMenuManikir.tutorijalManikirAktivan)
            {
                return;
            }
            sounds.PustiZvuk(5);
            lakoviSlider.KlikNaLevo();
        }
        else
                if (imeObjekta == "DugmeStrelicaDesno")
        {
            if (MainMenuManikir.tutorijalManikirAktivan)
            {
                return;
            }
            sounds.PustiZvuk(5);
            lakoviSlider.KlikNaDesno();
        }
        else
                    if (imeObjekta == "DugmeClose")
        {
            if (MainMenuManikir.tutorijalManikirAktivan)
            {
                return;
            }
            sounds.PustiZvuk(0);
            glavniMeni.SetActive(true);
            itemiMeni.SetActive(false);
        }
        else
            if(imeObjekta=="CoinsHolderDugme")
        {
            sounds.PustiZvuk(0);
            ceoShop.SetActive(true);
            ceoHUD.SetActive(false);
        }

    }

    /// <summary>
    /// Three outcomes: an owned item is selected; an affordable item is charged, saved as bought
    /// and selected; otherwise the shop opens. Example: price 50 with brojKoina 80 leaves 30.
    /// </summary>
    void KliknutoNaLak(int kojiLak)
    {
        if (elementi[kojiLak].bought)
        {
            sounds.PustiZvuk(5);
            // The colour is saved as RRGGBBAA hex through colorToHex, together with the index.
            PlayerPrefs.SetString("TrenutnoSelektovanaBojaLaka", colorToHex(bojeLakova[kojiLak]));
            PlayerPrefs.SetInt("TrenutnoSelektovanIndexLaka", kojiLak);
            glavniMeni.SetActive(true);
            itemiMeni.SetActive(false);
        }
        else
         
        if (Konstante.brojKoina >= elementi[kojiLak].price)
        { 
            sounds.PustiZvuk(2);
            Debug.Log("kupuje lak "+kojiLak);
            // The saved coin count is reduced from its own stored value, while Konstante.brojKoina
            // is reduced separately.
            int novoStanje = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", novoStanje - elementi[kojiLak].price);
            Konstante.brojKoina = Konstante.brojKoina - elementi[kojiLak].price;  
            elementi[kojiLak].bought = true;
            PlayerPrefs.SetString("KupljenLak" + kojiLak.ToString(), "aaa");
             // Hides the now-owned item's price tag before the menu switches.
             RefreshShop();

            PlayerPrefs.SetString("TrenutnoSelektovanaBojaLaka", colorToHex(bojeLakova[kojiLak]));
            PlayerPrefs.SetInt("TrenutnoSelektovanIndexLaka", kojiLak);
            glavniMeni.SetActive(true);
            itemiMeni.SetActive(false);
            
        }
        else
         
        {
            sounds.PustiZvuk(0);
            Debug.Log("pali shop " + kojiLak);
            ceoShop.SetActive(true);
            ceoHUD.SetActive(false);
            
        }

    }
    /// <summary>
    /// Writes the price into the first Text component found among the tag's first three children.
    /// GetChild throws if a tag has fewer children than the check reaches.
    /// </summary>
    void PodesiCene()
    {
        for (int i = 0; i < ceneLakova.Length; i++)
        {
            if (ceneLakova[i].transform.GetChild(0).GetComponent<Text>() != null)
            {
                ceneLakova[i].transform.GetChild(0).GetComponent<Text>().text = elementi[i].price.ToString();
            }
            else
            if (ceneLakova[i].transform.GetChild(1).GetComponent<Text>() != null)
            {
                ceneLakova[i].transform.GetChild(1).GetComponent<Text>().text = elementi[i].price.ToString();
            }
                else
                    if (ceneLakova[i].transform.GetChild(2).GetComponent<Text>() != null)
            {
                ceneLakova[i].transform.GetChild(2).GetComponent<Text>().text = elementi[i].price.ToString();
            }
        }
    }
    void RefreshShop()
    {
        for (int i = 0; i < ceneLakova.Length; i++)
        {
            if (elementi[i].bought)
            {
                ceneLakova[i].SetActive(false);
            }
        }
    }


    /// <summary>
    /// Color converts implicitly to Color32, so each channel becomes a byte from 0 to 255 written
    /// as two uppercase hex digits. Opaque red gives FF0000FF.
    /// </summary>
    public static string colorToHex(Color32 color)
    {
        string hex = color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2")+color.a.ToString("X2");
        return hex;
    }

    /// <summary>
    /// Strips 0x or # and reads four byte pairs as R, G, B, A. It needs eight hex digits; fewer
    /// make Substring throw.
    /// </summary>
    public static Color hexToColor(string hex)
    {
        hex = hex.Replace("0x", ""); //in case the string is formatted 0xFFFFFF
        hex = hex.Replace("#", ""); //in case the string is formatted #FFFFFF
        byte a = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte c = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        byte d = byte.Parse(hex.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
        return new Color32(a, b, c,d);
    }
    /// <summary>
    /// Name pressed last, so the release resets the same button's Animator.
    /// </summary>
    string pom = string.Empty;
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
        RaycastHit hit;
        // Returns the name of the first collider hit within 30 units along the HudCamera ray, or
        // an empty string.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {

            return hit.transform.name;
        }
        else
            return string.Empty;
    }

    string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Same as the HUD raycast, but along the MainCamera ray.
        Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {

            return hit.transform.name;
        }
        else
            return string.Empty;
    }

    /// <summary>
    /// bojeLakova needs at least as many entries as bojeObjekti. Reading .material gives each
    /// renderer its own material instance before tinting.
    /// </summary>
    void PodesiBojeMaterijala()
    {
        for (int i = 0; i < bojeObjekti.Length; i++)
        {
            bojeObjekti[i].GetComponent<Renderer>().material.color = bojeLakova[i];
        }
    }

}
