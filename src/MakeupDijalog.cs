/*
 * Shows a dialog only once. On the first enable it stores a PlayerPrefs key, and on any later
 * enable it hides itself at once. Update turns a press and release on the same HUD-camera object
 * into a click, and sets that object's Animator "dugmePritisnuto" bool on press and clears it on
 * release. Escape is ignored while the native-interstitial flag is set; otherwise it either asks
 * "Komunikacija" to dismiss Chartboost or hands over to DrugiDijalog. Each of the three recognized
 * button names also closes this dialog and opens DrugiDijalog.
 */
using UnityEngine;


public class MakeupDijalog : MonoBehaviour {
	public Camera HudCamera;
	string rez2dKamera;
	public AudioSource kojiZvuk;
	public GameObject DrugiDijalog;
	string pom = string.Empty;
	void Start(){

	}
	void OnEnable(){
		// Only the key's presence is checked, never its stored value.
		if (PlayerPrefs.HasKey ("SminkanjeDijalog")) {
			gameObject.SetActive (false);
		} else {
			PlayerPrefs.SetString("SminkanjeDijalog", "aaa");
		}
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
					DrugiDijalog.SetActive (true);
					gameObject.SetActive (false);
				}
			}
		}
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)) {
			string temp = RaycastFunct2DCamera (Input.mousePosition);
			// Two misses both return an empty string and still count as a click, which then only
			// plays the sound.
			if (rez2dKamera == temp) {
				KlikNa2DObjekat (temp);
			}
			// The release branch of AnimacijaDugmeta uses pom saved at press time, so the argument
			// passed here is not read.
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}
	void KlikNa2DObjekat(string imeObjekta){
		kojiZvuk.Play ();
		if (imeObjekta == "xDugmeRate") {
			DrugiDijalog.SetActive (true);
			gameObject.SetActive (false);
		} else if (imeObjekta == "OKMakeupDugme") {
			DrugiDijalog.SetActive (true);
			gameObject.SetActive (false);
		}else if (imeObjekta == "IspredGlavneKamere") {
			DrugiDijalog.SetActive (true);
			gameObject.SetActive (false);
		} 
	}
	void AnimacijaDugmeta(string arg, int on){
		if (on == 0) {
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
			// Returns the name of the first collider hit within 30 units, or an empty string on a
			// miss.
			return hit.transform.name;
		}
		return string.Empty;
	}
}
