/*
 * Asks whether to delete a photo and afterwards closes all dialogs through kontrolaProtoka.
 * Konstante.dialogActive is set on enable and cleared on disable. Yes calls
 * shareControll.ObrisiSliku before closing; the x and No buttons just close.
 */
using UnityEngine;

public class DeletePhotoDialog : MonoBehaviour {
	
	public Camera HudCamera;
	private string rez2dKamera;
	
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public ShareScreenController shareControll;
	
	string pom = "";
	
	void Start () {
		
	}
	
	void OnEnable () {
		Konstante.dialogActive = true;
	}
	
	void OnDisable () {
		Konstante.dialogActive = false;
	}
	
	void Update()
	{
		// When Konstante.Chartboost is set, Escape sends "SkloniChartboost" to the "Komunikacija"
		// object instead of closing the dialog; while Konstante.prikazanNativeInterstitial is set,
		// Escape does nothing.
		if (Input.GetKeyUp (KeyCode.Escape) && !Konstante.prikazanNativeInterstitial) {
			if (Konstante.Chartboost) {
				if (GameObject.Find("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				kontrolaProtoka.UgasiSveDijaloge ();
			}
			
		}
		
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		} 
		else if (Input.GetMouseButtonUp (0)) {
			string temp = RaycastFunct2DCamera (Input.mousePosition);
			// The click fires only when the release and the press hit objects with the same name.
			if (rez2dKamera == temp) {
				KlikNa2DObjekat(temp);
			}
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta) {
		kojiZvuk.PustiZvukInterface (0);
		if (imeObjekta == "xDugme") {
			kontrolaProtoka.UgasiSveDijaloge();
		} else if (imeObjekta == "YesDugme") {
			shareControll.ObrisiSliku();
			kontrolaProtoka.UgasiSveDijaloge();
		} else if (imeObjekta == "NoDugme") {
			kontrolaProtoka.UgasiSveDijaloge();
		} 
	}
	
	/// <summary>
	/// The release half clears the flag on the name saved in pom at press time, not on whatever is
	/// under the pointer now.
	/// </summary>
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
