/*
 * Shows one dialog at a time from the dialogs array and disables the scroll views behind it.
 * Dialog scripts call TurnOffAllDialogs to close, which re-enables scrolling. Opening a dialog
 * also hides the banner through CommunicationColoringPages when that object was found.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogsControl : MonoBehaviour {
    public static bool dialogActive=false;

    public GameObject[] dialogs;
    public ScrollRect[] rectScrol;
    int lastOpened;

    CommunicationColoringPages com;
    // Use this for initialization
    public void Start()
    {
        if (GameObject.Find("CommunicationColoringPages") != null)
        {
            com = GameObject.Find("CommunicationColoringPages").GetComponent<CommunicationColoringPages>();
        }
       
    }
    public void LowMemoryDialog(string arg)
    {
        // Always opens dialogs[1]; the argument is ignored.
        EnableDialog(1);
    }

    public void EnableDialog(int arg)
    {
        for (int i = 0; i < dialogs.Length; i++)
        {
            if (dialogs[i] != null)
                dialogs[i].SetActive(false);
        }
        for (int i = 0; i < rectScrol.Length; i++)
        {
            if (rectScrol[i] != null)
                rectScrol[i].enabled = false;
        }
        lastOpened = arg;
        // An index outside dialogs throws here, after every dialog has already been hidden and
        // scrolling disabled.
        if (dialogs[arg] != null)
            dialogs[arg].SetActive(true);
        if(com!=null)
        {
            com.TurnOffBanner();
        }
    }
    public void EnableLastDialog()
    {
        for (int i = 0; i < dialogs.Length; i++)
        {
            if (dialogs[i] != null)
                dialogs[i].SetActive(false);
        }
        // Re-shows lastOpened, which is 0 if nothing was opened yet, and leaves the scroll views
        // in whatever state the last call set.
        if (dialogs[lastOpened] != null)
            dialogs[lastOpened].SetActive(true);
        if (com != null)
        {
            com.TurnOffBanner();
        }
    }  
    public void TurnOffAllDialogs()
    {
        for (int i = 0; i < dialogs.Length; i++)
        {
            if (dialogs[i] != null)
                dialogs[i].SetActive(false);
        }
        // Closing re-enables scrolling but does not turn the banner back on.
        for (int i = 0; i < rectScrol.Length; i++)
        {
            if (rectScrol[i] != null)
                rectScrol[i].enabled = true;
        }
    }
}
