/*
 * Handles a microphone notice dialog in the main scene. Both xDugme and OkDugme close all dialogs
 * through UgasiSveDijaloge, after an interface sound. A click counts only when the press and the
 * release raycast to the same name. The Escape key is not handled here. Konstante.dialogActive is
 * true while the object is enabled.
 */
using UnityEngine;

public class MIkrofonEkranGlavnaScena : MonoBehaviour {
	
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
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
		if(imeObjekta == "xDugme")
		{
			kontrolaProtoka.UgasiSveDijaloge();
		}
		else if(imeObjekta == "OkDugme")
		{
			kontrolaProtoka.UgasiSveDijaloge();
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
		// Returns the name of the first collider hit within 30 units along the ray from the HUD
		// camera, or string.Empty when nothing is hit.
		Ray ray = HudCamera.ScreenPointToRay(tach+4.71f*Vector3.forward);
		if(Physics.Raycast(ray,out hit,30f))
			return hit.transform.name;
		else
			return string.Empty;
	}
	
}
