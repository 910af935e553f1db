/*
 * Runs the locked main panel of the code-sharing screen, turning button clicks into calls on the
 * CodeShareIng component of CodeShareIngMain: open the enter-code panel, open the my-code panel,
 * or exit. Escape also exits unless Konstante.prikazanNativeInterstitial is set. The object hit on
 * press is remembered, and a click fires only if the release hits that same object.
 */
using UnityEngine;

public class CodeShareIngZakljucan : MonoBehaviour {

	public KontrolaZvuka kontrolaZvuka;

	public Transform CodeShareIngMain;

	public Camera HudCamera;
	private string rez2dKamera;
	private string pom = "";
	
	private void OnEnable () {
		
	}

	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape) && !Konstante.prikazanNativeInterstitial) {
			CodeShareIngMain.GetComponent<CodeShareIng> ().Exit ();
		}

		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		} 
		else if (Input.GetMouseButtonUp (0)) {
			string temp = RaycastFunct2DCamera (Input.mousePosition);
			if (rez2dKamera == temp) {
				KlikNa2DObjekat(temp);
			}
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}
	
	private void KlikNa2DObjekat (string imeObjekta) {
		// The click sound plays before the name is checked, so it also plays for objects that
		// match no branch.
		kontrolaZvuka.PustiZvukInterface (0);
		if (imeObjekta == "xDugmeCodeSharingShopZakljucan") {
			CodeShareIngMain.GetComponent<CodeShareIng> ().Exit ();
		} else if (imeObjekta == "DugmeCodeShareIngEnterCode") {
			CodeShareIngMain.GetComponent<CodeShareIng> ().AktivirajEnterCode ();
		} else if (imeObjekta == "DugmeCodeShareIngCMyCode") {
			CodeShareIngMain.GetComponent<CodeShareIng> ().AktivirajCMyCode ();
		}
	}
	
	private void AnimacijaDugmeta(string arg, int on){
		if (on == 0) {
			pom = arg;
			if (GameObject.Find(pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}
	}
	
	private string RaycastFunct2DCamera (Vector3 tach) {
		RaycastHit pogodak;
		Ray zrak = HudCamera.ScreenPointToRay (tach + Vector3.forward * (4.71f));
		if (Physics.Raycast (zrak, out pogodak, 30f)) {
			return pogodak.transform.name;
		}
		return string.Empty;
	}
}
