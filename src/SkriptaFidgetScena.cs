/*
 * Turns taps into button clicks through the HUD camera. On press it raycasts from the touch point,
 * remembers the hit object's name and sets that object's Animator bool "dugmePritisnuto". On
 * release it raycasts again, clicks only if the same object is hit, and clears the pressed state.
 * PovecajCoine is a separate entry point that adds 3 coins and shows the coin object.
 */
using UnityEngine;

public class SkriptaFidgetScena : MonoBehaviour {
	
	public CoinsKontroler coinsController;
	public Camera HudCamera;
	
	public GameObject novcici;
	
	public GameObject loader;
	
	/// <summary>
	/// Name hit on the last press, or empty if the press hit nothing, in which case the release is
	/// ignored.
	/// </summary>
	private string rez2dKamera = string.Empty;
	private string pom = string.Empty;

	// Use this for initialization
	void Start () {

	}
	
	public void PovecajCoine(){
	
		coinsController.PovecajBrojKoina(3);
		
		novcici.SetActive(true);
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonDown(0)){
			
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			
			if(rez2dKamera == string.Empty){
			
				return;
			
			}
			
			AnimacijaDugmeta(rez2dKamera, 0);
			
		}
		
		else if(Input.GetMouseButtonUp(0)){
		
			string otkakingao = RaycastFunct2DCamera(Input.mousePosition);
			
			if(rez2dKamera == string.Empty)
				return;
			
			
			// Press and release must hit the same name, so sliding off a button cancels the click
			// but still releases its animation.
			if(rez2dKamera == otkakingao){
			
				KlikNa2DObjekat(otkakingao);
			
			}
			
			AnimacijaDugmeta(rez2dKamera, 1);
		
		}
		
	}
	
	private void KlikNa2DObjekat(string imeObjekta){
	
		
		if(imeObjekta == "CloseDuggme"){
			
			loader.SetActive(true);
		}
		
	}
	
	/// <summary>
	/// With on 0, stores the name in pom and presses. Any other value releases whatever pom holds,
	/// so a release depends on an earlier press.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on){
		
		if(on == 0){
		
			pom = arg;
			
			if(GameObject.Find(pom) != null
			  && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		
		}
		
		else{
		
			if(GameObject.Find(pom) != null
			  && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
			
		}
		
	}
	
	private string RaycastFunct2DCamera(Vector3 tach){
		
		RaycastHit hit2DCamere;
		
		Ray ray2DCamear;
		
		// Casts 3D physics up to 30 units and returns the transform name of the first collider
		// hit, or an empty string on a miss.
		ray2DCamear = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast(ray2DCamear, out hit2DCamere, 30.0F)) {
		
			return hit2DCamere.transform.name;
			
		}
		
		return string.Empty;
		
	}
	
}
