/*
 * Runs a confirmation dialog that asks before resetting the painting. While it is enabled, it
 * hides the coins button and the main camera and sets DialogsControl.dialogActive; disabling it
 * restores all three. Each frame it handles Escape and mouse input. A press raycasts through
 * HudCamera, remembers the name of the object hit and animates that object down. A release
 * raycasts again, calls ClickOn only if the same name is hit, then animates the remembered object
 * back up.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AreYouSureDialog : MonoBehaviour
{
    public Camera HudCamera;

    /// <summary>
    /// Name of the object hit on press, compared with the release hit so that dragging off a button
    /// does not count as a click.
    /// </summary>
    private string rez2dKamera = string.Empty;
    /// <summary>
    /// Pressed object's name, kept so that the release step un-presses the same object.
    /// </summary>
    private string pom = string.Empty;

    CommunicationColoringPages com;
    public DialogsControl dialogCon;
    public PaintScreen paintScreen;
    SoundControl soundCtrl;


    public GameObject coinsHolderDugme;
    public GameObject mainCam;

    void OnEnable()
    {
        coinsHolderDugme.SetActive(false);
        mainCam.SetActive(false);
        DialogsControl.dialogActive = true;
        if (GameObject.Find("CommunicationColoringPages") != null)
        {
            com = GameObject.Find("CommunicationColoringPages").GetComponent<CommunicationColoringPages>();
        }
        if (GameObject.Find("Sounds") != null)
        {
            soundCtrl = GameObject.Find("Sounds").GetComponent<SoundControl>();
        }
    }

    private void OnDisable()
    {
        coinsHolderDugme.SetActive(true);
        mainCam.SetActive(true);
        DialogsControl.dialogActive = false;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Escape is ignored while Konstante.prikazanNativeInterstitial is set. When
        // Konstante.Chartboost is set, it sends SkloniChartboost to the Komunikacija object
        // instead of closing the dialogs.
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
                dialogCon.TurnOffAllDialogs();
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            ButtonAnim(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string pom1 = RaycastFunct2DCamera(Input.mousePosition);
            // When nothing is hit, both names are empty, so ClickOn gets an empty string, which
            // matches no button.
            if (rez2dKamera == pom1)
            {
                ClickOn(pom1);
            }
            ButtonAnim(rez2dKamera, 1);
        }
    }
    void ClickOn(string boxName)
    {
        // These are substring tests, so CloseButton, YesButton and NoButton all contain Button and
        // play sound 0 before acting.
        if(boxName.Contains("Button"))
        {
            soundCtrl.PustiZvuk(0);
        }
        if (boxName.Contains("CloseButton"))
        {
            dialogCon.TurnOffAllDialogs();
        }
        else if (boxName.Contains("YesButton"))
        {
            dialogCon.TurnOffAllDialogs();
            // The dialogs are closed first, then the painting is reset through paintScreen.
            paintScreen.ResetImageFromDialog();
        }
        else if (boxName.Contains("NoButton"))
        {
            dialogCon.TurnOffAllDialogs();
        }
    }
    void ButtonAnim(string arg, int on)
    {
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
        // Casts at most 30 units and returns the hit transform's name, or an empty string on a
        // miss.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
