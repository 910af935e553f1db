/*
 * Asks whether to overwrite a save. Each of xDugme, YesDugme and NoDugme returns to the save
 * screen through UpaliSaveGameEkran, and only YesDugme first calls SaveGameSkripta.OverWrajtuj.
 * Clicks are raycast through the HUD camera and count only when the press and the release hit the
 * same name. Escape, outside a native interstitial, sends SkloniChartboost or closes all dialogs.
 * Konstante.dialogActive is not set here.
 */
using UnityEngine;

public class OverWriteDijalog : MonoBehaviour {
	
	public Camera HudCamera;
	private string rez2dKamera;
	private string pom						= 	string.Empty;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public SaveGameEkran SaveGameSkripta;
	
	// Use this for initialization
	void Start () {
	}
		
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)&&!Konstante.prikazanNativeInterstitial) 
		{
			if (Konstante.Chartboost) 
			{
				GameObject.Find ("Komunikacija").SendMessage("SkloniChartboost");
			} 
			else 
			{
				kontrolaProtoka.UgasiSveDijaloge();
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
			// The release always clears the flag on the object recorded at the press. It does so
			// even when the click is not counted because the release landed on another object.
			AnimacijaDugmeta(rez2dKamera,1);		
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
		if(imeObjekta == "xDugme")
		{
			kontrolaProtoka.UpaliSaveGameEkran();
		}
		else if(imeObjekta == "YesDugme")
		{
			// OverWrajtuj runs before the screen switch, so the save screen opens only after that
			// call returns.
			SaveGameSkripta.OverWrajtuj();
			kontrolaProtoka.UpaliSaveGameEkran();
		}
		else if(imeObjekta == "NoDugme")
		{
			kontrolaProtoka.UpaliSaveGameEkran();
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
