/*
 * Drives an error dialog whose xDugme and OkDugme both close all dialogs without the closing
 * animation. A sound from the static KontrolaZvuka.kontrolaZvuka instance plays first. Clicks are
 * raycast through the HUD camera, and one counts only when the press and the release hit the same
 * name. Konstante.dialogActive stays true while the object is enabled. Escape follows the same
 * interstitial and Chartboost checks before closing.
 */
using UnityEngine;

public class ErrorSavingGame : MonoBehaviour {
	
	public Camera HudCamera;
	private string rez2dKamera;
	private string pom						= 	string.Empty;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	// Use this for initialization
	void Start () {
	}
	
	void OnEnable()
	{
		Konstante.dialogActive = true;
	}
	
	void OnDisable()
	{
		Konstante.dialogActive = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)&&!Konstante.prikazanNativeInterstitial) 
		{
			if (Konstante.Chartboost) 
			{
				if (GameObject.Find ("Komunikacija")!=null) 
				{
					GameObject.Find ("Komunikacija").SendMessage("SkloniChartboost");
				}
			} 
			else 
			{
				kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
			}
		}

		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string res = RaycastFunct2DCamera(Input.mousePosition);
			// Names are compared, not objects. A press and a release that both miss give two empty
			// strings, so KlikNa2DObjekat still runs, matches no button and only plays the sound.
			if(rez2dKamera == res)
			{			
				KlikNa2DObjekat(res);
			}
			AnimacijaDugmeta(rez2dKamera,1);		
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
		if(imeObjekta == "xDugme")
		{
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		}
		else if(imeObjekta == "OkDugme")
		{
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		}
	}
	
	/// <summary>
	/// With on equal to 0, the name is stored in pom and dugmePritisnuto is set. Any other value
	/// ignores arg and clears the flag on the object last stored in pom.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)
	{
		if(on==0)
		{
			pom = arg;		
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else
		{ 
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find (pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+4.71f*Vector3.forward);
		if(Physics.Raycast(ray,out hit,30f))
			return hit.transform.name;
		else
			return string.Empty;
	}
	
}
