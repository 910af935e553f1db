/*
 * Runs a code-entry dialog with three visual states: entry, error and reward. Enabling resets it
 * to the entry state, asks Komunikacija to run ProveriNet and marks a dialog as active. A press
 * and release on the same HUD object counts as a click. OkDugme sends the typed code to
 * FirebaseSve and shows a loader; xDugme and CollectDugme close the dialogs. The public
 * PodesiStanjeDijaloga shows an error result and PodesiDobitak shows a reward, and both hide the
 * loader.
 */
using UnityEngine;
using UnityEngine.UI;

public class vaucerDijalog : MonoBehaviour
{

    public Camera HudCamera;
    public InputField inputField;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    public CoinsKontroler kontrolaNovcica;

    string rez2dKamera;

    #region gameObjects za menjanje stanja 
    /// <summary>
    /// These objects are toggled to switch states; PonistiGreske, PodesiStanjeDijaloga and
    /// PodesiDobitak each set their own subset.
    /// </summary>
    public GameObject greskaFirebase;
    public GameObject greskaPogresanKod;
    public GameObject poljeZaUnos;

    public GameObject dobitnoPolje;
    public GameObject ikonicaDijamant;
    public GameObject ikonicaNovcic;
    public TextMesh vrednostTxt;

    public GameObject okDugme;
    public GameObject collectDugme;
    public GameObject loaderFirebase;
    #endregion

    // Use this for initialization
    void OnEnable()
    {
        if (GameObject.Find("Komunikacija") != null)
        { GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriNet(); }
        // Each reopen starts with an empty field, in the entry state.
        inputField.text = string.Empty;
        PonistiGreske();
        Konstante.dialogActive = true;
    }

    void OnDisable()
    {
        Konstante.dialogActive = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Unlike the music dialog, Escape here closes through UgasiSveDijaloge rather than the
        // variant without animation.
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
                    kontrolaProtoka.UgasiSveDijaloge();
                }

            }
        }

        // This dialog has no press animation; only the hit name is kept for comparison on release.
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == rez2dKameraUp)
            {
                KlikNa2DObjekat(rez2dKameraUp);
            }
        }
    }


    void KlikNa2DObjekat(string imeObjekta)
    {
        // The click sound plays on every counted click, even one on empty space.
        KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
        if (imeObjekta == "OkDugme")
        {
            string unetVaucer = inputField.text.ToString();
            // Konstante.ImaNet is read at click time. An empty field only logs a message, and with
            // no network the NemaNetToast request goes to Komunikacija instead.
            if (Konstante.ImaNet)
            {
                if (inputField.text.Length != 0)
                {
                    // The loader stays visible until PodesiStanjeDijaloga or PodesiDobitak hides
                    // it.
                    loaderFirebase.SetActive(true);
                    FirebaseSve.firebaseSve.VratiSaFirebaseKodove(unetVaucer);
                }
                else
                {
                    Debug.Log("Nista nije uneto");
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
        else if (imeObjekta == "xDugme")
        {
            kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
        }
        else if (imeObjekta == "CollectDugme")
        {
            // The reward was already credited in PodesiDobitak, so CollectDugme only closes the
            // dialogs.
            kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
        }
    }

    /// <summary>
    /// Hides the loader, then shows one error: greska shows greskaFirebase, and kodNijeUbazi shows
    /// greskaPogresanKod. Any other string only hides the loader and leaves the error objects as
    /// they were.
    /// </summary>
    public void PodesiStanjeDijaloga(string arg)
    {
        loaderFirebase.SetActive(false);
        switch (arg)
        {
            case "greska":
                greskaPogresanKod.SetActive(false);
                greskaFirebase.SetActive(true);
                break;
            case "kodNijeUbazi":
                greskaFirebase.SetActive(false);
                greskaPogresanKod.SetActive(true);
                break;
        }

    }

    /// <summary>
    /// Switches to the reward state. It hides the input, the errors and the loader, replaces OK
    /// with Collect, picks the coin or diamond icon by koin and credits vrednost through
    /// kontrolaNovcica at once. For example, with koin false and vrednost 50, the diamond icon
    /// shows, 50 diamonds are added and the text reads 50.
    /// </summary>
    public void PodesiDobitak(bool koin, int vrednost)
    {
        loaderFirebase.SetActive(false);
        poljeZaUnos.SetActive(false);
        greskaFirebase.SetActive(false);
        greskaPogresanKod.SetActive(false);
        dobitnoPolje.SetActive(true);

        okDugme.SetActive(false);
        collectDugme.SetActive(true);

        if (koin)
        {
            ikonicaDijamant.SetActive(false);
            ikonicaNovcic.SetActive(true);
            kontrolaNovcica.PovecajBrojKoina(vrednost);
        } else
        {
            ikonicaNovcic.SetActive(false);
            ikonicaDijamant.SetActive(true);
            kontrolaNovcica.PovecajBrojDijamanata(vrednost);
        }



        vrednostTxt.text = vrednost.ToString();
    }

    /// <summary>
    /// Clicking the field clears any error or reward display and returns the dialog to the entry
    /// state.
    /// </summary>
    public void KliknutoNaInputFiled()
    {
        Debug.Log("KliknutoNaInputFiled ");
        PonistiGreske();
    }

    /// <summary>
    /// Entry state: only poljeZaUnos and okDugme stay visible; the loader, reward and error objects
    /// are hidden.
    /// </summary>
    public void PonistiGreske()
    {
        loaderFirebase.SetActive(false);
        dobitnoPolje.SetActive(false);
        collectDugme.SetActive(false);
        greskaFirebase.SetActive(false);
        greskaPogresanKod.SetActive(false);

        poljeZaUnos.SetActive(true);

        okDugme.SetActive(true);

    }

    // Raycast za kameru Hud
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
