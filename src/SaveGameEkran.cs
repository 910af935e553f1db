/*
 * Lets the player save into a new slot or overwrite an old one. It counts the consecutive
 * playerInfoN.dat files the same way the load screen does and shows one row per filled slot plus a
 * single empty row after them; later rows are hidden. Tapping a filled slot stores its number and
 * opens an overwrite dialog, and the save itself only runs when OverWrajtuj is called. Tapping the
 * empty slot saves at once and records that slot number as the saved-game count. Before each
 * SaveGame call the formatted time goes into the static vremeCuvanja, and OsveziEkran rebuilds the
 * rows from the stored count.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveGameEkran : MonoBehaviour {	
	private float vremeKlika;
	public Camera HudCamera;
	private string rez2dKamera;
	public  KontrolaProtokaKrozEkrane kontrolaProtoka;
	string pom = string.Empty;
	/// <summary>
	/// Indexed by DateTime.Month minus one, so index 0 is January.
	/// </summary>
	string[] meseci = new string[12]{"January","February","March","April","May","June","July","August","September","October","November","December"};
	int brojFajlova = 1;
	public GameObject[] Slotovi;
	public GameObject[] SlotoviPrazni;
	public Text[] imenaUredjaja;
	public Text[] level;
	public Text[] brojKoina;
	public Text[] brojDijamanata;
	public Text[] vreme;
	/// <summary>
	/// Set to true when four or fewer filled slots are shown, false otherwise.
	/// </summary>
	private bool blokirajSlajder = false;
	int brojNadjenih = 0;
	/// <summary>
	/// 1-based slot chosen by the last tap; OverWrajtuj saves into it.
	/// </summary>
	int kojiSlot = 0;
	
	void OnEnable () {	
		// Marks a dialog as open for the whole time this screen is enabled; OnDisable clears it.
		Konstante.dialogActive = true;
		while( System.IO.File.Exists( Application.persistentDataPath + "/playerInfo" + brojFajlova + ".dat") ){
          brojFajlova ++;
          brojNadjenih ++;
		}
		print ("Broj nadjenih fajlova je " + brojNadjenih);
		PlayerPrefs.SetInt("brojSacuvanihProgresa",brojNadjenih);
		// Same incremental loop as the load screen: every filled slot gets labelled once, and the
		// final pass leaves the visibility for the full count.
		for(int x = 0; x <= brojNadjenih; x++){
		PodesiSlotove(x);
		}
	}

	void OnDisable()
	{
		Konstante.dialogActive = false;
	}

	public void PodesiSlotove(int brojSlotova){
		print("Broj Slotova je " + brojSlotova);
		for(int x = 0; x < Slotovi.Length; x++){
		    // The row's parent is re-enabled first so that a row hidden on an earlier pass can
		    // come back. With 2 saves, rows 0 and 1 show filled slots, row 2 shows its empty slot,
		    // and rows 3 and up are hidden. SlotoviPrazni needs an entry at each index up to
		    // brojSlotova. When brojSlotova reaches Slotovi.Length, no empty row appears.
		    Slotovi[x].transform.parent.gameObject.SetActive(true);
			if(x < brojSlotova){
				Slotovi[x].SetActive(true);
				SlotoviPrazni[x].SetActive(false);
			}else if(x == brojSlotova){
				Slotovi[x].SetActive(false);
				SlotoviPrazni[x].SetActive(true);
			}else{
				Slotovi[x].transform.parent.gameObject.SetActive(false);
			}
		  }
		if(brojSlotova <= 4){
        blokirajSlajder = true;			
		}else{
        blokirajSlajder = false;
		}
		 // Only the newest slot, number brojSlotova, is filled on each pass, at array index
		 // brojSlotova-1.
		 if(brojSlotova > 0){
		 PodesiImenaUredjaja("ime", brojSlotova, PlayerPrefs.GetString("imeUredjaja"+brojSlotova));
		 PodesiImenaUredjaja("vreme", brojSlotova, PlayerPrefs.GetString("VremeCuvanja" + brojSlotova));
		 PodesiImenaUredjaja("leveli", brojSlotova, PlayerPrefs.GetString("TrenutniLevelZaLoadSave" + brojSlotova));
		 PodesiImenaUredjaja("koini", brojSlotova, PlayerPrefs.GetString("brojKoinaZaLoadSave" + brojSlotova));
		 PodesiImenaUredjaja("dijamanti", brojSlotova, PlayerPrefs.GetString("brojDijamanataZaLoadSave" + brojSlotova));		
		 }

			
			   	
	}

	public void PodesiImenaUredjaja(string staPodesavam, int redBroj, string vrednost){
		print(staPodesavam + " rb " + redBroj + " vreme " + vrednost);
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
		if(Input.GetMouseButtonDown(0)){
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);	
			vremeKlika = Time.time;
			AnimacijaDugmeta(rez2dKamera, 0);						
		}else if(Input.GetMouseButtonUp(0)){		
			string rez = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == rez &&  Time.time - vremeKlika < 0.15f){
				KlikNa2DObjekat(rez);		
			}
			AnimacijaDugmeta(rez2dKamera, 1);						
		}
	}

	void KlikNa2DObjekat(string imeObjekta){
		print("KlikNa2DObjekat: " + imeObjekta);		
		if(imeObjekta == "xDugmeSaveLoad"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UpaliSaveLoadDijalog();						
		}else if(imeObjekta == "CloseDuggme"){
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UpaliSaveLoadDijalog();						
		}else if(imeObjekta == "Dugme2"){
			print(imeObjekta);
			OverWriteProgress(2);			
		}else if(imeObjekta == "Dugme3"){
			print(imeObjekta);
			OverWriteProgress(3);				
		}else if(imeObjekta == "Dugme4"){
			print(imeObjekta);
			OverWriteProgress(4);				
		}else if(imeObjekta == "Dugme5"){
			print(imeObjekta);
			OverWriteProgress(5);							
		}else if(imeObjekta == "Dugme6"){
			print(imeObjekta);
			OverWriteProgress(6);				
		}else if(imeObjekta == "Dugme7"){
			print(imeObjekta);
			OverWriteProgress(7);							
		}else if(imeObjekta == "Dugme8"){
			print(imeObjekta);
			OverWriteProgress(8);				
		}else if(imeObjekta == "Dugme9"){
			print(imeObjekta);
			OverWriteProgress(9);						
		}else if(imeObjekta == "Dugme10"){
			print(imeObjekta);
			OverWriteProgress(10);				
		}else if(imeObjekta == "EmptyDugme2"){
			print(imeObjekta);
			SnimiProgress(2);
		}else if(imeObjekta == "EmptyDugme3"){
			print(imeObjekta);
			SnimiProgress(3);
		}else if(imeObjekta == "EmptyDugme4"){
			print(imeObjekta);
			SnimiProgress(4);
		}else if(imeObjekta == "EmptyDugme5"){
			print(imeObjekta);
			SnimiProgress(5);
		}else if(imeObjekta == "EmptyDugme6"){
			print(imeObjekta);
			SnimiProgress(6);
		}else if(imeObjekta == "EmptyDugme7"){
			print(imeObjekta);
			SnimiProgress(7);
		}else if(imeObjekta == "EmptyDugme8"){
			print(imeObjekta);
			SnimiProgress(8);
		}else if(imeObjekta == "EmptyDugme9"){
			print(imeObjekta);
			SnimiProgress(9);
		}else if(imeObjekta == "EmptyDugme10"){
			print(imeObjekta);
			SnimiProgress(10);				
		}
	}
	/// <summary>
	/// Nothing is written yet; the overwrite dialog decides whether OverWrajtuj runs.
	/// </summary>
	void OverWriteProgress(int arg){
		kojiSlot = arg;
		kontrolaProtoka.OverwriteDijalog();
	}

	public void OverWrajtuj(){
		// The timestamp is taken when the overwrite is confirmed, not when the slot was tapped.
		vremeCuvanja = VratiFormatiranoVreme();
		if(GameObject.Find ("Komunikacija") != null){
			GameObject.Find ("Komunikacija").GetComponent<SaveLoadControll>().SaveGame(kojiSlot);  
		}
	}

	void SnimiProgress(int arg){
		kojiSlot = arg;
		vremeCuvanja = VratiFormatiranoVreme();
		// The empty row sits right after the filled ones, so its number is count+1. With 2 saves
		// the tap is EmptyDugme3 and the count becomes 3.
		PlayerPrefs.SetInt("brojSacuvanihProgresa",kojiSlot);
		if(GameObject.Find ("Komunikacija") != null){
			GameObject.Find ("Komunikacija").GetComponent<SaveLoadControll>().SaveGame(kojiSlot);  
		}
	}

	/// <summary>
	/// Re-reads the count stored by SnimiProgress and reruns the incremental slot loop, so a newly
	/// saved slot shows up.
	/// </summary>
	public void OsveziEkran(){
		int brojSlotova = PlayerPrefs.GetInt("brojSacuvanihProgresa");
		for(int x = 0; x <= brojSlotova; x++){
		PodesiSlotove(x);
		}
	}
	
	/// <summary>
	/// These helpers turn the device name and the level, coin and diamond values from Konstante
	/// into strings.
	/// </summary>
	string vratiImeUredjaja(){
		return SystemInfo.deviceName;
	}

	string vratiLevel(){
		return Konstante.level.ToString();
	}

	string vratiBrojKoina(){
		return Konstante.brojKoina.ToString();
	}

	string vratiBrojDijamanata(){
		return Konstante.brojDijamanata.ToString();
	}

	/// <summary>
	/// Builds "Month Dayth, Year @ time". The time part comes from ToLongTimeString, so its format
	/// follows the current culture.
	/// </summary>
	string VratiFormatiranoVreme(){
		string staCuvam = string.Empty;		
		staCuvam += meseci[System.DateTime.Now.Month-1];
		staCuvam += " ";
		int day = System.DateTime.Now.Day;
		staCuvam += day;
		// Teens are excluded from the suffix rule: 1, 21 and 31 get "st", but 11, 12 and 13 get
		// "th"; 22 gets "nd" and 23 gets "rd".
		if(day%10 == 1 && day != 11){
		staCuvam += "st, ";	
		}else if(day%10 == 2 && day != 12){
		staCuvam += "nd, ";	
		}else if(day%10 == 3 && day != 13){
		staCuvam += "rd, ";	
		}else{
		staCuvam += "th, ";	
		}
		staCuvam += System.DateTime.Now.Year;
		staCuvam += " @ ";
		staCuvam += System.DateTime.Now.ToLongTimeString();
		return staCuvam;
	}

	/// <summary>
	/// Static so other classes can read it; it is assigned before every SaveGame call on this
	/// screen.
	/// </summary>
	public static string vremeCuvanja = " ";
	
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
