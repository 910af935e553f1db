/*
 * Runs an "about the developer" dialog that turns touches on its buttons into actions: opening web
 * pages, sending requests to a "Komunikacija" object, or closing the dialog. Each frame, Update
 * raycasts from the HUD camera on press and on release, and counts a click only when both land on
 * the same named object. AnimacijaDugmeta shows the pressed state in between. On enable, the
 * script finds the update helper before PodesiDugmice, so the update buttons can reflect it. It
 * raises the shared Konstante.dialogActive flag while the dialog is enabled.
 */
using UnityEngine;


public class AboutDeveloper : MonoBehaviour
{
    public Camera HudCamera;
    /// <summary>
    /// Name of the object hit when the button went down; on release it is compared with the object
    /// hit then, to decide whether a click happened.
    /// </summary>
    private string rez2dKamera;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    private ForcedUpdateHelper update;
    public GameObject MoreGamesDugme;
    public GameObject rateUsDugme;
    public GameObject updateDugmeDostupno;
    public GameObject updateDugmeNeDostupno;

    /// <summary>
    /// Name of the object last given the pressed animation, so the release can undo it even if the
    /// pointer has moved elsewhere.
    /// </summary>
    private string pom = string.Empty;

    void Start()
    {
    }

    void OnEnable()
    {
        // When no "Komunikacija" object exists, update stays as it was, and PodesiDugmice leaves
        // both update buttons untouched.
        if (GameObject.Find("Komunikacija") != null)
        {
            update = GameObject.Find("Komunikacija").GetComponent<ForcedUpdateHelper>();
        }

        // Set here and cleared in OnDisable, so the flag follows the dialog's enabled state.
        Konstante.dialogActive = true;

        PodesiDugmice();
    }

    void OnDisable()
    {
        Konstante.dialogActive = false;
    }

