using UnityEngine;
using System.Collections;
using Malee;

public class SharePonudeDijalog : MonoBehaviour {

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaZvuka kontrolaZvuka;
	public CoinsKontroler coinsKontroler;

	public Camera HudCamera;
	private string rez2dKamera;

	private bool blokirajKlik;

	public ShopZaCoinsEkran shopZaCoins;

	private bool poceoFBShare=false;
	private bool poceoInstaShare=false;
	private bool poceoTwitterShare=false;
	private bool poceoDefaultShare=false;


	private bool pauza=false;

	[System.Serializable]
	public class Sorter {
		public string ime_Elementa;
		public int RedniBroj;
		public int vrednostNovcici;
		public int vrednostDijmanti;
		public TextMesh vrednostTXT;
		public GameObject icoCoin;
		public GameObject icoDijamant;
		public string kljucZaApp;
		public bool imaAppInstaliranu;
	}

	[System.Serializable]
	public class SorterFinal : ReorderableArray<Sorter>{}

	public Transform[] sveponude;
	public Transform[] holderiZaPonude;

	[Reorderable]
	public SorterFinal sorter;

	private string pom=string.Empty; // pom za zvone animacije dugmic krozdelovanje


	void Start () {
		pauza=true;
	}


	void OnEnable () {
		// Order matters: installed flags must be set before PodesiPonude counts and shows offers.
		ProveriInstaliraneApp();
		PodesiKoineIliDijamantPonudu();
		blokirajKlik=false;
		// Cleared again in OnDisable, so the flag follows this dialog's active state.
		Konstante.dialogActive=true;
		PodesiPonude();
	}

	void ResetujStanja () {

	}

	/// <summary>
	/// Waits one frame before closing, so the input or resize work of the current frame finishes
	/// first.
	/// </summary>
	IEnumerator zatvoriDijalog () {
		yield return null;
		kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije ();
	}

	void OnDisable()  {
		Konstante.dialogActive=false;
		shopZaCoins.PodesiDugmicePosleProvere();
	}


