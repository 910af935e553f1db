/*
 * Drives a dialog: while it is enabled Konstante.dialogActive is set, and disabling it clears that
 * flag and sets Time.timeScale back to 1. Escape either forwards SkloniChartboost to Komunikacija
 * or closes all dialogs without animation. Taps use the same press/release raycast pattern as the
 * other HUD dialogs: a press animates the hit button, and a release on the same object counts as a
 * click.
 */
using UnityEngine;

public class WelcomeToMusicDijalogController : MonoBehaviour
{

    public KontrolaZvuka kontrolaZvuka;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;



    public Camera HudCamera;
    string rez2dKamera;

    string pom = string.Empty;

    // Use this for initialization
    void Start()
    {
    }

    void OnEnable()
    {
        Konstante.dialogActive = true;
    }

    void OnDisable()
    {
        // This reset happens on every disable, whichever path closed the dialog.
        Time.timeScale = 1;
        Konstante.dialogActive = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape does nothing while Konstante.prikazanNativeInterstitial is set. With
            // Konstante.Chartboost set, it only forwards SkloniChartboost and leaves this dialog
            // open.
            if (!Konstante.prikazanNativeInterstitial)
            {
                if (Konstante.Chartboost)
                {
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                    }
                }
                else
                { kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije(); }
            }
        }



        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else
             if (Input.GetMouseButtonUp(0))
        {
            string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
            // An empty name on both press and release also matches, so tapping empty space still
            // reaches KlikNa2DObjekat.
            if (rez2dKamera == rez2dKameraUp)
                KlikNa2DObjekat(rez2dKameraUp);
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        // The interface sound plays for every counted click, including one that hit no button.
        kontrolaZvuka.PustiZvukInterface(0);

        // Names are compared case-sensitively. Both buttons close through the animated
        // UgasiSveDijaloge, and any other name only plays the sound.
        switch (imeObjekta)
        {
            case "xDugmeMusicDijalog":
                kontrolaProtoka.UgasiSveDijaloge();
                break;
            case "OKDugme":
                kontrolaProtoka.UgasiSveDijaloge();
                break;
        }
    }

    void AnimacijaDugmeta(string arg, int on)
    {

        // A release (on != 0) ignores arg and clears the Animator bool on the name stored in pom
        // at press time.
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }

    }

    string RaycastFunct2DCamera(Vector3 tach)
    {

        RaycastHit hit;
        //vrednost je usled promene odnosa skaliranja izmedju game ekrana u editoru i na fabs itd izmednu 0.0 8.0 -> 0.0 4.71
        Ray ray = HudCamera.ScreenPointToRay(tach + 4.71f * Vector3.forward);
        // Returns the name of the first hit within 30 units, or an empty string.
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
}