    void Update()
    {
        // Back/Escape does nothing while Konstante.prikazanNativeInterstitial is set. Otherwise a
        // Konstante flag chooses between sending a message to "Komunikacija" and closing the
        // dialog the same way the close button does.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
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
                {
                    kontrolaProtoka.LegalSupportDijalog();
                }
            }
        }


        // Frames with neither a press nor a release exit here. A release frame raycasts again, and
        // a press frame falls through to record the hit below.
        if (!Input.GetMouseButtonDown(0))
        {
            if (!Input.GetMouseButtonUp(0))
            {
                return;
            }

            string text = RaycastFunct2DCamera(Input.mousePosition);
            // A click counts only if press and release hit the same name. If both miss, the empty
            // string is passed on and matches no button.
            if (rez2dKamera == text)
            {
                KlikNa2DObjekat(text);
            }

            // The release animation runs whether or not a click happened, and it targets the
            // object stored in pom at press time.
            AnimacijaDugmeta(rez2dKamera, 1);

            return;
        }

        rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

        AnimacijaDugmeta(rez2dKamera, 0);
    }

    /// <summary>
    /// Dispatches on the hit object's name. Each matched branch plays interface sound 0 first and
    /// then returns, so at most one action runs per click; unknown names do nothing.
    /// </summary>
    private void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "CloseDuggme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
            // Closing goes through the flow controller rather than disabling this object directly.
            kontrolaProtoka.LegalSupportDijalog();

            return;
        }

        if (imeObjekta == "WebDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

            Application.OpenURL("https://www.examplestudio.example/");

            return;
        }


        if (imeObjekta == "PlayStoreDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

            if (GameObject.Find("Komunikacija") != null)
            {
                // Delegated to "Komunikacija" with a command string instead of opening a link
                // here; silently skipped if that object is missing.
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "MoreGames");
            }

            return;
        }


        if (imeObjekta == "AppStoreDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

            Application.OpenURL("https://itunes.apple.com/us/developer/examplestudio/id000000000");

            return;
        }


        if (imeObjekta == "WindowsStoreDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

            Application.OpenURL("https://www.microsoft.com/en-us/store/search/games?q=examplestudio");

            return;
        }


        if (imeObjekta == "AmazonDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

            Application.OpenURL("https://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Example%20Studio&node=2350149011");

            return;
        }


        if (imeObjekta == "MailDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "ContactUs");
            }

            return;
        }


        if (imeObjekta == "FacebookDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

            Application.OpenURL("https://www.facebook.com/examplestudiogames/");

            return;
        }


        if (imeObjekta == "TwitterDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

            Application.OpenURL("https://twitter.com/ExampleStudio");

            return;
        }


        if (imeObjekta == "LinkedInDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

            Application.OpenURL("https://www.linkedin.com/company-beta/0000000/");

            return;
        }


        if (imeObjekta == "InstagramDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

            Application.OpenURL("https://www.instagram.com/examplestudio/");

            return;
        }


        if (imeObjekta == "YoutubeDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

            Application.OpenURL("https://www.youtube.com/channel/CHANNEL_ID");

            return;
        }


        if (imeObjekta == "GooglePlusDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

            Application.OpenURL("https://plus.google.com/+ExampleStudio");

            return;
        }

        if (imeObjekta == "BehanceDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);

            Application.OpenURL("https://www.behance.net/examplestudio");

            return;
        }

        if (imeObjekta == "RateUsDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
            if (GameObject.Find("Komunikacija") != null)
            {
                // Logs an analytics event first and then issues the "RateUS" command;
                // "Komunikacija" is looked up separately for each message.
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "rate_us_about_developer");
            }

            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "RateUS");
            }

            return;


        }

        if (imeObjekta == "MoreGamesDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "MoreGames");
            }

            return;
        }

        if (imeObjekta == "ShareDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "DefaultShareSlikeIzSharePonude");
            }

            return;
        }


        if (imeObjekta == "UpdateDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
            if (GameObject.Find("Komunikacija") != null)
            {
                // Sends the same "RateUS" command as the rate-us button.
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "RateUS");
            }
            return;
        }


    }

    /// <summary>
    /// Lays out the buttons from saved state each time the dialog is enabled.
    /// </summary>
    private void PodesiDugmice()
    {
        // Once the "Rejtovao" preference key exists, the rate button is hidden and More Games
        // moves to x = 0. Otherwise both are shown, with More Games at x = 1.335.
        if (PlayerPrefs.HasKey("Rejtovao"))
        {
            rateUsDugme.SetActive(false);
            MoreGamesDugme.transform.localPosition = new Vector3(0, -0.02600002f, 0);
        }
        else
        {
            rateUsDugme.SetActive(true);
            MoreGamesDugme.transform.localPosition = new Vector3(1.335f, -0.02600002f, 0);
        }

        if (update != null)
        {
            Debug.Log("Proveravam da li ima update: " + update.CheckUpdateRequired());

            // Exactly one of the two update buttons is left active: the "available" one when the
            // helper reports an update is required.
            if (update.CheckUpdateRequired())
            {
                updateDugmeDostupno.SetActive(true);
                updateDugmeNeDostupno.SetActive(false);
            }
            else
            {
                updateDugmeDostupno.SetActive(false);
                updateDugmeNeDostupno.SetActive(true);
            }

        }
    }

    /// <summary>
    /// on == 0 marks the object as pressed and remembers its name in pom. Any other value releases
    /// whatever pom names, ignoring arg. Objects without an Animator are skipped.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }

        }
        else
        {
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }

        }
    }

    /// <summary>
    /// Returns the name of the first collider hit within 30 units along the HUD camera ray through
    /// the screen point, or an empty string when nothing is hit.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        Vector3 position = tach + Vector3.forward * 4.71f;
        Ray ray = HudCamera.ScreenPointToRay(position);
        RaycastHit raycastHit;
        if (Physics.Raycast(ray, out raycastHit, 30f))
        {
            return raycastHit.transform.name;
        }

        return string.Empty;
    }

}
