/*
 * Drives a modal volume dialog. While the dialog is enabled, Konstante.dialogActive is true.
 * Escape either asks "Komunikacija" to dismiss a Chartboost view or closes all dialogs. Taps use a
 * press/release pair whose raycast names must match, and "OkDugme" closes all dialogs.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeAndoridDijalog : MonoBehaviour {
	
	
	public Camera HudCamera;
	string rez2dKamera;
	
	public KontrolaZvuka kojiZvuk;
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
		// Escape is ignored while a native interstitial is shown. When the Konstante.Chartboost
		// flag is set, the message goes to "Komunikacija" instead of closing the dialog.
		if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.prikazanNativeInterstitial) {
						if (Konstante.Chartboost) {
								if (GameObject.Find ("Komunikacija") != null) {
										GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
								}
						} else {
								kontrolaProtoka.UgasiSveDijaloge ();
						}
				}
				if (Input.GetMouseButtonDown (0)) {
			
						rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			
						AnimacijaDugmeta (rez2dKamera, 0);
			
			
				} else if (Input.GetMouseButtonUp (0)) {
			
						string rezUptKamera = RaycastFunct2DCamera (Input.mousePosition);
			
						// Unlike the level-up screen, this dialog has no enable delay, so a
						// matched release counts right away.
						if (rez2dKamera == rezUptKamera) {
				
								KlikNa2DObjekat (rezUptKamera);
				
						}
						AnimacijaDugmeta (rez2dKamera, 1);
				}
	}
	private void KlikNa2DObjekat(string imeObjekta){
				// The interface sound plays for every matched release, including a miss-to-miss
				// tap on empty space. Only "OkDugme" closes the dialog.
				kojiZvuk.PustiZvukInterface(0);
		if (imeObjekta == "OkDugme") {
			kontrolaProtoka.UgasiSveDijaloge();
				} 
		
		
		
	}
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
