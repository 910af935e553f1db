/*
 * Runs the cloud save and load dialog. On enable it asks the GooglePlay object's GPlaySkripta to
 * check settings, then shows the active or inactive load button from Konstante.imaSaveGame. While
 * the dialog is open it also blocks input fields and sets the dialog flag. Save sends _SaveToCloud
 * when the player is signed in and LogujSe(true) when not, showing a waiting loader in both cases;
 * Load sends _LoadFromCloud. The loader is hidden through SkloniLoader, which also runs when the
 * app resumes.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveLoadDijalog : MonoBehaviour
{
	private string pom = string.Empty;
	public Camera HudCamera;		
	private string rez2dKamera;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public GameObject loadDugme;
	public GameObject loadDugmeNeAktivno;
	public GameObject loaderCekanje;


	void Start()
	{	
		
	}

	void OnEnable()
	{		
		// ImaSaveove uses whatever Konstante.imaSaveGame holds right after SettingsProvera
		// returns; the public ImaSaveove and OsveziPosleSnimanja can apply it again later.
		ProveriGoogle();
		kontrolaProtoka.ZabraniKlikNaInputField(true);
		Konstante.dialogActive = true;
	}

	void OnDisable()
	{		
		kontrolaProtoka.ZabraniKlikNaInputField(false);
		Konstante.dialogActive = false;
	}
	void Update(){
		// Escape does nothing while a native interstitial is shown. When the Chartboost flag is
		// set, it asks Komunikacija to dismiss that instead of closing the dialogs.
		if(Input.GetKeyUp(KeyCode.Escape) ){			
			if(!Konstante.prikazanNativeInterstitial ){
			if(Konstante.Chartboost){
				if(GameObject.Find ("Komunikacija") != null){
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");  
				}
			}else{	
				kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije ();			
			}
			}
		}
		if(Input.GetMouseButtonDown(0)){
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);	
			AnimacijaDugmeta(rez2dKamera, 0);						
		}else if(Input.GetMouseButtonUp(0)){		
			string rez = RaycastFunct2DCamera(Input.mousePosition);
			// Unlike the slot screens, there is no time limit between press and release here.
			if(rez2dKamera == rez ){
				KlikNa2DObjekat(rez);		
			}
			AnimacijaDugmeta(rez2dKamera, 1);						
		}

	}

	public void SkloniLoader(){
		loaderCekanje.SetActive(false);
	}

	void OnApplicationPause(bool paused)
	{
		// On resume the waiting loader is hidden whether or not the cloud request has reported
		// back.
		if(!paused){
		SkloniLoader();
		}
	}

	void KlikNa2DObjekat(string imeObjekta){	
		if(imeObjekta == "xDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije ();			
		}else if(imeObjekta == "SaveDugme"){
			if(Konstante.prijavljenNaGoogle){
				loaderCekanje.SetActive(true);
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			if(GameObject.Find ("GooglePlay") != null){
				GameObject.Find ("GooglePlay").SendMessage ("_SaveToCloud");  
			}			
			}else{
				loaderCekanje.SetActive(true);
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
				if(GameObject.Find ("GooglePlay") != null){
				GameObject.Find ("GooglePlay").SendMessage ("LogujSe",true);  
			}
			}
		}else if(imeObjekta == "LoadDugme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			if(GameObject.Find ("GooglePlay") != null){
				GameObject.Find ("GooglePlay").SendMessage ("_LoadFromCloud");  
			}			
		}	
	}

	/// <summary>
	/// Keeps exactly one of the two load buttons active and stores the flag for the next OnEnable.
	/// </summary>
	public void ImaSaveove(bool ima){		
		Konstante.imaSaveGame = ima;
		loadDugme.SetActive(ima);
		loadDugmeNeAktivno.SetActive(!ima);		
	}

	void ProveriGoogle(){
		if(GameObject.Find ("GooglePlay") != null){
			GameObject.Find ("GooglePlay").GetComponent<GPlaySkripta>().SettingsProvera();    
		}
		ImaSaveove(Konstante.imaSaveGame);
	}

	public void OsveziPosleSnimanja(){
		ImaSaveove(Konstante.imaSaveGame);
	}

	void AnimacijaDugmeta(string arg, int on){
		if(on == 0){
			pom = arg;
			if( GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);		
			}
		}else{
			if( GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);		
			}
		}
	}

	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);		
		if (Physics.Raycast(ray, out hit, 30f)){				
			return hit.transform.name;
		}else{	
			return string.Empty;
		}
	}		
}
