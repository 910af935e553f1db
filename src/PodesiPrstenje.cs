/*
 * Builds and runs a ring picker. On start it spawns a holder prefab under each drzaciPrstenja slot
 * and tints it, then merges saved purchases, hides the tags of owned items and fills in prices.
 * This runs only once, in Start. Input mirrors the two-camera raycasts of the polish menu, with a
 * 0.15 s window for scene taps. An owned item is selected by saving its colour hex and index. An
 * unowned item is bought if Konstante.brojKoina covers the price; otherwise the shop opens.
 */
using UnityEngine;
using UnityEngine.UI;
public class PodesiPrstenje : MonoBehaviour
{
    public KontrolaZvuka sounds;
    /// <summary>
    /// One slot per item. Its Length drives SrediPrstenje, PodesiCene and RefreshShop, so elementi
    /// and bojePrstenja need at least as many entries.
    /// </summary>
    public Transform[] drzaciPrstenja;
    public Color[] bojePrstenja;
    /// <summary>
    /// Only its Length is read here, bounding the loops in LoadujKupljeno.
    /// </summary>
    public GameObject[] ceneLakova;
    public ElementPrsten[] elementi;

    [System.Serializable]
    public class ElementPrsten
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

    float vremeKlika;
    public SliderLakovi prstenjeSlider;

    public GameObject glavniMeni;
    public GameObject itemiMeni;
    public GameObject ceoHUD;
    public GameObject ceoShop;
    public GameObject loader;
    public MainMenuManikir menuManikir;
    // Use this for initialization
    void Start()
    {

        // Order matters. PodesiCene and RefreshShop read each slot's first child, which becomes
        // the spawned holder if the slot starts empty. LoadujKupljeno must run before RefreshShop.
        SrediPrstenje();
        LoadujKupljeno();
        RefreshShop();
        PodesiCene();
    }

    void LoadujKupljeno()
    {
        // A missing KupljenPrsten0 key is treated as a first run, so inspector-marked purchases
        // are copied into PlayerPrefs.
        if (!PlayerPrefs.HasKey("KupljenPrsten0"))
        {
            for (int i = 0; i < ceneLakova.Length; i++)
            {
                if (elementi[i].bought)
                {
                    PlayerPrefs.SetString("KupljenPrsten" + i.ToString(), "aaa");
                }
            }
        }
        // Only key presence counts. Flags already set to bought are never cleared.
        for (int i = 0; i < ceneLakova.Length; i++)
        {
            if (PlayerPrefs.HasKey("KupljenPrsten" + i.ToString()))
            {
                elementi[i].bought = true;
            }
        }
    }
    void PodesiCene()
    {
        for (int i = 0; i < drzaciPrstenja.Length; i++)
        {
            // The price goes into the first Text found among the first three children of the
            // slot's first child.
            if (drzaciPrstenja[i].transform.GetChild(0).transform.GetChild(0).GetComponent<Text>() != null)
            {
                drzaciPrstenja[i].transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = elementi[i].price.ToString();
            }
            else
                if (drzaciPrstenja[i].transform.GetChild(0).transform.GetChild(1).GetComponent<Text>() != null)
            {
                drzaciPrstenja[i].transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = elementi[i].price.ToString();
            }
            else
                    if (drzaciPrstenja[i].transform.GetChild(0).transform.GetChild(2).GetComponent<Text>() != null)
            {
                drzaciPrstenja[i].transform.GetChild(0).transform.GetChild(2).GetComponent<Text>().text = elementi[i].price.ToString();
            }
        }
    }

