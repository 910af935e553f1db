/*
 * Uses the same press-and-release click matching and button animation as the one-time makeup
 * dialog, but has no PlayerPrefs check and no follow-up dialog. Escape, when not blocked and the
 * Chartboost flag is false, just deactivates this object. Each of the three recognized button
 * names does the same.
 */
using UnityEngine;

public class MakeupDijalog2 : MonoBehaviour {
	public Camera HudCamera;
	string rez2dKamera;
	public AudioSource kojiZvuk;
	string pom = string.Empty;
	void Start(){

	}
	void OnEnable(){
	}
	void OnDisable(){
		
	}
	void Update(){
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (!Konstante.prikazanNativeInterstitial) {
				if (Konstante.Chartboost) {
					if (GameObject.Find ("Komunikacija") != null) {
						GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
					}
				} else {
					gameObject.SetActive (false);
				}
			}
		}
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)) {
			string temp = RaycastFunct2DCamera (Input.mousePosition);
			// A click needs the same object name on press and release. Two misses match on the
			// empty string and only play the sound.
			if (rez2dKamera == temp) {
				KlikNa2DObjekat (temp);
			}
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}
	void KlikNa2DObjekat(string imeObjekta){
		kojiZvuk.Play ();
		if (imeObjekta == "xDugmeRate") {
			gameObject.SetActive (false);
		} else if (imeObjekta == "OKMakeupDugme") {
			gameObject.SetActive (false);
		}else if (imeObjekta == "IspredGlavneKamere") {
			gameObject.SetActive (false);
		} 
	}
	void AnimacijaDugmeta(string arg, int on){
		if (on == 0) {
			// Saved so the release call clears the bool on the object that was pressed, even if
			// the pointer moved away.
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}
	}
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30f)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}
