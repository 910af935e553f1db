/*
 * Runs the makeup menu. It shows one of four makeup panels at a time with its highlight marker,
 * turns clicks on named 3D buttons into panel changes with a press animation, and takes
 * screenshots on request. A click goes from Update, through RaycastFunct3DCamera on press and on
 * release, to AnimacijaDugmeta, and reaches KlikNa3DObjekat only when both raycasts return the
 * same name. ScreenShot picks an unused numbered file, captures the screen, waits for the file,
 * loads it into the preview texture sized to its aspect ratio, and then switches to the share
 * screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class KontrolaMenijaSminkanje : MonoBehaviour {
    public GameObject Loader;

    public TexturePainter painter;
    /// <summary>
    /// Parallel to aktivnoObelezi: UpaliVrstu indexes both with the same i, so aktivnoObelezi must
    /// be at least this long.
    /// </summary>
    public GameObject[] vrsteSminke;
    string rez3dKamera;
    public GameObject[] aktivnoObelezi;
    public KontrolaZvuka zvuci;
    public Transform pozicijaZecice;

    public GameObject slika;
    public Material SlikanaSlika1;
    public GameObject UgasiObjekat;
    public GameObject shareSlikeEkran;
    /// <summary>
    /// While false, Slikaj ignores further requests. ScreenShot sets it back only at its end.
    /// </summary>
    bool mozeSlika = true;
    string putanja = "";

    private void OnEnable()
    {
        pozicijaZecice.localPosition = new Vector3(0, 0, 0);
       pozicijaZecice.localScale = new Vector3(1, 1, 1);
    }
    private void Start()
    {
        // Panel 0 is the one SenkaDugme selects.
        UpaliVrstu(0);
    }

    /// <summary>
    /// Activates only the panel and marker at index vrsta and deactivates the rest. An index
    /// outside the array hides them all.
    /// </summary>
    void UpaliVrstu(int vrsta)
    {
        for (int i = 0; i < vrsteSminke.Length; i++)
        {
            if (i == vrsta)
            {
                vrsteSminke[i].SetActive(true);
                aktivnoObelezi[i].SetActive(true);
            }
            else
            {
                vrsteSminke[i].SetActive(false);
                aktivnoObelezi[i].SetActive(false);
            }
        }
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.prikazanNativeInterstitial)
        {
            
			painter.SacuvajNaKraju();
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez3dKamera, 0);
           
        }

        if (Input.GetMouseButtonUp(0))
        {
            string rez3dKameraUp = RaycastFunct3DCamera(Input.mousePosition);
            // The release uses the name stored at press, so the animation that stops is the one
            // that started, even if the pointer moved.
            AnimacijaDugmeta(rez3dKamera, 1);
            // An empty name from a miss on both raycasts also passes this check, but it matches no
            // branch in KlikNa3DObjekat.
            if (rez3dKamera == rez3dKameraUp)
            {
                KlikNa3DObjekat(rez3dKamera);
            }
        }
    }
    void KlikNa3DObjekat(string imeObjekta)
    {

        // The button mapping is Puder to 3, Senka to 0, Rumenilo to 1 and Ruz to 2, each with
        // sound 0.
        if (imeObjekta == "PuderDugme")
        {
            zvuci.PustiZvuk(0);
            UpaliVrstu(3);
        }
        else if (imeObjekta == "SenkaDugme")
        {
            zvuci.PustiZvuk(0);
            UpaliVrstu(0);
        }
         else if (imeObjekta == "RumeniloDugme")
        {
            zvuci.PustiZvuk(0);
            UpaliVrstu(1);
        }
        else if (imeObjekta == "RuzDugme")
        {
            zvuci.PustiZvuk(0);
            UpaliVrstu(2);
        }
    }
    public void Slikaj()
    {
        if (mozeSlika)
        {
            mozeSlika = false;
            StartCoroutine("ScreenShot");
        }
    }
    IEnumerator ScreenShot()
    {
        yield return new WaitForEndOfFrame();
        int brojka;
        // The stored counter is incremented and then moved past files that already exist. Example:
        // a stored 4 with Photo05 present gives 6.
        if (PlayerPrefs.HasKey("brojka")) brojka = PlayerPrefs.GetInt("brojka");
        else brojka = 0;
        brojka++;
        // UgasiObjekat is hidden for the capture and shown again after the file appears.
        UgasiObjekat.SetActive(false);
        while (File.Exists(Application.persistentDataPath + "/MyPregnantEmma/Photo0" + brojka + ".png"))
        {
            brojka++;
        }

        PlayerPrefs.SetInt("brojka", brojka);
        putanja = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + brojka + ".png";

        Debug.Log(putanja);
        yield return new WaitForFixedUpdate();
        Resources.UnloadUnusedAssets();
        if (Screen.width < 800)
        {
            Application.CaptureScreenshot("/MyPregnantEmma/Photo0" + brojka + ".png", 1);
        }
        else
        {
            Application.CaptureScreenshot("/MyPregnantEmma/Photo0" + brojka + ".png", 1);
        }
        // Polls every two frames until the capture file exists. If it never appears, the coroutine
        // never reaches the line that resets mozeSlika.
        while (!File.Exists(putanja))
        {
            yield return null;
            yield return null;
        }
        yield return new WaitForSeconds(.3f);

        string put = "";
        put = Application.persistentDataPath + "/MyPregnantEmma/Photo0" + brojka + ".png";
        // An object named Komunikacija, if one exists, receives the new file path through
        // OsveziGaleriju.
        if (GameObject.Find("Komunikacija"))
        {
            GameObject.Find("Komunikacija").SendMessage("OsveziGaleriju", put);
        }
        UgasiObjekat.SetActive(true);
        Texture2D tex = null;
        if (File.Exists(put))
        {

            byte[] fileData = File.ReadAllBytes(put);
            // The 2x2 size is only a starting point. LoadImage replaces it with the image's real
            // dimensions.
            tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            tex.LoadImage(fileData);//.. this will auto-resize the texture dimensions.
            int sirina = tex.width;
            int visina = tex.height;
            // Example: a 1920x1080 capture gives about 1.78, so the preview is scaled to about
            // 10.67 by 6.
            float odnos = (float)sirina / (float)visina;
            ScreenShotKontroler.odnosShareSlika = odnos;
            Debug.Log("odnos : " + odnos);
            slika.transform.localScale = new Vector3(6 * odnos, 6, .1f);
            SlikanaSlika1.mainTexture = tex;
        }
       




        mozeSlika = true;
        shareSlikeEkran.SetActive(true);
        // Hides the grandparent of this object once the share screen is shown.
        transform.parent.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Keeps the pressed object's name from the press call to the release call.
    /// </summary>
    string pom = "";
    /// <summary>
    /// on == 0 sets the Animator bool dugmePritisnuto to true for the named object. Any other value
    /// clears it on the name stored at press, not on arg.
    /// </summary>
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
    /// <summary>
    /// Returns the name of the first collider hit within 30 units, or an empty string on a miss.
    /// </summary>
    string RaycastFunct3DCamera(Vector3 tach)
    {
        Vector3 fwd = tach + (Vector3.forward * 4.71f);
        Ray ray = Camera.main.ScreenPointToRay(fwd);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit,30))
        {
            return hit.transform.name;
        }
        else
            return "";
    }
}
