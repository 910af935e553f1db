/*
 * Runs the level-up screen. On enable it silences other animations and dialogs and picks which
 * item set to show from the GameObject's own name. It then blocks clicks for 4 seconds and plays a
 * sound. A click is a press and a release whose HUD raycasts hit the same object name: "Unlocked"
 * buttons are forwarded to dugmiciElementi, and anything else leaves the screen. On disable it
 * reports mission progress, sends an ad message, stops sounds and triggers an autosave.
 */
using UnityEngine;

public class LevelUpEkran : MonoBehaviour {
	
	public KontrolaAnimacija animacije;
	public LevelKontroler levelKontrola;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	bool mozeKlik = false;
	
	public Camera HudCamera;
	string rez2dKamera;
	
	public ItemsControllScript itemsControll;
	public ElementsToUnlockInterface[] dugmiciElementi;
	
	private string pom = string.Empty;
	
	
	void Update () {
	if (Input.GetMouseButtonDown(0))
		{
			
						rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			
						AnimacijaDugmeta (rez2dKamera, 0);
			
			
				} else if (Input.GetMouseButtonUp (0)) {
			
						string rezUptKamera = RaycastFunct2DCamera (Input.mousePosition);
			
						// A release counts only if it lands on the same object as the press and
						// the 4-second delay has passed. Two raycasts that both miss return two
						// empty strings, which also match.
						if (rez2dKamera == rezUptKamera && mozeKlik) {
				
								KlikNa2DObjekat (rezUptKamera);
				
						}
						// The release clears the pressed state of the object that was pressed,
						// even if the pointer has since moved off it.
						AnimacijaDugmeta (rez2dKamera, 1);
				}
	}
	void OnEnable(){
		animacije.UgasiSlushanje ();
		animacije.ZaustaviCekanje (1);
		animacije.PaliGasiDeloveLevelUp (false);
		kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		if (this.transform.name == "2LevelUpEkran") {
			itemsControll.SetLevelUp ();
		} else if (this.transform.name == "17LevelUpEkranRaste") {
			itemsControll.SetLevelUpRaste ();
				} else {
			itemsControll.SetLevelUpMax();
				}

		mozeKlik = false;
				// Invoke looks the method up by its string name, so renaming OmoguciKlik silently
				// stops clicks from ever being enabled.
				Invoke ("OmoguciKlik", 4);
		kojiZvuk.PustiZvuk(198);
				
				
		}
	void OmoguciKlik(){
		Debug.Log ("sad moze");
				mozeKlik = true;
		}
	/// <summary>
	/// Runs each time the screen is hidden, adding 1 to three mission counters. The ad and autosave
	/// steps run only when the "Komunikacija" and "GooglePlay" objects exist in the scene.
	/// </summary>
	void OnDisable(){
		if(MisijeGlavnaKontrola.kontrolaMisija != null){
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (MisijeGlavnaKontrola.imeZadatka.Mission3_Level_up_3_times, 1, 0);
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (MisijeGlavnaKontrola.imeZadatka.Mission0_Go_through_the_tutorial, 1, 0);
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (MisijeGlavnaKontrola.imeZadatka.Mission13_Level_up_5_times, 1, 0);

		}
		if (GameObject.Find ("Komunikacija") != null) {
						GameObject.Find ("Komunikacija").SendMessage ("Reklame", "level_up");
				}
		kojiZvuk.ZaustaviSveZvuke();

		if(GameObject.Find("GooglePlay") != null){
			GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().AutoSave();
		}
				
	}
	
	private void KlikNa2DObjekat(string imeObjekta){
		
		levelKontrola.OmoguciPovecanjeLevela();
		kojiZvuk.PustiZvukInterface(0);
		if (imeObjekta.Contains ("Unlocked")) {
						// This assumes the name begins with the 8-letter "Unlocked", followed by a
						// 1-based number. For example, "Unlocked3" gives index 2 in
						// dugmiciElementi.
						int pomocna = int.Parse (imeObjekta.Substring (8)) - 1;
						Debug.Log ("kliknuto na Level up dugme: " + pomocna);
						dugmiciElementi [pomocna].KliknutoNaTebe ();
				} else {
						
						
						// Any other matched release, including a tap on empty space, sets
						// Konstante.posleLevelUp and returns to the previous room.
						SrediPosleLevelUp ();
				}

		
		
	}
	private void SrediPosleLevelUp(){
		Konstante.posleLevelUp = true;
		kojiZvuk.PustiZvukInterface(0);
		kontrolaProtoka.UpaliPrethodnuSobu ();
		
		
	}
	private void ProveriZaAchivement(){
	}
	
	



	/// <summary>
	/// On press (on == 0) the hit name is stored in pom, so the later release resets the same
	/// button's "dugmePritisnuto" Animator flag.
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
	/// Casts a ray from the HUD camera through the screen point, out to 30 units against 3D
	/// colliders. It returns the first hit object's name, or an empty string on a miss.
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
