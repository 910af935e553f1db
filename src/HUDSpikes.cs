using UnityEngine;

/// <summary>
/// The back key opens the pause screen unless an ad is showing; if the ad flag is set it asks the
/// ad object to close instead.
/// </summary>
public class HUDSpikes : MonoBehaviour {
	public GameObject HUD;
	public GameObject pauzaGame;

	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.prikazanNativeInterstitial) 
		{
			if (!Konstante.Chartboost) {
				HUD.SetActive (false);
				pauzaGame.SetActive (true);
			} else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}
		}
	}

	/// <summary>
	/// Sent by the pause button (HudSkripta) to "kobeGlavni", the object that holds this script;
	/// pauses as the back key does.
	/// </summary>
	void Pauziraj () {
		HUD.SetActive (false);
		pauzaGame.SetActive (true);
	}
}
