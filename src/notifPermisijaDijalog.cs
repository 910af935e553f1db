/*
 * Shows a notification-permission dialog. While the dialog is enabled, Konstante.dialogActive is
 * true. Taps are matched by the names from the press and release raycasts. Both "xDugme" and
 * "OkDugme" record that the dialog was shown and hide it.
 */
using UnityEngine;

public class notifPermisijaDijalog : MonoBehaviour {
	
	
	public Camera HudCamera;
	string rez2dKamera;
	
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	private string pom = string.Empty;
	
			void Start () {

	}
	private void OnEnable(){

		Konstante.dialogActive = true;

	}
	private void OnDisable(){

		Konstante.dialogActive = false;		


	}
	void Update () {

				if (Input.GetMouseButtonDown (0)) {
			
						rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			
						AnimacijaDugmeta (rez2dKamera, 0);
			
			
				} else if (Input.GetMouseButtonUp (0)) {
			
						string rezUptKamera = RaycastFunct2DCamera (Input.mousePosition);
			
						if (rez2dKamera == rezUptKamera) {
				
								KlikNa2DObjekat (rezUptKamera);
				
						}
						AnimacijaDugmeta (rez2dKamera, 1);
				}
	}
	private void KlikNa2DObjekat(string imeObjekta){
		// The sound comes through the static KontrolaZvuka instance and plays on every matched
		// release, even one that misses every button.
		KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
		if (imeObjekta == "xDugme") {
						// Both buttons store the same preference value, so closing the dialog with
						// either one is recorded the same way.
						PlayerPrefs.SetString ("NotifDijalogPrikazan", "sss");
			// Deactivating the object runs OnDisable, which sets dialogActive back to false.
			this.gameObject.SetActive(false);
				} else if (imeObjekta == "OkDugme") {
						PlayerPrefs.SetString ("NotifDijalogPrikazan", "sss");
			this.gameObject.SetActive(false);
				}
	}
	/// <summary>
	/// The pressed name is kept in pom so the release resets the same button's "dugmePritisnuto"
	/// flag.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on){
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
	/// <summary>
	/// Returns the name of the first collider hit within 30 units from the HUD camera, or an empty
	/// string on a miss.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach){

		RaycastHit rezHit;
		string imeObjekta;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast(ray, out rezHit, 30.0F) == true)
		{
			imeObjekta = rezHit.transform.name;
			return imeObjekta;
		}
		return string.Empty;
		
	}

}
