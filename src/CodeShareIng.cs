/*
 * Switches a code-sharing screen among three child panels (locked main, my code, enter code),
 * keeping at most one visible. Each enable picks the start panel from PlayerPrefs. The sub-panel
 * scripts call back into AktivirajMain, AktivirajEnterCode, AktivirajCMyCode and Exit to move
 * between panels, and Exit hands control back to ShopZaCoins by message. Update here tracks
 * presses by raycast, but KlikNa2DObjekat has no body, so completed clicks on this component
 * change nothing.
 */
using UnityEngine;

public class CodeShareIng : MonoBehaviour {

	public KontrolaZvuka kontrolaZvuka;
	public GameObject CodeShareingMainLocked;
	public GameObject CodeShareingCMyCode;
	public GameObject CodeShareIngEntercode;

	public Transform ShopZaCoins;

	public Camera HudCamera;
	private string rez2dKamera;
	private string pom = "";

	/// <summary>
	/// Shows the my-code panel when the key "kovceg1kupljen" exists in PlayerPrefs, and the locked
	/// main panel otherwise.
	/// </summary>
	private void OnEnable () {
		if (PlayerPrefs.HasKey ("kovceg1kupljen")) {
			AktivirajCMyCode ();
		} else {
			AktivirajMain ();
		}
	}

	public void AktivirajCMyCode() {
		CodeShareingMainLocked.SetActive (false);
		CodeShareingCMyCode.SetActive (true);
		CodeShareIngEntercode.SetActive (false);
	}
	public void AktivirajMain() {
		CodeShareingMainLocked.SetActive (true);
		CodeShareingCMyCode.SetActive (false);
		CodeShareIngEntercode.SetActive (false);
	}
	public void AktivirajEnterCode () {
		CodeShareingMainLocked.SetActive (false);
		CodeShareingCMyCode.SetActive (false);
		CodeShareIngEntercode.SetActive(true);
	}

	public void Exit() {
		CodeShareingMainLocked.SetActive (false);
		CodeShareingCMyCode.SetActive (false);
		CodeShareIngEntercode.SetActive (false);
		ShopZaCoins.SendMessage ("UpaliShopZaKovcege");
		this.gameObject.SetActive (false);
	}

	#region input_metode
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		} 
		else if (Input.GetMouseButtonUp (0)) {
			string temp = RaycastFunct2DCamera (Input.mousePosition);
			// A click needs the release to hit the same object as the press, whose name stays in
			// rez2dKamera; the button's pressed animation is released either way.
			if (rez2dKamera == temp) {
				KlikNa2DObjekat(temp);
			}
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}

	private void KlikNa2DObjekat (string imeObjekta) {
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
	#endregion
}
