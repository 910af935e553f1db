/*
 * Shows a one-time dialog for the nail screen. On the first start it stays visible; on every later
 * start it hides itself and activates ekran2 instead. The X button, the OK button and Escape all
 * close it the same way. Clicks are found by raycasting from HudCamera on press and again on
 * release, and a click fires only when both hit the same object name.
 */
using UnityEngine;

public class NailSaloonDialog1 : MonoBehaviour
{
    public Camera HudCamera;
    string rez2dKamera;
    public KontrolaZvuka kojiZvuk;
    public GameObject ekran2;
    public bool isDialog2;

    void Awake()
    {
   

    }
    void Start()
    {
        // With isDialog2 set, the first-run check is skipped and the dialog always shows. Closing
        // it then does not activate ekran2.
        if (!isDialog2)
        {
            // Only the key's presence is checked, never its value. The key is written on every
            // start below, so every visit after the first goes straight to ekran2.
            if (PlayerPrefs.HasKey("PrikazanDialogNails"))
            {
                PlayerPrefs.SetString("PrikazanDialogNails", "aaaa");
                ekran2.SetActive(true);
                this.gameObject.SetActive(false);
            }
            PlayerPrefs.SetString("PrikazanDialogNails", "aaaa");
        }
    }
	
    // Update is called once per frame
    void Update()
    {
        // Escape is ignored while Konstante.prikazanNativeInterstitial is set.
        if(Input.GetKeyUp(KeyCode.Escape) && !Konstante.prikazanNativeInterstitial)
        {
            if (!isDialog2)
            {
                ekran2.SetActive(true);
            }
            this.gameObject.SetActive(false);
        }

        if (Input.GetMouseButtonDown(0))
    {
        rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
        AnimacijaDugmeta(rez2dKamera, 0);
    }
    else
    if (Input.GetMouseButtonUp(0))
    {

        string s1 = RaycastFunct2DCamera(Input.mousePosition);

        // Press and release must hit the same name, so dragging off a button cancels the click.
        // Two empty names still reach KlikNa2DObjekat but match no button.
        if (rez2dKamera == s1)
        {
            KlikNa2DObjekat(s1);
        }
        AnimacijaDugmeta(rez2dKamera, 1);


    }

    }

    void KlikNa2DObjekat(string imeObjekta)
    {

        kojiZvuk.PustiZvuk(0);

        if (imeObjekta == "xDugme")
        {
            if (!isDialog2)
            {
                ekran2.SetActive(true);
            }
            this.gameObject.SetActive(false);
        }
        else
            if (imeObjekta == "OKDugme")
            {
                if (!isDialog2)
                {
                    ekran2.SetActive(true);
                }
                this.gameObject.SetActive(false);
            }

    }
    /// <summary>
    /// Keeps the name of the object hit on press, so the release resets that same button's animator
    /// even if the pointer has moved.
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
        // an empty string when nothing is hit.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {

            return hit.transform.name;
        }
        else
            return string.Empty;
    }
}
