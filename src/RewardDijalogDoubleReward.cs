/*
 * Shows a dialog whose coins and diamonds labels are filled on enable from static fields, which
 * must be set before showing. It sets Konstante.dialogActive while open and resets time scale on
 * close. Escape closes all dialogs; X or OK may instead call UpaliDijalogDaCePonovoDaZatrudni.
 */
using UnityEngine;

using UnityEngine.UI;

public class RewardDijalogDoubleReward : MonoBehaviour
{
	public KontrolaZvuka kontrolaZvuka;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public Camera HudCamera;
	string rez2dKamera;
	string pom=string.Empty;
	
	public static int coins;
	public static int diamonds;
	
	public Text coinsReward;
	public Text diamondsReward;

	
	void Start ()
	{

	}
	
	private void OnEnable()
	{
		Konstante.dialogActive = true;
		coinsReward.text=coins.ToString();
		diamondsReward.text=diamonds.ToString();
	}
	private void OnDisable()
	{
		Time.timeScale = 1;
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

			} else kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		}
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string rez=RaycastFunct2DCamera(Input.mousePosition);
			// Acts only when press and release hit the same object; a miss on both still plays the
			// click sound.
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
			// The other dialog opens only when Konstante.level reaches maksimalniLevel+1 and
			// PlayerPrefs has odgledaoOutro but not prikazanDijalogPosleOutroa; with
			// maksimalniLevel 20, level 21 qualifies while level 20 closes all dialogs.
			if (Konstante.level >= Konstante.maksimalniLevel+1) {
				if(PlayerPrefs.HasKey("odgledaoOutro")&& !PlayerPrefs.HasKey("prikazanDijalogPosleOutroa"))
				{
					kontrolaProtoka.UpaliDijalogDaCePonovoDaZatrudni();
				}
				else kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
			} else kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		}
		else if (imeObjekta == "OKDugme") {
			if (Konstante.level >= Konstante.maksimalniLevel+1) {
				if(PlayerPrefs.HasKey("odgledaoOutro")&& !PlayerPrefs.HasKey("prikazanDijalogPosleOutroa"))
				{
					kontrolaProtoka.UpaliDijalogDaCePonovoDaZatrudni();
				}
				else kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
			} else kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		}
	}
	
	void AnimacijaDugmeta(string arg, int on)
	{
		if (on==0) {
			// pom keeps the pressed name so the release clears the same button's animator.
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
		Ray ray = HudCamera.ScreenPointToRay (tach+Vector3.forward*4.71f);
		if (Physics.Raycast (ray, out hit,30f)) {
			return hit.transform.name;
		} 
		return string.Empty;
	}
}