    void RefreshShop()
    {
        for (int i = 0; i < drzaciPrstenja.Length; i++)
        {
            if (elementi[i].bought)
            {
                // Hides the slot's whole first child, the same object that holds the price Text.
                drzaciPrstenja[i].transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }
    void SrediPrstenje()
    {
        for (int i = 0; i < drzaciPrstenja.Length; i++)
        {
            GameObject temp = (GameObject)Instantiate(Resources.Load("ResourcesManikir/Rings/HolderPrstenjePrefab"));
            float diff = 0;
            // Slots come in groups of nine. Within each group, indices 0-2, 3-5 and 6-8 are
            // lowered by 0, 0.00028 and 0.00056. Example: i=13 gives 13%9=4, so diff is -0.00028
            // and local y is 0.000485.
            if (i % 9 < 3)
            {
                diff = 0;

            }
            else
                if (i % 9 < 6)
            {
                diff = -0.00028f;
            }
            else diff = -0.00056f;
            // Setting the parent first makes the following scale and position local to the slot.
            temp.transform.parent = drzaciPrstenja[i];
            temp.transform.localScale = new Vector3(0.02925348f, 0.02925348f, 0.02925348f);
            temp.transform.localPosition = new Vector3(0, 0.000765f + diff, 0.01f);
            // The prefab must carry PodesiPrstenPojedinacan. i % 3 cycles the shown variant 0, 1,
            // 2 across slots, so i=13 shows variant 1 tinted with bojePrstenja[13].
            temp.GetComponent<PodesiPrstenPojedinacan>().PodesiPrsten(i % 3, bojePrstenja[i]);

        }
    }
    void Update()
    {
        // With Konstante.Chartboost set, Escape only sends SkloniChartboost. Otherwise it returns
        // to glavniMeni unless the tutorial is active.
        if(Input.GetKeyUp(KeyCode.Escape) && !Konstante.prikazanNativeInterstitial)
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
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            vremeKlika = Time.realtimeSinceStartup;
            AnimacijaDugmeta(rez3dKamera, 0);
            // Unlike the polish menu, a HUD hit on press does nothing here.
            if (rez2dKamera == string.Empty)
            {


                if (rez3dKamera == string.Empty)
                {

                }

            }
            else
            {

            }
        }
        else
        if (Input.GetMouseButtonUp(0))
        {

            string s1 = RaycastFunct2DCamera(Input.mousePosition);
            string s2 = RaycastFunct3DCamera(Input.mousePosition);
            if (rez2dKamera == string.Empty)
            {

                // A scene tap counts only if the same object is hit on press and release, less
                // than 0.15 s apart.
                if (rez3dKamera == s2 && Time.realtimeSinceStartup - vremeKlika < 0.15f)
                {
                    KlikNa3DObjekat(s2);
                }

            }
            else if (rez2dKamera == s1 && Time.realtimeSinceStartup - vremeKlika < 0.15f)
            {
                KlikNa2DObjekat(s1);
            }
            // On release the argument is not read; the button saved in pom at press time is reset.
            AnimacijaDugmeta(rez2dKamera, 1);


        }

    }
    void KlikNa2DObjekat(string imeObjekta)
    {


    }
   


    /// <summary>
    /// Example: price 40 with 100 coins charges 40, saves KupljenPrsten plus the index, and leaves
    /// 60 in Konstante.brojKoina.
    /// </summary>
    void KliknutoNaStiker(int kojiStiker)
    {
        if (elementi[kojiStiker].bought)
        {
            sounds.PustiZvuk(5);
            // Saved as RRGGBBAA hex together with the index, under the ring keys.
            PlayerPrefs.SetString("TrenutnoSelektovanaBojaPrstena", colorToHex(bojePrstenja[kojiStiker]));
            PlayerPrefs.SetInt("TrenutnoSelektovanIndexPrstena", kojiStiker);
            glavniMeni.SetActive(true);
            itemiMeni.SetActive(false);

        }
        else
        if (Konstante.brojKoina >= elementi[kojiStiker].price)
        {
            sounds.PustiZvuk(2);
            Debug.Log("kupuje lak " + kojiStiker);
            // The stored coin count is reduced from its own saved value, separately from
            // Konstante.brojKoina.
            int novoStanje = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", novoStanje - elementi[kojiStiker].price);
            Konstante.brojKoina = Konstante.brojKoina - elementi[kojiStiker].price;
            elementi[kojiStiker].bought = true;
            PlayerPrefs.SetString("KupljenPrsten" + kojiStiker.ToString(), "aaa");
            RefreshShop();
            PlayerPrefs.SetString("TrenutnoSelektovanaBojaPrstena", colorToHex(bojePrstenja[kojiStiker]));
            PlayerPrefs.SetInt("TrenutnoSelektovanIndexPrstena", kojiStiker);

            glavniMeni.SetActive(true);
            itemiMeni.SetActive(false);

        }
        else
        {
            sounds.PustiZvuk(0);
            Debug.Log("pali shop " + kojiStiker);

            ceoShop.SetActive(true);
            ceoHUD.SetActive(false);

        }
    }

    void KlikNa3DObjekat(string imeObjekta)
    {
        if (imeObjekta.Contains("LakDugme"))
        {
            // LakDugme5 gives index 4. int.Parse throws if the text after the first eight
            // characters is not a number.
            int idKlikanogLaka = int.Parse(imeObjekta.Substring(8)) - 1;
            Debug.Log("kliknutoNaLak" + idKlikanogLaka);

            // During the tutorial only index 0 responds and it notifies menuManikir. The next test
            // is true only when the tutorial is off or the index is 0.
            if (MainMenuManikir.tutorijalManikirAktivan && idKlikanogLaka == 0)
            {
                menuManikir.KliknuoNaPrviPrstenTutorijal();
                KliknutoNaStiker(idKlikanogLaka);

            }
            else
            if (!(MainMenuManikir.tutorijalManikirAktivan && idKlikanogLaka != 0))
            {

                KliknutoNaStiker(idKlikanogLaka);
            }

        }

        else

            if (imeObjekta == "DugmeStrelicaLevo")
        {
            // The arrows and close button are locked during the tutorial. CoinsHolderDugme is not
            // locked and plays no sound.
            if (MainMenuManikir.tutorijalManikirAktivan)
            {
                return;
            }
            sounds.PustiZvuk(5);
            prstenjeSlider.KlikNaLevo();
        }
        else
                if (imeObjekta == "DugmeStrelicaDesno")
        {
            if (MainMenuManikir.tutorijalManikirAktivan)
            {
                return;
            }
            sounds.PustiZvuk(5);
            prstenjeSlider.KlikNaDesno();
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
                        if (imeObjekta == "CoinsHolderDugme")
        {
            ceoShop.SetActive(true);
            ceoHUD.SetActive(false);
        }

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
        // Returns the first hit name within 30 units along the HudCamera ray, or an empty string.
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
    /// Each Color32 channel is written as two uppercase hex digits, so opaque white gives FFFFFFFF.
    /// </summary>
    public static string colorToHex(Color32 color)
    {
        string hex = color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2") + color.a.ToString("X2");
        return hex;
    }

}