	// Update is called once per frame
	void Update () {
		// The Back key is ignored while a native interstitial is shown. While Chartboost is
		// flagged, it dismisses that overlay instead of this dialog.
		if(Input.GetKeyUp(KeyCode.Escape) && !Konstante.prikazanNativeInterstitial){
			if(Konstante.Chartboost){
				if(GameObject.Find("Komunikacija")!=null){ // da se ne obrise
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				StartCoroutine("zatvoriDijalog");		
			}
		}
		if(Input.GetMouseButtonDown(0)){
			// animacije jer ne mogu direktno animaciju da okidam
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}else if(Input.GetMouseButtonUp(0)){
			string proveraR=RaycastFunct2DCamera(Input.mousePosition);
			// A click counts only if press and release hit the same object. Releasing over empty
			// space gives an empty name, which matches only an empty press.
			if(rez2dKamera==proveraR){
				KlikNa2DObjekat(proveraR);
			}
			// The press animation is reset on the object that was pressed, even if the release
			// landed elsewhere.
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}

	// da radi logiku x dugmeta i svaki pritisak nad ostalim objektima u sceni ako ih nema
	void KlikNa2DObjekat (string imeObjekta) {
		// The click sound plays for every release on the same object, including empty space.
		kontrolaZvuka.PustiZvukInterface(0);
		switch (imeObjekta) {
		case "xDugmeSharePonude":
			StartCoroutine("zatvoriDijalog");		
			break;
		case "Polje2": //fb Share
			// Without a connection no share flag is set, so a later resume grants nothing.
			if(Konstante.ImaNet){ // fb share
				poceoFBShare=true;
				if(GameObject.Find("Komunikacija")!=null){ // da se ne obrise
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","ShareSlikeFBIzSharePonude");
					GameObject.Find("Komunikacija").SendMessage("LogujFirebase","Share_Facebook_shop");
				}
			}else{
				if(GameObject.Find("Komunikacija")!=null){ // da se ne obrise
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","NemaNetToast");
				}
			}
			break;
		case "Polje3": //in share
			if(Konstante.ImaNet){ // in share
				poceoInstaShare=true;
				if(GameObject.Find("Komunikacija")!=null){ // da se ne obrise
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","ShareSlikeINIzSharePonude");
					GameObject.Find("Komunikacija").SendMessage("LogujFirebase","Share_Instagram_shop");
				}
			}else{
				if(GameObject.Find("Komunikacija")!=null){ // da se ne obrise
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","NemaNetToast");
				}
			}
			break;
		case "Polje4": //T share 
			if(Konstante.ImaNet){ // T share
				poceoTwitterShare=true;
				if(GameObject.Find("Komunikacija")!=null){ // da se ne obrise
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","ShareSlikeTwitterIzSharePonude");
					GameObject.Find("Komunikacija").SendMessage("LogujFirebase","Share_Twitter_shop");
				}
			}else{
				if(GameObject.Find("Komunikacija")!=null){ // da se ne obrise
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","NemaNetToast");
				}
			}
			break;
		case "Polje5": //default share
			if(Konstante.ImaNet){ // default share
				poceoDefaultShare=true;
				if(GameObject.Find("Komunikacija")!=null){ // da se ne obrise
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","DefaultShareSlikeIzSharePonude");
					GameObject.Find("Komunikacija").SendMessage("LogujFirebase","Share_default_shop");
				}
			}else{
				if(GameObject.Find("Komunikacija")!=null){ // da se ne obrise
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","NemaNetToast");
				}
			}
			break;
		case "Polje1": //google invite
			if(Konstante.ImaNet){ // google inivte
				if(GameObject.Find("Komunikacija")!=null){ // da se ne obrise
					GameObject.Find("Komunikacija").SendMessage("PozoviGoogleInvite");
				}
			}
			else{
				if(GameObject.Find("Komunikacija")!=null){ // da se ne obrise
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","NemaNetToast");
				}
			}
			break;
		}


	
	}



	// da frisnem ovu ponudu
	public void UspesanGoogleInvite () {
		// Only marks the invite as claimed and shows the reward dialog. No coins or diamonds are
		// added here.
		PlayerPrefs.SetString("ponudaShare0","sss");
		// podesi ponude ispitace koja je dostupno
		PodesiPonude ();
		// podesi i upali reward dijalog
		kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("InviteDugme"));
		kontrolaProtoka.UpaliRewardDijalog();



	}

	public void UspesanFacebookShare () {
		// The offer is marked claimed before anything else, so PodesiPonude below already hides
		// it.
		PlayerPrefs.SetString("ponudaShare1","sss");
		if(Konstante.coinsShop){
			coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("FBShare"));
		}else{
			coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("FBShare"));
		}
		// podesi ponude ispitace koja je dostupno
		PodesiPonude ();
		// podesi i upali reward dijalog
		kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("FBShare"));
		kontrolaProtoka.UpaliRewardDijalog();
	}

	public void UspesanInstagramShare () {
		PlayerPrefs.SetString("ponudaShare2","sss");
		if(Konstante.coinsShop){
			coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("INSTAShare"));
		}else{
			coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("INSTAShare"));
		}
		// podesi ponude ispitace koja je dostupno
		PodesiPonude ();
		// podesi i upali reward dijalog
		kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("INSTAShare"));
		kontrolaProtoka.UpaliRewardDijalog();
	}

	public void UspesanTwitterShare () {
		PlayerPrefs.SetString("ponudaShare3","sss");
		if(Konstante.coinsShop){
			coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("TwitterShare"));
		}else{
			coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("TwitterShare"));
		}
		// podesi ponude ispitace koja je dostupno
		PodesiPonude ();
		// podesi i upali reward dijalog
		kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("TwitterShare"));
		kontrolaProtoka.UpaliRewardDijalog();
	}

	public void UspesanDefaultShare () {
		PlayerPrefs.SetString("ponudaShare4","sss");
		if(Konstante.coinsShop){
			coinsKontroler.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("DefaultShare"));
		}else{
			coinsKontroler.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("DefaultShare"));
		}
		// podesi ponude ispitace koja je dostupno
		PodesiPonude ();
		// podesi i upali reward dijalog
		kontrolaProtoka.PodesiRewardDijalog(NadjiIndkesDugmetaIVratiVrednost("DefaultShare"));
		kontrolaProtoka.UpaliRewardDijalog();
	}


	/// <summary>
	/// Resume events are ignored until Start has set pauza, so a pause/resume before the first
	/// frame grants nothing.
	/// </summary>
	void OnApplicationPause(bool paused) {
		// Only the return to the app is handled; leaving it for the share app is what the poceo
		// flags wait for.
		if(pauza && !paused){
			// ako je zaista uspesno share-ovao, pauza je nastalo ali ne mora da se zavrsila uspesno
			if(poceoFBShare){
				poceoFBShare=false;
				UspesanFacebookShare();
			}else if(poceoInstaShare){
				poceoInstaShare=false;
				UspesanInstagramShare();
			}else if(poceoTwitterShare){
				poceoTwitterShare=false;
				UspesanTwitterShare();
			}else if(poceoDefaultShare){
				poceoDefaultShare=false;
				UspesanDefaultShare();
			}
			
			// Runs even when no share was pending, so offers claimed elsewhere disappear and an
			// empty dialog closes.
			PodesiPonude();
		}
	}


	public string VratiBrojKoinaZaShare () {
		int sumni=0;
		for (int i = 0; i < sorter.Length; i++) {
			int pr =sorter[i].RedniBroj;
			// An offer counts only while it is unclaimed (no "ponudaShare"+RedniBroj key) and its
			// app key exists. Two such offers worth 50 and 100 sum to "150".
			if((!PlayerPrefs.HasKey("ponudaShare"+pr.ToString())) && sorter[i].imaAppInstaliranu){
				sumni+=sorter[i].vrednostNovcici;
			}
		}
		return sumni.ToString();
	}

	public string VratiBrojDijamnataZaShare () {
		int sumdi=0;
		for (int i = 0; i < sorter.Length; i++) {
			int pr =sorter[i].RedniBroj;
			if((!PlayerPrefs.HasKey("ponudaShare"+pr.ToString())) && sorter[i].imaAppInstaliranu){
				sumdi+=sorter[i].vrednostDijmanti;
			}
		}
		return sumdi.ToString();
	}
	/// <summary>
	/// Must agree with PodesiPonude's visibility test, since a result of zero closes the dialog.
	/// </summary>
	public int PrebrojAktivnePonude(){
		int brojPonuda=0;
		for (int i = 0; i < sorter.Length; i++) {
			int pr =sorter[i].RedniBroj;
			if((!PlayerPrefs.HasKey("ponudaShare"+pr.ToString())) && sorter[i].imaAppInstaliranu){
				brojPonuda++;
			}
		}
		return brojPonuda;
	}



	void PodesiPonude () {
		float visinanaDijalog=0;// visina dijaloga
		int brojPonuda = PrebrojAktivnePonude();
		Debug.Log("brojAktPon: "+brojPonuda);
		// With nothing left to offer, the dialog closes instead of being resized to zero height.
		if(brojPonuda==0){ // ako nema nijednu aktivnu, da skloni sve i da zove StartCoroutine("zatvoriDijalog");	
			StartCoroutine("zatvoriDijalog");
			return;
		}
		int pomocni=0; //sledeci koji se pali broji
		// podesi dijalog kao u excel-u i

		for (int i = 0; i < sveponude.Length; i++) {
			// Visibility here uses the array index i for both the PlayerPrefs key and sorter,
			// while the counting methods use RedniBroj. sveponude must not be longer than sorter.
			if((!PlayerPrefs.HasKey("ponudaShare"+i.ToString())) && sorter[i].imaAppInstaliranu){
				sveponude[i].gameObject.SetActive(true);
				pomocni++;
			}else{
				sveponude[i].gameObject.SetActive(false);
			}
		}


		// Height grows in steps of 0.61 per visible offer. Four offers give (4-1)*0.61 = 1.83,
		// five give 2.44, and one gives 0.61. Zero never reaches this point.
		if(pomocni==1){
			visinanaDijalog=0.61f;
		}else if(pomocni==2){
			visinanaDijalog=1.22f;
		}else if(pomocni >3){
			visinanaDijalog=(pomocni-1)*0.61f;
		}else if(pomocni==3){
			visinanaDijalog=1.22f;
		}
		// Requires a PodesiVelicinuDijaloga component on this same object.
		base.gameObject.GetComponent<PodesiVelicinuDijaloga>().PodesiVisinu(visinanaDijalog);
	}

	void PodesiKoineIliDijamantPonudu () {
		for (int i = 0; i < sorter.Length; i++) {
			if(Konstante.coinsShop){
				sorter[i].vrednostTXT.text=sorter[i].vrednostNovcici.ToString();
				sorter[i].icoDijamant.SetActive(false);
				sorter[i].icoCoin.SetActive(true);
			}else if(Konstante.diamondsShop){
				sorter[i].vrednostTXT.text=sorter[i].vrednostDijmanti.ToString();
				sorter[i].icoDijamant.SetActive(true);
				sorter[i].icoCoin.SetActive(false);
			}
		}
	}

	public void ProveriInstaliraneApp () {
		// Creating the "DefaultShare" key on first run makes any entry whose kljucZaApp is
		// "DefaultShare" always count as installed.
		if(!PlayerPrefs.HasKey("Subscribe")){ //to je self subscribe
		}
		if(!PlayerPrefs.HasKey("DefaultShare")){// defaultshare ponuda kroz share da postoji pri svakom uzimanju app-a kada se klikne da mogu da se lovi.
			PlayerPrefs.SetString("DefaultShare","sss");
		}
		// provera svih ass-a i uspostavljanje bool-a
		for (int i = 0; i < sorter.Length; i++) {
			// Installed state comes only from a stored PlayerPrefs key, not from querying the
			// device.
			if(!PlayerPrefs.HasKey(sorter[i].kljucZaApp)){
				sorter[i].imaAppInstaliranu=false;
			}else{
				sorter[i].imaAppInstaliranu=true;
			}
		}
	}

	// da vratim vrednost ovih notifikacija u zavisnosti koji je share
	int NadjiIndkesDugmetaIVratiVrednost (string ime) {
		// If no entry has this name, rez stays 0, so the first entry's value is returned.
		int rez = 0;
		for (int i = 0; i < sorter.Length; i++) {
			if(sorter[i].ime_Elementa==ime){
				rez=i;
				break;
			}
		}
		int kon=0;
		// Any state that isn't the coins shop is paid in diamonds, matching the Uspesan methods.
		if(Konstante.coinsShop){
			kon=sorter[rez].vrednostNovcici;
		}else{
			kon=sorter[rez].vrednostDijmanti;
		}
		return kon;
	}

	public int VratiVrednostSvihDostupnihPonuda (bool koini) {
		int rez=0;
		if(koini){
			for (int i = 0; i < sorter.Length; i++) {
				int pr =sorter[i].RedniBroj;
				if((!PlayerPrefs.HasKey("ponudaShare"+pr.ToString())) && sorter[i].imaAppInstaliranu){
					rez+=sorter[i].vrednostNovcici;
				}
			}
			return rez;
		}else{
			for (int i = 0; i < sorter.Length; i++) {
				int pr =sorter[i].RedniBroj;
				if((!PlayerPrefs.HasKey("ponudaShare"+pr.ToString())) && sorter[i].imaAppInstaliranu){
					rez+=sorter[i].vrednostDijmanti;
				}
			}
			return rez;
		}

		
	}


	// animacija i raycast
	void AnimacijaDugmeta(string arg,int on) {
		if(on==0){ // mouseDown
			pom= arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}else{ // mouseUp, kad se odpritisne
			// Uses the name saved on press, not the arg of the release.
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}

		}
	}

	string RaycastFunct2DCamera(Vector3 tach) {
		RaycastHit hit;
		// Rays reach at most 30 units. Only objects with 3D colliders are hit, and the first hit's
		// name is what the click switch matches.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast(ray,out hit,30f)){
			return hit.transform.name;
		}else{
			return string.Empty;
		}
	}


}
