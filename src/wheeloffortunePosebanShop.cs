/*
 * Drives a wheel-of-fortune screen. OnEnable resets the wheel Animator, starts the lights and
 * looping sound 138, and starts the spin after 0.1 s. FixedUpdate raises the Animator speed to a
 * cap of 10 while vrtiTocak is true. Once Stop, or Close during a spin, clears that flag, speed
 * drops by a randomized amount each step until it reaches zero, and ZaustaviTocak then freezes the
 * wheel and notifies tocak. okreciTocak marks a running spin and gates the buttons: Watch, Collect
 * and Close-to-exit act only while it is false.
 */
using System.Collections;
using UnityEngine;

public class wheeloffortunePosebanShop : MonoBehaviour {
	public Camera HudCamera;
	string rez2dKamera;
	public Animator animTocka;
	public tocakSrecePosebanShop tocak;
	/// <summary>
	/// True from the end of PokreniTocak's delay until ZaustaviTocak. vrtiTocak stays true until
	/// the player asks to stop.
	/// </summary>
	bool okreciTocak = false;
	float vreme = 0f;
	float resetBrzina = 0f;
	public float vremeZaustavljanja = 3.0f;
	public float brzina = 10f;
	public float ubrzanje = 200f;
	public Transform strelica;
	bool vrtiTocak = true;
	string pom = string.Empty;
	public Animation lampiceGore;
	public Animation lampiceDole;
	public KontrolaZvuka kontrolaZvuka;
	void OnEnable(){
		vrtiTocak = true;
		ResetujStanjeTocka();
		// The coroutine runs synchronously up to its first yield, so its LampiceAnimacija(2)
		// replaces this state-1 lighting within the same frame.
		LampiceAnimacija(1);
		StartCoroutine("PokreniTocak");
		kontrolaZvuka.PustiLoop(138);
	}
	/// <summary>
	/// All six clips are stopped first so only one pair plays. State 1, 2 or 3 picks the pair, and
	/// any other value leaves the lights stopped.
	/// </summary>
	void LampiceAnimacija(int stanje){
		lampiceGore.Stop("LampiceTocakSeNeOkrece");
		lampiceDole.Stop("LampiceTocakSeNeOkrece");
		lampiceGore.Stop("LampiceTocakSeOkrece");
		lampiceDole.Stop("LampiceTocakSeOkrece");
		lampiceGore.Stop("LampiceKadTrebaKolektuje");
		lampiceDole.Stop("LampiceKadTrebaKolektuje2");
		if(stanje == 1){
			lampiceGore.Play("LampiceTocakSeOkrece");
			lampiceDole.Play("LampiceTocakSeOkrece");
		}else if(stanje == 2){
			lampiceGore.Play("LampiceTocakSeNeOkrece");
			lampiceDole.Play("LampiceTocakSeNeOkrece");
		}else if(stanje == 3){
			lampiceGore.Play("LampiceKadTrebaKolektuje");
			lampiceDole.Play("LampiceKadTrebaKolektuje2");
		}
	}
	public void PodesiVremeZaustavljanja(float vreme){
		vremeZaustavljanja = vreme;
	}

