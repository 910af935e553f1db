/*
 * Runs a dialog that sets Konstante.dialogActive while shown, picks a coin or diamond icon from
 * the shop flags, and closes on Escape or on a tap of its X or OK button. A tap counts only when
 * press and release hit the same object. Closing calls UpaliSharePonude or UpaliFollowPonude when
 * a static flag was set before showing, otherwise UgasiSveDijalogeBezPustanjeAnimcije.
 */
using UnityEngine;

public class RewardDijalogController : MonoBehaviour
{
	public KontrolaZvuka kontrolaZvuka;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public Camera HudCamera;
	string rez2dKamera;
	/// <summary>
	/// Closing clears both flags, so when both are set only UpaliSharePonude runs.
	/// </summary>
	public static bool upaliSharePonudePosle = false;
	public static bool upaliFollowPonudePosle=false;
	string pom=string.Empty;
	
	public GameObject icoCoin;
	public GameObject icoDiam;

	void Start ()
	{

	}
	
	private void OnEnable()
	{
		Konstante.dialogActive = true;
		
		// Coins win when both shop flags are set; with neither set, the coin icon is used.
		if (Konstante.coinsShop) {
			icoCoin.SetActive(true);
			icoDiam.SetActive(false);
		} else if (Konstante.diamondsShop) {
			icoCoin.SetActive(false);
			icoDiam.SetActive(true);
		} else {
			icoCoin.SetActive(true);
			icoDiam.SetActive(false);
		}
		
	}
	private void OnDisable()
	{
		// Time scale returns to 1 however the dialog closes.
		Time.timeScale=1;
		Konstante.dialogActive = false;
	}

	void Update ()
	{
		if(Input.GetKeyUp(KeyCode.Escape) && !Konstante.prikazanNativeInterstitial)
		{
			if (Konstante.Chartboost) { 

				if (GameObject.Find("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}

			} else if(upaliSharePonudePosle || upaliFollowPonudePosle){
				// The flags are copied and cleared before the call, so a dialog opened by that
				// call finds none pending.
				bool upaliSharePonude=upaliSharePonudePosle;
				bool upaliFollowPonude=upaliFollowPonudePosle;
				upaliSharePonudePosle=false;
				upaliFollowPonudePosle=false;
				
				if(upaliSharePonude) kontrolaProtoka.UpaliSharePonude();
				else if(upaliFollowPonude) kontrolaProtoka.UpaliFollowPonude();
			}
			else kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string rez=RaycastFunct2DCamera(Input.mousePosition);
			// Tapping empty space also matches, since both names are empty, which plays the click
			// sound but triggers no button.
			if (rez2dKamera == rez)
			{
				KlikNa2DObjekat(rez);	
			}
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}
	
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		kontrolaZvuka.PustiZvukInterface(0);
		if (imeObjekta == "xDugmeRewardDijalog") {
			if(upaliSharePonudePosle || upaliFollowPonudePosle){
				bool upaliSharePonude=upaliSharePonudePosle;
				bool upaliFollowPonude=upaliFollowPonudePosle;
				upaliSharePonudePosle=false;
				upaliFollowPonudePosle=false;
				
				if(upaliSharePonude) kontrolaProtoka.UpaliSharePonude();
				else if(upaliFollowPonude) kontrolaProtoka.UpaliFollowPonude();
			}
			else kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		}
		else if (imeObjekta == "OKDugme") {
			if(upaliSharePonudePosle || upaliFollowPonudePosle){
				bool upaliSharePonude=upaliSharePonudePosle;
				bool upaliFollowPonude=upaliFollowPonudePosle;
				upaliSharePonudePosle=false;
				upaliFollowPonudePosle=false;
				
				if(upaliSharePonude) kontrolaProtoka.UpaliSharePonude();
				else if(upaliFollowPonude) kontrolaProtoka.UpaliFollowPonude();
			}
			else kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		}
	}

	/// <summary>
	/// The release clears the animator of the object stored at press time, not of the current hit.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if (on==0) {
			pom=arg;
			if(GameObject.Find(pom) != null)
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
		} else {
			if(GameObject.Find(pom) != null)
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}

	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// Only 3D colliders within 30 units along HudCamera's ray are hit; a miss yields an empty
		// name.
		Ray ray = HudCamera.ScreenPointToRay (tach+Vector3.forward*4.71f);
		if (Physics.Raycast (ray, out hit,30f)) {
			return hit.transform.name;
		} 
		return string.Empty;
	}
}
