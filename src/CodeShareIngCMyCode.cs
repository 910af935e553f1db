/*
 * Shows the player's six-digit share code and the time left before it expires. On enable, a stored
 * code with a future expiry is shown and the countdown started. Otherwise the texts are cleared,
 * the send button is disabled and "GetMyCode" is sent to the "Komunikacija" object; the answer
 * arrives in CodeFromFirebase, which stores the code with an expiry one hour ahead. Update then
 * redraws the countdown once a second through SetTimer, which requests a fresh code once the
 * expiry has passed.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class CodeShareIngCMyCode : MonoBehaviour
{

	public KontrolaZvuka kontrolaZvuka;

	public Text sifraText;
	public Text expiresInText;
	private bool timerActive;

	public GameObject enabledButton;
	public GameObject disabledButton;

	public Camera HudCamera;
	private string rez2dKamera;

	private string pom = "";

	#region metode

	void ShareCode ()
	{
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("ShareCode", this.sifraText.text);
		}
	}

	void GetCodeFromFirebase ()
	{
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("GetMyCode");
		}
	}


	/// <summary>
	/// SetCodeText runs before the length check, so a string that is not six characters long goes
	/// on to GetCode, which clears the view and asks again, and nothing is stored for it. A
	/// six-character code is kept with its expiry written via DateTime.ToBinary, which is read back
	/// with FromBinary.
	/// </summary>
	public void CodeFromFirebase (string s)
	{
		Debug.Log ("OVDE SET MY CODE FROM FIREBASE");
		SetCodeText (s.ToCharArray ());
		if (s.Length != 6) {
			return;
		}
		PlayerPrefs.SetString ("ActiveShareCodeString", s);
		DateTime time = DateTime.Now.AddHours (1);
		PlayerPrefs.SetString ("ExpireShareCodeTime", time.ToBinary ().ToString ());
		ActivateTimer (true);
		SetButton (true);

	}

	#endregion

	private void OnEnable ()
	{
		if (IsActiveCodeAvailable ()) {
			SetAllForAvailableCode ();
		} else {
			GetCode ();
		}
	}

	private void SetAllForAvailableCode ()
	{
		SetCodeText (PlayerPrefs.GetString ("ActiveShareCodeString", string.Empty).ToCharArray ());
		SetTimer ();
		ActivateTimer (true);
		SetButton (true);
	}

	private void GetCode ()
	{
		ActivateTimer (false);

		sifraText.text = string.Empty;
		expiresInText.text = string.Empty;

		SetButton (false);

		GetCodeFromFirebase ();
	}

	/// <summary>
	/// Replaces each digit d in place with Konstante.numpadFigures[d], so "305" shows as figures 3,
	/// 0 and 5. A non-digit logs "error" and returns with sifraText unchanged; an array that is not
	/// six long leads to GetCode.
	/// </summary>
	private void SetCodeText (char[] sifra)
	{
		if (sifra.Length == 6) {
			for (int i = 0; i < sifra.Length; i++) {
				if (sifra [i] == '0') {
					sifra [i] = Konstante.numpadFigures [0];
				} else if (sifra [i] == '1') {
					sifra [i] = Konstante.numpadFigures [1];
				} else if (sifra [i] == '2') {
					sifra [i] = Konstante.numpadFigures [2];
				} else if (sifra [i] == '3') {
					sifra [i] = Konstante.numpadFigures [3];
				} else if (sifra [i] == '4') {
					sifra [i] = Konstante.numpadFigures [4];
				} else if (sifra [i] == '5') {
					sifra [i] = Konstante.numpadFigures [5];
				} else if (sifra [i] == '6') {
					sifra [i] = Konstante.numpadFigures [6];
				} else if (sifra [i] == '7') {
					sifra [i] = Konstante.numpadFigures [7];
				} else if (sifra [i] == '8') {
					sifra [i] = Konstante.numpadFigures [8];
				} else if (sifra [i] == '9') {
					sifra [i] = Konstante.numpadFigures [9];
				} else {
					Debug.Log ("error");
					return;
				}
			}

			string sifraString = new string (sifra);
			sifraText.text = sifraString;
		} else {
			GetCode ();
		}
	}

	private void ActivateTimer (bool active)
	{
		this.timerActive = active;
	}

	private void SetTimer ()
	{

		DateTime now = DateTime.Now;
		// A missing expiry key defaults to now, which the check below treats as expired, so a new
		// code is requested.
		long temp = Convert.ToInt64 (PlayerPrefs.GetString ("ExpireShareCodeTime", DateTime.Now.ToBinary ().ToString ()));
		DateTime expire = DateTime.FromBinary (temp);
		TimeSpan timeLeft = expire.Subtract (now);
		if (DateTime.Compare (expire, now) <= 0) {
			GetCode ();
			return;
		}

		// Fields are not zero-padded: 1 hour 5 minutes 7 seconds shows as "1:5:7", and 4 minutes
		// 30 seconds as "0:4:30".
		if (timeLeft.Hours > 0) {
			expiresInText.text = timeLeft.Hours.ToString () + ":" + timeLeft.Minutes.ToString () + ":" + timeLeft.Seconds.ToString ();
		} else {
			expiresInText.text = "0:" + timeLeft.Minutes.ToString () + ":" + timeLeft.Seconds.ToString ();
		}
	}

	private void SetButton (bool enabled)
	{
		if (enabled) {
			enabledButton.SetActive (true);
			disabledButton.SetActive (false);
		} else {
			enabledButton.SetActive (false);
			disabledButton.SetActive (true);
		}
	}

	/// <summary>
	/// True only when a code is stored and its stored expiry is later than the current local time.
	/// </summary>
	private bool IsActiveCodeAvailable ()
	{
		if (PlayerPrefs.HasKey ("ActiveShareCodeString")) {
			DateTime now = DateTime.Now;
			long temp = Convert.ToInt64 (PlayerPrefs.GetString ("ExpireShareCodeTime", DateTime.Now.ToBinary ().ToString ()));
			DateTime expire = DateTime.FromBinary (temp);
			TimeSpan timeLeft = expire.Subtract (now);

			if (DateTime.Compare (expire, now) > 0) {
				return true;
			}

			return false;
		}

		return false;
	}

	void Update ()
	{

		if (Input.GetKeyUp (KeyCode.Escape) && !Konstante.prikazanNativeInterstitial) {
			Exit ();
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
		// t starts at 0, so the first frame after the timer turns on redraws at once; after that,
		// t is pushed one second ahead at each redraw.
		if (timerActive) {
			if (t < Time.time) {
				t = Time.time + 1f;
				SetTimer ();

			}
		}
		
	}

	private void KlikNa2DObjekat (string imeObjekta)
	{
		// The interface sound plays for every completed click, whether or not the name matches,
		// including a release that hit nothing.
		kontrolaZvuka.PustiZvukInterface (0);
		if (imeObjekta == "xDugmeCodeSharingCMyCode") {
			Exit ();
		} else if (imeObjekta == "DugmeCodeShareSend") {
			ShareCode ();
		}

	}

	/// <summary>
	/// With "kovceg1kupljen" set, the whole code-share screen closes through the parent's Exit;
	/// otherwise the parent returns to its locked main panel. The parent must carry a CodeShareIng
	/// component.
	/// </summary>
	private void Exit ()
	{
		if (PlayerPrefs.HasKey ("kovceg1kupljen")) {
			transform.parent.GetComponent<CodeShareIng> ().Exit ();
		} else {
			transform.parent.GetComponent<CodeShareIng> ().AktivirajMain ();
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

	private float t = 0f;

	private string RaycastFunct2DCamera (Vector3 tach)
	{
		RaycastHit pogodak;
		Ray zrak = HudCamera.ScreenPointToRay (tach + Vector3.forward * (4.71f));
		if (Physics.Raycast (zrak, out pogodak, 30f)) {
			return pogodak.transform.name;
		}
		return string.Empty;
	}
}
