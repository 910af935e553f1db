/*
 * Asks whether to delete a photo for ShareScreenControllerSminkanje and closes by deactivating its
 * own GameObject, which runs OnDisable and clears the Konstante.dialogActive flag that OnEnable
 * set. Yes calls shareControll.ObrisiSliku before closing; x and No just close.
 */
using UnityEngine;

public class DeletePhotoDialogSminkanje : MonoBehaviour
{
	
	public Camera HudCamera;
	private string rez2dKamera;
	
	public KontrolaZvuka kojiZvuk;
	public ShareScreenControllerSminkanje shareControll;
	
	string pom = "";
	
	void Start ()
	{
		
	}
	
	void OnEnable ()
	{
		Konstante.dialogActive = true;
	}
	
	void OnDisable ()
	{
		Konstante.dialogActive = false;
	}
	
	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape) && !Konstante.prikazanNativeInterstitial) {
			// With Konstante.Chartboost set, Escape sends "SkloniChartboost" to "Komunikacija" and
			// leaves this dialog open.
			if (Konstante.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				this.gameObject.SetActive (false);
			}
			
		}
		
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)) {
			string temp = RaycastFunct2DCamera (Input.mousePosition);
			if (rez2dKamera == temp) {
				KlikNa2DObjekat (temp);
			}
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}
	
	private void KlikNa2DObjekat (string imeObjekta)
	{
		// The click sound plays for every completed click, before the name is compared.
		kojiZvuk.PustiZvukInterface (0);
		if (imeObjekta == "xDugme") {
			this.gameObject.SetActive (false);
		} else if (imeObjekta == "YesDugme") {
			shareControll.ObrisiSliku ();
			this.gameObject.SetActive (false);
		} else if (imeObjekta == "NoDugme") {
			this.gameObject.SetActive (false);
		} 
	}
	
	private void AnimacijaDugmeta (string arg, int on)
	{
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
	
	private string RaycastFunct2DCamera (Vector3 tach)
	{
		RaycastHit pogodak;
		// Casts from HudCamera through the pointer position up to 30 units and returns the hit
		// object's name, or an empty string on a miss; that empty string also takes part in the
		// press/release comparison.
		Ray zrak = HudCamera.ScreenPointToRay (tach + Vector3.forward * (4.71f));
		if (Physics.Raycast (zrak, out pogodak, 30f)) {
			return pogodak.transform.name;
		}
		return string.Empty;
	}
}
