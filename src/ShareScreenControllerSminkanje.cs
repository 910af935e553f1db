/*
 * Shows saved PNG photos from persistentDataPath/MyPregnantEmma, named Photo0 followed by an index
 * up to the PlayerPrefs value brojka, lets the user page through them, delete the current one and
 * hand its path to share handlers. Two picture quads with their own materials take turns: each
 * move loads the next file into one quad, flips prikazanPrimarni and fires the same trigger on
 * both animators. Taps are detected in Update by raycasting from HudCamera and dispatched by the
 * hit object's name. Sharing and ad dismissal go by SendMessage to a scene object named
 * Komunikacija and do nothing when it is absent. While this screen is enabled, sminkanjeSve is
 * hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using System.Collections;
public class ShareScreenControllerSminkanje : MonoBehaviour
{
    public Camera HudCamera;
    /// <summary>
    /// Name of the object hit when the button went down; a release counts as a click only if it
    /// hits the same name.
    /// </summary>
    private string rez2dKamera;
    /// <summary>
    /// Highest photo index, read from PlayerPrefs on each enable and used as the upper bound of
    /// every scan.
    /// </summary>
    private int brojka;

    public Material matGlavni1;
    public Material matGlavni2;

    public Animator anim1Slika;
    public Animator anim2Slika;

    public GameObject slika1;
    public GameObject slika2;

    private bool prikazanPrimarni = true;

    /// <summary>
    /// Index that deletion, moves and sharing build their file path from.
    /// </summary>
    private int trenutnoPrikazan;

    /// <summary>
    /// Textures currently loaded for each quad, kept so each can be destroyed when its quad gets a
    /// new image.
    /// </summary>
    private Texture2D ucitanaTekstura1;
    private Texture2D ucitanaTekstura2;

    private string putanjaZaSerovanje = string.Empty;

    public GameObject StrelicaLevo;
    public GameObject StrelicaDesno;
    public GameObject deleteDijalog;

    public KontrolaZvuka kontrolaZvuka;

    private Komunikacija kom;

    public GameObject sminkanjeSve;

    /// <summary>
    /// Deletes the file for trenutnoPrikazan, then PomeriLevo shows the previous remaining photo or
    /// wraps to the highest, and its count check closes the screen if none are left.
    /// </summary>
    public void ObrisiSliku()
    {
        System.IO.File.Delete(Application.persistentDataPath + "/MyPregnantEmma/" + "Photo0" + trenutnoPrikazan.ToString() + ".png");
        PomeriLevo();
    }
    void Start()
    {

    }
    void OnDisable()
    {
        if (sminkanjeSve != null)
        {
            sminkanjeSve.SetActive(true);
        }
    }

    void OnEnable()
    {
        if (sminkanjeSve != null)
        {
            sminkanjeSve.SetActive(false);
        }
        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
        prikazanPrimarni = true;
        // GetInt returns 0 when the key is missing, so i starts at -1, the loop is skipped and
        // both arrows are hidden.
        brojka = PlayerPrefs.GetInt("brojka");
        trenutnoPrikazan = brojka;
        int trenutniNajnoviji = brojka;
        string nadjenaPutanja = string.Empty;
        int i = brojka - 1;
        Debug.Log("I: " + i);
        bool nasaoPrvu = false;
        // Searches downward from brojka - 1 for the first existing file; e.g. brojka 5 with only
        // Photo02.png and Photo04.png present loads Photo04.png, while trenutnoPrikazan stays at
        // brojka.
        while (!nasaoPrvu && i > -1)
        {
            string putanjaTrenutna = Application.persistentDataPath + "/MyPregnantEmma/" + "Photo0" + i.ToString() + ".png";
            if (System.IO.File.Exists(putanjaTrenutna))
            {
                nasaoPrvu = true;
                trenutniNajnoviji = i;
                nadjenaPutanja = putanjaTrenutna;
                Debug.Log("Nasao sliku sa brojem: " + trenutniNajnoviji);
            }
            else
            {
                Debug.Log("NIJE Nasao sliku sa brojem: " + trenutniNajnoviji);
            }
            i--;
        }
        if (nasaoPrvu)
        {
            // Loaded into slika2, with prikazanPrimarni reset to true above.
            PromeniMaterijal(nadjenaPutanja, false);
            StrelicaLevo.SetActive(true);
            StrelicaDesno.SetActive(true);
        }
        else
        {
            StrelicaLevo.SetActive(false);
            StrelicaDesno.SetActive(false);
        }

    }

    /// <summary>
    /// Counts existing files from brojka down to 0; fewer than two hides both arrows, and none
    /// deactivates the whole screen, which shows sminkanjeSve again through OnDisable.
    /// </summary>
    void ProveriKolikoSlikaIma()
    {
        int trenutniNajnoviji = PlayerPrefs.GetInt("brojka");
        int koliko = 0;
        for (int i = trenutniNajnoviji; i > -1; i--)
        {
            string putanjaTrenutna = Application.persistentDataPath + "/MyPregnantEmma/" + "Photo0" + i.ToString() + ".png";
            if (System.IO.File.Exists(putanjaTrenutna))
            {
                koliko++;
            }
        }
        if (koliko < 2)
        {
            StrelicaLevo.SetActive(false);
            StrelicaDesno.SetActive(false);
        }
        if (koliko == 0)
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// LoadImage resizes the 2x2 placeholder texture to the decoded image's size. The quad is
    /// scaled to 6 units high and 6 times the aspect wide, e.g. 1920 by 1080 gives about 10.67 by
    /// 6.
    /// </summary>
    void PromeniMaterijal(string putanjaNew, bool primarni)
    {
        Debug.Log("Putanja do slike: " + putanjaNew);
        Texture2D tex = null;
        // ReadAllBytes throws if the file is gone; every caller passes a path it has just checked
        // with File.Exists.
        byte[] fileData = System.IO.File.ReadAllBytes(putanjaNew);
        tex = new Texture2D(2, 2, TextureFormat.RGBA32, false);
        tex.LoadImage(fileData);

        // The shared aspect ratio falls back to the current screen's width over height only while
        // it is still 0.
        if (ScreenShotKontroler.odnosShareSlika == 0)
        {
            ScreenShotKontroler.odnosShareSlika = Screen.width / (float)Screen.height;
        }
        if (primarni)
        {
            slika1.transform.localScale = new Vector3(6 * ScreenShotKontroler.odnosShareSlika, 6, 0.1f);
            // Unity does not free textures on its own, so this slot's previous texture is
            // destroyed before it is replaced; the other slot's texture is left alone.
            if (ucitanaTekstura1 != null)
            {
                Destroy(ucitanaTekstura1);
            }
            ucitanaTekstura1 = tex;
            matGlavni1.mainTexture = tex;
        }
        else
        {
            slika2.transform.localScale = new Vector3(6 * ScreenShotKontroler.odnosShareSlika, 6, 0.1f);
            if (ucitanaTekstura2 != null)
            {
                Destroy(ucitanaTekstura2);
            }
            ucitanaTekstura2 = tex;
            matGlavni2.mainTexture = tex;
        }
    }

    /// <summary>
    /// Looks for the nearest existing file below trenutnoPrikazan; if there is none it wraps to the
    /// highest existing file other than the current one. Example: brojka 5, files 1 and 4, showing
    /// 1: nothing below, so the wrap picks 4. If only the current file exists, both arrows are
    /// hidden and no trigger fires.
    /// </summary>
    void PomeriLevo()
    {
        int trenutniNajnoviji = trenutnoPrikazan;
        string nadjenaPutanja = string.Empty;
        int i = trenutnoPrikazan - 1;
        bool nasaoPrvu = false;
        while (!nasaoPrvu && i > -1)
        {
            string putanjaTrenutna = Application.persistentDataPath + "/MyPregnantEmma/" + "Photo0" + i.ToString() + ".png";
            if (System.IO.File.Exists(putanjaTrenutna))
            {
                nasaoPrvu = true;
                trenutniNajnoviji = i;
                nadjenaPutanja = putanjaTrenutna;
            }
            i--;
        }
        if (nasaoPrvu)
        {
            trenutnoPrikazan = trenutniNajnoviji;
            // The new image goes to the quad not selected by prikazanPrimarni; the flag is flipped
            // below, so successive moves alternate quads.
            PromeniMaterijal(nadjenaPutanja, !prikazanPrimarni);

        }
        else
        {
            int ponistrenutniNajnoviji = brojka;
            string pnadjenaPutanja = string.Empty;
            int j = brojka;
            bool pnasaoPrvu = false;
            while (!pnasaoPrvu && j > -1)
            {
                string putanjaTrenutna = Application.persistentDataPath + "/MyPregnantEmma/" + "Photo0" + j.ToString() + ".png";
                if (System.IO.File.Exists(putanjaTrenutna))
                {
                    if (j != trenutnoPrikazan)
                    {
                        pnasaoPrvu = true;
                        ponistrenutniNajnoviji = j;
                        pnadjenaPutanja = putanjaTrenutna;
                    }
                }
                j--;
            }
            if (pnasaoPrvu)
            {
                nasaoPrvu = true;
                trenutnoPrikazan = ponistrenutniNajnoviji;
                PromeniMaterijal(pnadjenaPutanja, !prikazanPrimarni);
            }
            else
            {
                StrelicaLevo.SetActive(false);
                StrelicaDesno.SetActive(false);
            }
        }
        if (nasaoPrvu)
        {
            // Only a successful move flips the quad flag and fires the slide trigger on both
            // animators.
            prikazanPrimarni = !prikazanPrimarni;
            anim1Slika.SetTrigger("idiLevo");
            anim2Slika.SetTrigger("idiLevo");
        }
        // Runs after every move, including the one after a deletion, so an emptied gallery closes
        // itself.
        ProveriKolikoSlikaIma();
    }

    /// <summary>
    /// Mirror of PomeriLevo: scans upward from trenutnoPrikazan + 1 to brojka inclusive, and wraps
    /// to the lowest existing index other than the current one. Example: brojka 5, files 1 and 4,
    /// showing 4: nothing above, so the wrap picks 1.
    /// </summary>
    void PomeriDesno()
    {
        int trenutniNajnoviji = trenutnoPrikazan;
        string nadjenaPutanja = string.Empty;
        int i = trenutnoPrikazan + 1;
        bool nasaoPrvu = false;
        while (!nasaoPrvu && i < brojka + 1)
        {
            string putanjaTrenutna = Application.persistentDataPath + "/MyPregnantEmma/" + "Photo0" + i.ToString() + ".png";
            if (System.IO.File.Exists(putanjaTrenutna))
            {
                nasaoPrvu = true;
                trenutniNajnoviji = i;
                nadjenaPutanja = putanjaTrenutna;
            }
            i++;
        }
        if (nasaoPrvu)
        {
            trenutnoPrikazan = trenutniNajnoviji;
            PromeniMaterijal(nadjenaPutanja, !prikazanPrimarni);

        }
        else
        {
            int ponistrenutniNajnoviji = 0;
            string pnadjenaPutanja = string.Empty;
            int j = 0;
            bool pnasaoPrvu = false;
            while (!pnasaoPrvu && j < brojka + 1)
            {
                string putanjaTrenutna = Application.persistentDataPath + "/MyPregnantEmma/" + "Photo0" + j.ToString() + ".png";
                if (System.IO.File.Exists(putanjaTrenutna))
                {
                    if (j != trenutnoPrikazan)
                    {
                        pnasaoPrvu = true;
                        ponistrenutniNajnoviji = j;
                        pnadjenaPutanja = putanjaTrenutna;
                    }
                }
                j++;
            }
            if (pnasaoPrvu)
            {
                nasaoPrvu = true;
                trenutnoPrikazan = ponistrenutniNajnoviji;
                PromeniMaterijal(pnadjenaPutanja, !prikazanPrimarni);
            }
            else
            {
                StrelicaLevo.SetActive(false);
                StrelicaDesno.SetActive(false);
            }
        }
        if (nasaoPrvu)
        {
            prikazanPrimarni = !prikazanPrimarni;
            anim1Slika.SetTrigger("idiDesno");
            anim2Slika.SetTrigger("idiDesno");
        }
        ProveriKolikoSlikaIma();
    }


    void Update()
    {
        // Ignored while a native interstitial or the delete dialog is showing. With the Chartboost
        // flag set, Escape asks Komunikacija to dismiss the ad and leaves this screen open;
        // otherwise it closes the screen.
        if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.prikazanNativeInterstitial && !deleteDijalog.activeInHierarchy)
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
                this.gameObject.SetActive(false);
            }

        }
        // Press and release are both ignored while the delete dialog is active, so taps cannot
        // reach the gallery behind it.
        if (Input.GetMouseButtonDown(0) && !deleteDijalog.activeInHierarchy)
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0) && !deleteDijalog.activeInHierarchy)
        {
            string drugiUraditak = this.RaycastFunct2DCamera(Input.mousePosition);
            // Matching names on press and release make a click; sliding off a button before
            // release cancels it, but the pressed animation is still cleared below.
            if (rez2dKamera == drugiUraditak)
            {
                KlikNa2DObjekat(drugiUraditak);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }


    }


    /// <summary>
    /// Dispatches on the hit object's name, so these strings must match the scene object names; the
    /// empty name from a missed raycast matches nothing.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {

        if (imeObjekta == "StrelicaLevoDugme")
        {

            kontrolaZvuka.PustiZvukInterface(3);
            PomeriLevo();
        }
        else if (imeObjekta == "StrelicaDesnoDugme")
        {

            kontrolaZvuka.PustiZvukInterface(3);
            PomeriDesno();
        }
        else if (imeObjekta == "xDugme")
        {
            kontrolaZvuka.PustiZvukInterface(0);
            this.gameObject.SetActive(false);
        }
        else if (imeObjekta == "DeleteDugme")
        {
            kontrolaZvuka.PustiZvukInterface(0);
            // Only opens the confirmation dialog; nothing is deleted here.
            deleteDijalog.SetActive(true);
            Debug.Log("Delete Photo Trenutno Ne radi");
        }
        else if (imeObjekta == "InstagramDugme")
        {
            kontrolaZvuka.PustiZvukInterface(0);

            // Coroutines are started by name, so each string must match its method name exactly.
            StartCoroutine("ShareSlikeStaroInstagram");
        }
        else if (imeObjekta == "TwitterDugme")
        {
            kontrolaZvuka.PustiZvukInterface(0);
            StartCoroutine("ShareSlikeStaroTwitter");
        }
        else if (imeObjekta == "FaceDugme")
        {
            kontrolaZvuka.PustiZvukInterface(0);
            StartCoroutine("ShareSlikeStaroFace");
        }
        else if (imeObjekta == "TumblrDugme")
        {
            kontrolaZvuka.PustiZvukInterface(0);
            StartCoroutine("ShareSlikeStaroTumbrl");
        }
        else if (imeObjekta == "DefaultDugme")
        {
            kontrolaZvuka.PustiZvukInterface(0);
            StartCoroutine("ShareSlikeStaroDefault");
        }

    }

    void PodesiTipShare()
    {
        // Level index 3 selects the "bojanaka" share text, any other level "shareSlike";
        // SendMessage runs the receiver immediately, so the text is set before the share message
        // that follows the wait.
        if (Application.loadedLevel == 3)
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("PodesiTekstZaShare", "bojanaka");
            }
        }
        else
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("PodesiTekstZaShare", "shareSlike");
            }
        }
    }

    /// <summary>
    /// Also leaves a .igo copy of the PNG beside it, made only once, while the path passed on to
    /// InstagramShareSlike is the .png path.
    /// </summary>
    IEnumerator ShareSlikeStaroInstagram()
    {
        string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma/" + "Photo0" + trenutnoPrikazan.ToString() + ".png";
        string konacna = Application.persistentDataPath + "/MyPregnantEmma/" + "Photo0" + trenutnoPrikazan.ToString() + ".igo";
        if (!System.IO.File.Exists(konacna))
        {
            System.IO.File.Copy(putanjaPrikazane, konacna);
        }
        putanjaZaSerovanje = putanjaPrikazane;
        PodesiTipShare();
        yield return new WaitForSeconds(0.5f);
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("InstagramShareSlike", putanjaZaSerovanje);
        }
    }

    /// <summary>
    /// Same flow as the Instagram share without the copy: store the path, set the share text, wait
    /// 0.5 s, then send TwitterShareSlike.
    /// </summary>
    IEnumerator ShareSlikeStaroTwitter()
    {
        string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma/" + "Photo0" + trenutnoPrikazan.ToString() + ".png";
        putanjaZaSerovanje = putanjaPrikazane;
        PodesiTipShare();
        yield return new WaitForSeconds(0.5f);
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("TwitterShareSlike", putanjaZaSerovanje);
        }
    }

    /// <summary>
    /// Same flow, ending in FaceShareSlike.
    /// </summary>
    IEnumerator ShareSlikeStaroFace()
    {
        string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma/" + "Photo0" + trenutnoPrikazan.ToString() + ".png";
        putanjaZaSerovanje = putanjaPrikazane;
        PodesiTipShare();
        yield return new WaitForSeconds(0.5f);
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("FaceShareSlike", putanjaZaSerovanje);
        }


    }

    /// <summary>
    /// Same flow, ending in TumbrlShareSlike.
    /// </summary>
    IEnumerator ShareSlikeStaroTumbrl()
    {
        string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma/" + "Photo0" + trenutnoPrikazan.ToString() + ".png";
        putanjaZaSerovanje = putanjaPrikazane;
        PodesiTipShare();
        yield return new WaitForSeconds(0.5f);
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("TumbrlShareSlike", putanjaZaSerovanje);
        }
    }

    IEnumerator ShareSlikeStaroDefault()
    {
        string putanjaPrikazane = Application.persistentDataPath + "/MyPregnantEmma/" + "Photo0" + trenutnoPrikazan.ToString() + ".png";

        // Here the share text is requested before the path is stored; both happen before the wait,
        // so the order does not change the result.
        PodesiTipShare();

        putanjaZaSerovanje = putanjaPrikazane;
        yield return new WaitForSeconds(0.5f);

        if(GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("DefaultShareSlike", putanjaZaSerovanje);
        }
    }

    /// <summary>
    /// Name of the last pressed object; release uses this rather than its own argument, so the
    /// button released is the one that was pressed.
    /// </summary>
    string pom = "";
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            // GameObject.Find only returns active objects, and hits without an Animator are
            // skipped, so non-button hits do nothing.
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
    /// Casts a 30-unit physics ray from HudCamera through the pointer and returns the hit object's
    /// name, or an empty string if nothing with a 3D collider is hit.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = this.HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