	void FixedUpdate () {
		if (okreciTocak) {
			if (vrtiTocak == false) {
				// With the defaults and a 0.02 s fixed step, each step removes 200 × 0.02 × 10 ×
				// (0.8 to 1.0) / 5 = 6.4 to 8. A speed of 10 therefore reaches zero in two steps.
				animTocka.speed -= ubrzanje * Time.deltaTime * brzina *	Random.Range(0.8f, 1.0f) / 5.0f;
				// While the light speed is positive it slows in proportion to the wheel speed.
				// Once it reaches or passes zero it snaps back to 1.
				if (lampiceGore["LampiceTocakSeNeOkrece"].speed > 0.0f) {
					lampiceGore["LampiceTocakSeNeOkrece"].speed -= animTocka.speed / 2500.0f;
					lampiceDole["LampiceTocakSeNeOkrece"].speed -= animTocka.speed / 2500.0f;
				} else {
					lampiceGore["LampiceTocakSeNeOkrece"].speed = 1.0f;
					lampiceDole["LampiceTocakSeNeOkrece"].speed = 1.0f;
				}

				// ZaustaviTocak clears okreciTocak, so this slowdown branch does not run again.
				if (animTocka.speed <= 0.0f) {
					ZaustaviTocak();
				}
			} else {
				if (animTocka.speed < 10.0f) {
					// With the defaults this adds 40 per step, so speed 1 jumps to 41 for one step
					// before the else branch clamps it to 10.
					animTocka.speed += ubrzanje * Time.deltaTime * brzina;
				} else {
					animTocka.speed = 10.0f;
				}
				if (lampiceGore["LampiceTocakSeNeOkrece"].speed <= 2.4f) {
					lampiceGore["LampiceTocakSeNeOkrece"].speed += animTocka.speed / 1000.0f;
					lampiceDole["LampiceTocakSeNeOkrece"].speed += animTocka.speed / 1000.0f;
				}
			}
		
			vreme += Time.deltaTime;
		}
	}
	
	void Update () {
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
		
		if (Input.GetKeyUp (KeyCode.Space)) {
			// Space asks tocak to reset its fields for another spin.
			tocak.ResetujPoljaZaPonovnoOkretanje();
		}
	}
	void ProveriVideoReklame(){
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().ProveriVideoReklame ("sss");
		}
	}
	public void OdgledaoJeVideo(){
		tocak.OdgledaoJeVideo();
	}
	void KlikNa2DObjekat(string arg){
		// Matching uses Contains, and the first match in this order wins.
		if (arg.Contains ("WatchDugme")) {
			if(okreciTocak == false && Konstante.imaVideoReklame){
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().PustiVideoReklame ("tocakSrece");
				} else {
					// With no "Komunikacija" object present, the video counts as watched at once.
					OdgledaoJeVideo ();
				}
			}
		} else if (arg.Contains ("CloseDugme")) {
			// Close collects the reward and exits when the wheel is stopped, acts like Stop during
			// a spin, and does nothing while the wheel is slowing down.
			if(okreciTocak == false){
				KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
				tocak.SakupiNagradu();
				tocak.IzadjiIzEkrana();
			}else if(okreciTocak == true && vrtiTocak == true){
				KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
				vrtiTocak = false;
				tocak.KliknuoStop();
				KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(138);
				KontrolaZvuka.kontrolaZvuka.PustiZvuk(139);
			}
		} else if (arg.Contains ("StopDugme")) {
			// The click sound plays even when the stop request is ignored.
			kontrolaZvuka.PustiZvuk(0);
			if(okreciTocak == true && vrtiTocak == true){
				vrtiTocak = false;
				tocak.KliknuoStop();
				kontrolaZvuka.ZaustaviJedanZvuk(138);
				kontrolaZvuka.PustiZvuk(139);
			}
		} else if (arg.Contains ("CollectDugme")) {
			if(okreciTocak == false){
				tocak.SakupiNagradu();
			}
		}
	}
	/// <summary>
	/// The bool is cleared, and 0.1 s later the Animator is enabled and the bool set again. Only
	/// then does okreciTocak let FixedUpdate start ramping the speed.
	/// </summary>
	IEnumerator PokreniTocak(){
		LampiceAnimacija(2);
		vreme = 0;
		animTocka.speed = 1.0f;
		animTocka.SetBool("pokreniTocak", false);
		yield return new WaitForSeconds(0.1f);
		animTocka.enabled = true;
		animTocka.SetBool("pokreniTocak", true);
		okreciTocak = true;
	}
	void ZaustaviTocak(){
		okreciTocak = false;
		animTocka.enabled = false;
		// Puts the arrow back to zero rotation once the wheel has stopped.
		strelica.localEulerAngles = Vector3.zero;
		tocak.StaoJeTocak();
		LampiceAnimacija(3);
	}
	void ResetujStanjeTocka(){
		vreme = 0f;
		animTocka.enabled = true;
		animTocka.speed = 1.0f;
		animTocka.SetBool("pokreniTocak", false);
	}
	
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30f)) {
			return hit.transform.name;
		}
		return string.Empty;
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
}
