/*
 * Shows a dialog that slides down on each enable and handles its two buttons through a HUD
 * raycast. The close button and the update button both raise the dialog, and one second later
 * kontrolaProtoka turns off all dialogs. The update button first asks the Komunikacija object to
 * run its RateUS function.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SoftwareCheck : MonoBehaviour {

	public Camera HudCamera;

	private string rez2dKamera;

	public Animator dijalogSlideAnim;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public static bool proverioSad = false;

	private string pom = string.Empty;

	private void OnEnable ()
	{
		ImaUpdate ();
	}

	private void ImaUpdate ()
	{
		dijalogSlideAnim.SetBool ("DijalogSpusten", true);
	}

	// Update is called once per frame
	void Update () {
	
        // A click fires only when the press and the release hit the same object name, and the
        // release always un-presses whatever was pressed.
        if (Input.GetMouseButtonDown(0))
		{
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        } else if (Input.GetMouseButtonUp(0))
		{
            //preko camere
            string r2 = RaycastFunct2DCamera(Input.mousePosition);
			if (rez2dKamera == r2)
			{
                KlikNa2DObjekat(r2);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }

	}

    private void KlikNa2DObjekat(string imeObjekta)
	{

		if (imeObjekta == "xDugmeUpdate")
		{
			dijalogSlideAnim.SetBool ("DijalogSpusten", false);
			StartCoroutine ("UgasiDijalog");
		}
        else if (imeObjekta == "DugmeUpdateGame")
        {

            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "RateUS");
            }


            dijalogSlideAnim.SetBool("DijalogSpusten", false);
            StartCoroutine("UgasiDijalog");

        }

	}

	/// <summary>
	/// The one-second wait lets the slide-up animation play before kontrolaProtoka shuts the
	/// dialogs.
	/// </summary>
	IEnumerator UgasiDijalog ()
	{
		yield return new WaitForSeconds(1.0f);

		kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije ();
	}

    /// <summary>
    /// The name is stored in pom on press, and on release the same object is un-pressed regardless
    /// of arg.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;// cuva poslednje pritisnuto
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        } else if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
        {
            GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }

	private string RaycastFunct2DCamera (Vector3 tach)
	{
		RaycastHit hitR;
		Ray rayR = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f );
		if (Physics.Raycast (rayR, out hitR, 30.0f)) {
			return hitR.transform.name;
		}

		return string.Empty;
	}

	/// <summary>
	/// Same as the HUD version, but it casts from Camera.main.
	/// </summary>
	private string RaycastFunct3DCamera (Vector3 tach)
	{
		RaycastHit hitR;
		Ray rayR = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f );
		if (Physics.Raycast (rayR, out hitR, 30.0f)) {
			return hitR.transform.name;
		}
		
		return string.Empty;
	}

}
