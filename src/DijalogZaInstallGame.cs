/*
 * Shows a dialog with two install buttons and an x button, and every one of them closes all
 * dialogs. The install buttons first open a store page for an external game. Taps come from HUD
 * camera raycasts: the name under the press is remembered, and a click counts only if the release
 * hits the same name. Konstante.dialogActive is raised on enable and cleared on disable. Escape
 * does nothing while a native interstitial shows; otherwise it hides Chartboost through
 * Komunikacija or closes the dialogs.
 */
using UnityEngine;

public class DijalogZaInstallGame : MonoBehaviour {
	
	public Camera HudCamera;
	private string rez2dKamera;
	private string pom						= 	string.Empty;
	public KontrolaZvuka kojiZvuk;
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
			if(rez2dKamera == res)
			{			
				KlikNa2DObjekat(res);
			}
			AnimacijaDugmeta(rez2dKamera,1);		
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvukInterface(0);
		if(imeObjekta == "InstallDugme1")
		{
			// InstallDugme1 and InstallDugme2 map to entries 0 and 1 of
			// Konstante.paketiEksternihIgara. The entry is appended to the store details URL, and
			// the dialogs close after the URL is handed to Application.OpenURL.
			Application.OpenURL("https://play.google.com/store/apps/details?id="+Konstante.paketiEksternihIgara[0]);
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		}
		else if(imeObjekta == "InstallDugme2")
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id="+Konstante.paketiEksternihIgara[1]);
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		}
		else if(imeObjekta == "xDugme")
		{
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		}
	}
	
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
