/*
 * Runs a yes/no reset dialog. Taps made through the HUD camera count when press and release hit
 * the same name. Yes resets through manikirSkripta, and any of x, Yes, No or Escape hides the
 * dialog.
 */
using UnityEngine;

public class Resetmanikir : MonoBehaviour 
{

	public Camera HudCamera;
	
	private string rez2dKamera;


	public KontrolaZvuka kojiZvuk;
	
	public MainMenuManikir manikirSkripta;
	

	// Use this for initialization
	void Start () 
	{}

	private string pom = string.Empty;

	// Update is called once per frame
	void Update () 
	{
		// Escape is ignored while a native interstitial shows; otherwise it dismisses Chartboost
		// or closes the dialog.
		if (Input.GetKeyUp (KeyCode.Escape) && !Konstante.prikazanNativeInterstitial)
		{
			if(Konstante.Chartboost)
			{
				if(GameObject.Find ("Komunikacija") != null)
				{
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}else
				this.gameObject.SetActive(false);
		}


		if (Input.GetMouseButtonDown (0)) 
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}else if (Input.GetMouseButtonUp (0)) 
		{
			string rez2dKamera1 = RaycastFunct2DCamera(Input.mousePosition);

			// Two misses both give an empty name and still count as a click, so the button sound
			// plays.
			if(rez2dKamera == rez2dKamera1)
			{
				KlikNa2DObjekat(rez2dKamera1);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}


	private void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvuk(0);
		if(imeObjekta == "xDugme")
		{
			this.gameObject.SetActive(false);
		}else if(imeObjekta == "YesDugme")
		{
			manikirSkripta.ResetujManikir();
			this.gameObject.SetActive(false);
		}else if(imeObjekta == "NoDugme")
		{
			this.gameObject.SetActive(false);
		}
	}


	
	/// <summary>
	/// Press stores the hit name in pom so release clears dugmePritisnuto on that same object's
	/// Animator.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				}
			}
		}else
		{
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
				}
			}
		}
	}
	
	
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
