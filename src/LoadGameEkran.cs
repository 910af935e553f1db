/*
 * Lists the saved games and lets the player pick one to load. On enable it probes playerInfo1.dat,
 * playerInfo2.dat and so on in the persistent data path, stopping at the first gap. It stores that
 * count in PlayerPrefs and shows one slot per file, filling each slot's texts from PlayerPrefs
 * keys that end in the slot number. Update turns a short press and release on the same HUD
 * collider into a click. A slot click stores its number and asks the flow controller for a
 * confirmation dialog; the parameterless UcitajProgress then hands that stored number to
 * SaveLoadControll.LoadGame.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadGameEkran : MonoBehaviour {	
	private float vremeKlika;
	public Camera HudCamera;
	private string rez2dKamera;
	public  KontrolaProtokaKrozEkrane kontrolaProtoka;
	string pom = string.Empty;
	/// <summary>
	/// Next file index to probe. OnEnable resets neither this nor brojNadjenih, so a later enable
	/// resumes probing from the last unfound index.
	/// </summary>
	int brojFajlova = 1;
	public GameObject[] Slotovi;
	public Text[] imenaUredjaja;
	public Text[] level;
	public Text[] brojKoina;
	public Text[] brojDijamanata;
	public Text[] vreme;
	int brojNadjenih = 0;
	int pommmm = 0;

	void OnEnable () {	
		// Only consecutive files count: with playerInfo1, playerInfo2 and playerInfo4 present,
		// brojNadjenih ends at 2.
		while( System.IO.File.Exists( Application.persistentDataPath + "/playerInfo" + brojFajlova + ".dat") ){
          brojFajlova ++;
          brojNadjenih ++;
		}
		print ("Broj nadjenih fajlova je " + brojNadjenih);
		PlayerPrefs.SetInt("brojSacuvanihProgresa",brojNadjenih);
		// Each call shows the slots below x and fills entry x, so the loop labels every slot in
		// turn. For 2 files: x=0 hides all, x=1 shows and fills slot 0, x=2 shows slots 0 and 1
		// and fills slot 1.
		for(int x = 0; x <= brojNadjenih; x++){
		PodesiSlotove(x);
		}
	}

	/// <summary>
	/// brojSlotova is both the number of visible slots and the 1-based save number whose
	/// PlayerPrefs strings are written at array index brojSlotova-1.
	/// </summary>
	public void PodesiSlotove(int brojSlotova){
		for(int x = 0; x < Slotovi.Length; x++){
			if(x < brojSlotova){
				Slotovi[x].SetActive(true);
			}else{
				Slotovi[x].SetActive(false);
			}
		  }
		 if(brojSlotova > 0){
		 PodesiImenaUredjaja("ime", brojSlotova, PlayerPrefs.GetString("imeUredjaja"+brojSlotova));
		 PodesiImenaUredjaja("vreme", brojSlotova, PlayerPrefs.GetString("VremeCuvanja" + brojSlotova));
		 PodesiImenaUredjaja("leveli", brojSlotova, PlayerPrefs.GetString("TrenutniLevelZaLoadSave" + brojSlotova));
		 PodesiImenaUredjaja("koini", brojSlotova, PlayerPrefs.GetString("brojKoinaZaLoadSave" + brojSlotova));
		 PodesiImenaUredjaja("dijamanti", brojSlotova, PlayerPrefs.GetString("brojDijamanataZaLoadSave" + brojSlotova));
		 }
	}

	/// <summary>
	/// Unknown keys are ignored; redBroj must be at least 1 and within each text array, or indexing
	/// throws.
	/// </summary>
	public void PodesiImenaUredjaja(string staPodesavam, int redBroj, string vrednost){
		print(staPodesavam + " " + redBroj + " " + vrednost);
		if(staPodesavam == "ime"){
		 imenaUredjaja[redBroj-1].text = vrednost;	
		}else if(staPodesavam == "leveli"){
		level[redBroj-1].text = vrednost;
		}else if(staPodesavam == "koini"){
		 brojKoina[redBroj-1].text = vrednost;
		}else if(staPodesavam == "dijamanti"){
		 brojDijamanata[redBroj-1].text = vrednost;
		}else if(staPodesavam == "vreme"){
		vreme[redBroj-1].text = vrednost;
		}
	}
	
	void Update()
	{
		// The press remembers the hit object's name and the time, then starts that button's
		// pressed animation.
		if(Input.GetMouseButtonDown(0)){
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);	
			vremeKlika = Time.time;
			AnimacijaDugmeta(rez2dKamera, 0);						
		}else if(Input.GetMouseButtonUp(0)){		
			string rez = RaycastFunct2DCamera(Input.mousePosition);
			// A click needs the release over the same object within 0.15 s; otherwise only the
			// release animation runs.
			if(rez2dKamera == rez &&  Time.time - vremeKlika < 0.15f){
				KlikNa2DObjekat(rez);		
			}
			AnimacijaDugmeta(rez2dKamera, 1);						
		}
	}

	void KlikNa2DObjekat(string imeObjekta){		
		if(imeObjekta == "xDugmeSaveLoad"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UpaliSaveLoadDijalog();						
		}else if(imeObjekta == "CloseDuggme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UpaliSaveLoadDijalog();						
		}else if(imeObjekta == "Dugme1"){
			print(imeObjekta);
			UcitajProgress(1);
		}else if(imeObjekta == "Dugme2"){
			print(imeObjekta);
			UcitajProgress(2);			
		}else if(imeObjekta == "Dugme3"){
			print(imeObjekta);
			UcitajProgress(3);				
		}else if(imeObjekta == "Dugme4"){
			print(imeObjekta);
			UcitajProgress(4);				
		}else if(imeObjekta == "Dugme5"){
			print(imeObjekta);
			UcitajProgress(5);							
		}else if(imeObjekta == "Dugme6"){
			print(imeObjekta);
			UcitajProgress(6);				
		}else if(imeObjekta == "Dugme7"){
			print(imeObjekta);
			UcitajProgress(7);							
		}else if(imeObjekta == "Dugme8"){
			print(imeObjekta);
			UcitajProgress(8);				
		}else if(imeObjekta == "Dugme9"){
			print(imeObjekta);
			UcitajProgress(9);						
		}else if(imeObjekta == "Dugme10"){
			print(imeObjekta);
			UcitajProgress(10);				
		}
	}
	/// <summary>
	/// The parameterless overload reads pommmm, so the slot must be stored before the confirmation
	/// leads to that call.
	/// </summary>
	void UcitajProgress(int arg){
		pommmm = arg;
		kontrolaProtoka.AreYouSureDijalog();

	}

	public void UcitajProgress(){
		// With no object named Komunikacija nothing is loaded.
		if(GameObject.Find ("Komunikacija") != null){
			GameObject.Find ("Komunikacija").GetComponent<SaveLoadControll>().LoadGame(pommmm);  
		}
	}
	/// <summary>
	/// The press stores its name in pom, so the release clears the animator of the pressed object,
	/// not of whatever is under the cursor at release.
	/// </summary>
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
		// Returns the name of the first collider within 30 units, or an empty string; two misses
		// compare equal and reach KlikNa2DObjekat with "", which matches no branch.
		if (Physics.Raycast(ray, out hit, 30f)){				
			return hit.transform.name;
		}else{	
			return string.Empty;
		}
	}	
}
