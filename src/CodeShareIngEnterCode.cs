/*
 * Lets the player type a friend's six-digit code on an on-screen numpad and submit it. The numpad
 * buttons are labelled with Konstante.numpadFigures. Each press fills the first blank slot,
 * storing the figure's index as a digit character in sifra while kodText shows the figure itself.
 * The enter button is switched on only when all six slots are filled and the invalid-code notice
 * is hidden. Submitting sends "CheckCode" with the digit string to the "Komunikacija" object,
 * unless the string equals the player's own stored code, which goes straight to IncorrectCode.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CodeShareIngEnterCode : MonoBehaviour
{
	public KontrolaZvuka kontrolaZvuka;

	public GameObject InvalidCode;

	public Text[] numpad;
	public Text[] kodText;

	public GameObject EnterCodeBtnEnabled;
	public GameObject EnterCodeBtnDisabled;

	public Camera HudCamera;
	private string rez2dKamera;

	/// <summary>
	/// Six entered digits; a blank slot holds ' '.
	/// </summary>
	char[] sifra = new char[6];

	private string pom = "";

	#region metode

	void EnterCode ()
	{
		if (!isUserASmartass ()) {
			Debug.Log ("OVDE PROVERA KODA : " + new string (sifra));
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("CheckCode", new string (sifra));
			}
		} else {
			IncorrectCode (string.Empty);
		}
	}

	private bool isUserASmartass ()
	{
		if (PlayerPrefs.HasKey ("ActiveShareCodeString")) {
			// Compares against the player's own code regardless of its stored expiry time.
			string myCode = PlayerPrefs.GetString ("ActiveShareCodeString", " ");
			if (myCode == new string (sifra)) {
				return true;
			} else {

				return false;
			}
		}

		return false;
	}

	void RequestFriedsCode ()
	{
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("AskForCode", "aaa");
		}
	}

	/// <summary>
	/// Clears the entry, shows InvalidCode and restarts the one-second Cekaj wait. Stopping the
	/// coroutine first means repeated failures restart the wait instead of running several waits at
	/// once.
	/// </summary>
	public void IncorrectCode (string s)
	{
		kontrolaZvuka.PustiZvukInterface (141);
		ClearAll ();
		InvalidCode.SetActive (true);
		EnableEnterCodeBtn (false);
		StopCoroutine ("Cekaj");
		StartCoroutine ("Cekaj");
	}

	private IEnumerator Cekaj ()
	{
		yield return new WaitForSeconds (1f);
		InvalidCode.SetActive (false);
		// While the notice was shown, ValidateInput returned false, so digits typed during that
		// second could not enable the button; this re-check enables it once the notice is hidden.
		if (ValidateInput ()) {
			EnableEnterCodeBtn (true);
		}
	}

	#endregion

	private void OnEnable ()
	{
		ClearAll ();
		SetNumpad ();
	}

	/// <summary>
	/// Expects numpad to have at least as many entries as Konstante.numpadFigures.
	/// </summary>
	private void SetNumpad ()
	{
		for (int i = 0; i < Konstante.numpadFigures.Length; i++) {
			numpad [i].text = Konstante.numpadFigures [i].ToString ();
		}

	}

	private bool ValidateInput ()
	{
		bool validated = true;
		for (int i = 0; i < sifra.Length; i++) {
			if (sifra [i].ToString () == string.Empty || sifra [i] == ' ') {
				validated = false;
			}
		}

		if (InvalidCode.activeInHierarchy) {
			validated = false;
		}

		return validated;
	}

	private void ClearAll ()
	{

		for (int i = 0; i < sifra.Length; i++) {
			sifra [i] = ' ';
			kodText [i].text = string.Empty;
		}
		EnableEnterCodeBtn (false);
	}

	/// <summary>
	/// Fills the first blank slot. GetTrueCodeCharacter returns ' ' for a figure not on the numpad,
	/// in which case no slot changes; once all six slots are filled, the press is ignored.
	/// </summary>
	private void EnterCharacter (char k)
	{
		for (int i = 0; i < sifra.Length; i++) {
			if (sifra [i].ToString () == string.Empty || sifra [i] == ' ') {
				if (GetTrueCodeCharacter (k) != ' ') {
					sifra [i] = GetTrueCodeCharacter (k);
					kodText [i].text = k.ToString ();


					if (ValidateInput ()) {
						EnableEnterCodeBtn (true);
					}

					return;
				}

			}
		}
	}

	/// <summary>
	/// Maps a displayed figure back to its index as a digit: numpadFigures[7] gives '7'. If a
	/// figure occurs twice the last index wins, and no match gives ' '.
	/// </summary>
	private char GetTrueCodeCharacter (char k)
	{
		char tacnaSifra = ' ';
		for (int i = 0; i < Konstante.numpadFigures.Length; i++) {
			
			if (k.Equals (Konstante.numpadFigures [i])) {
				char[] tacno = i.ToString ().ToCharArray ();
				tacnaSifra = tacno [0];
			}
		}

		return tacnaSifra;
	}

	/// <summary>
	/// Clears the first filled slot that has a blank slot after it, so with slots 0 to 2 filled,
	/// slot 2 is cleared. If there is no such slot, the last slot is cleared only when all six are
	/// filled and the invalid notice is hidden.
	/// </summary>
	private void BackSpace ()
	{

		for (int i = 0; i < sifra.Length - 1; i++) {
			if (sifra [i + 1].ToString () == string.Empty || sifra [i + 1] == ' ') {
				if (sifra [i].ToString () != string.Empty && sifra [i] != ' ') {
					ObrisiKarakter (i);
					return;
				}

			}
		}

		if (ValidateInput ()) {
			ObrisiKarakter (sifra.Length - 1);
		}
	}

	/// <summary>
	/// Out-of-range indexes are ignored; a cleared slot always leaves the enter button disabled.
	/// </summary>
	private void ObrisiKarakter (int index)
	{
		if (index > -1 && index < sifra.Length) {
			sifra [index] = ' ';
			kodText [index].text = string.Empty;
			EnableEnterCodeBtn (false);
		}
	}

	private void EnableEnterCodeBtn (bool enabled)
	{
		if (enabled) {
			EnterCodeBtnEnabled.SetActive (true);
			EnterCodeBtnDisabled.SetActive (false);
		} else {
			EnterCodeBtnEnabled.SetActive (false);
			EnterCodeBtnDisabled.SetActive (true);
		}
	}

	private void Exit ()
	{
		transform.parent.GetComponent<CodeShareIng> ().AktivirajMain ();
	}

	#region input_metode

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
	}

	private void KlikNa2DObjekat (string imeObjekta)
	{
		kontrolaZvuka.PustiZvukInterface (0);
		if (imeObjekta == "xDugmeCodeShareIngEnterCode") {
			Exit ();
		} else if (imeObjekta == "DugmeCodeShareEnterCodeEnabled") {
			EnterCode ();
		} else if (imeObjekta == "DugmeCodeShareRequestCode") {
			RequestFriedsCode ();
		} else if (imeObjekta == "Numpad1") {
			EnterCharacter (Konstante.numpadFigures [0]);
		} else if (imeObjekta == "Numpad2") {
			EnterCharacter (Konstante.numpadFigures [1]);
		} else if (imeObjekta == "Numpad3") {
			EnterCharacter (Konstante.numpadFigures [2]);
		} else if (imeObjekta == "Numpad4") {
			EnterCharacter (Konstante.numpadFigures [3]);
		} else if (imeObjekta == "Numpad5") {
			EnterCharacter (Konstante.numpadFigures [4]);
		} else if (imeObjekta == "Numpad6") {
			EnterCharacter (Konstante.numpadFigures [5]);
		} else if (imeObjekta == "Numpad7") {
			EnterCharacter (Konstante.numpadFigures [6]);
		} else if (imeObjekta == "Numpad8") {
			EnterCharacter (Konstante.numpadFigures [7]);
		} else if (imeObjekta == "Numpad9") {
			EnterCharacter (Konstante.numpadFigures [8]);
		} else if (imeObjekta == "Numpad10") {
			EnterCharacter (Konstante.numpadFigures [9]);
		} else if (imeObjekta == "NumpadbackSpace") {
			BackSpace ();
		} else if (imeObjekta == "NumpadClear") {
			ClearAll ();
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
		Ray zrak = HudCamera.ScreenPointToRay (tach + Vector3.forward * (4.71f));
		if (Physics.Raycast (zrak, out pogodak, 30f)) {
			return pogodak.transform.name;
		}
		return string.Empty;
	}

	#endregion
}
