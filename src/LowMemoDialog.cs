/*
 * Runs the low-memory notice dialog with the same press-and-release raycast click handling as the
 * confirmation dialog: a click counts only when press and release hit the same object name through
 * HudCamera. Enabling it sets DialogsControl.dialogActive and logs an event through
 * CommunicationColoringPages; disabling it clears the flag. Both of its buttons just close every
 * dialog via dialogCon.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LowMemoDialog : MonoBehaviour
{
    public Camera HudCamera;

    /// <summary>
    /// Name hit on press, compared with the name hit on release.
    /// </summary>
    private string rez2dKamera = string.Empty;
    private string pom = string.Empty;

    CommunicationColoringPages com;

    SoundControl soundCtrl;
    public DialogsControl dialogCon;
    void OnEnable()
    {
        DialogsControl.dialogActive = true;
        if (GameObject.Find("CommunicationColoringPages") != null)
        {
            com = GameObject.Find("CommunicationColoringPages").GetComponent<CommunicationColoringPages>();
        }
        if (GameObject.Find("Sounds") != null)
        {
            soundCtrl = GameObject.Find("Sounds").GetComponent<SoundControl>();
        }
        if (com != null)
        {
            com.LogFlurryEvent("LowMemoryDialog");
        }
    }

    private void OnDisable()
    {
        DialogsControl.dialogActive = false;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Escape does nothing while Konstante.prikazanNativeInterstitial is set. Otherwise,
        // depending on Konstante.Chartboost, it either sends SkloniChartboost to the Komunikacija
        // object or closes all dialogs.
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
            if (rez2dKamera == pom1)
            {
                ClickOn(pom1);
            }
            ButtonAnim(rez2dKamera, 1);
        }
    }

    void ClickOn(string boxName)
    {
        // Contains matches substrings, so CloseButton and OkButton both play sound 0. The sound is
        // skipped if no Sounds object was found.
        if (boxName.Contains("Button") && soundCtrl!=null)
        {
            soundCtrl.PustiZvuk(0);
        }
        if (boxName.Contains("CloseButton"))
        {
            dialogCon.TurnOffAllDialogs();
        }
        else if(boxName.Contains("OkButton"))
        {
            dialogCon.TurnOffAllDialogs();
        }
    }
    /// <summary>
    /// When on is 0, it stores arg and sets the Animator bool dugmePritisnuto. Any other value
    /// clears that bool on the stored name and ignores arg.
    /// </summary>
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
        // A hit within 30 units returns the transform's name. A miss returns an empty string,
        // which ClickOn treats as no button.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
