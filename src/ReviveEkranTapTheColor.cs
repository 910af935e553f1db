using UnityEngine;
using UnityEngine.SceneManagement;
using ArabicSupport;

//Ekran kada se izgubi igra - Tap the Color

public class ReviveEkranTapTheColor : MonoBehaviour {

	//broj osvojenih novcica
	[Header("Prvi Ekran")]
	public static int brojOsvojenihnovcica = 0;

	//Ukazuje da se iscrtava Prvi deo Revive Ekrana
	public bool prviEkran;

	//Objekat koji je odgovarajuci za Prvi ekran
	public GameObject missingBonus;

	[Header("Drugi Ekran")]

	public TextMesh brojKoinaBonus;

	[Header("Zajednicko")]
	//Ugradjene 2D komponente unutar prefaba - referenca na ovo
	public Camera HudCamera;
	public TapTheColorKontroler kontrola;


	//Promenljive za 2D kameru
	private string rez2dKamera = string.Empty;
	private string pom = string.Empty;

	// Use this for initialization
	void OnEnable () {
	
		//Drugi ekran setuje tekst
		if (!prviEkran) {

			// The second screen offers twice the coins earned, for example 35 coins are shown as
			// "+70".
			int broj1 = brojOsvojenihnovcica * 2;
			
			brojKoinaBonus.text = "+" + broj1.ToString();

		}
	}

	void OnDisable () {
	

	}

	// Update is called once per frame
	void Update () {



		//back dugme
		
		if (Input.GetKeyUp (KeyCode.Escape)) {

			// While a native interstitial is shown, Back is ignored here.
			if (!Konstante.prikazanNativeInterstitial) {
				
				// When Konstante.Chartboost is set, Back only sends a message to close the ad and
				// does not end the game.
				if(Konstante.Chartboost)
				{
					
					if(GameObject.Find(name: "Komunikacija") != null)
					{
					
						GameObject.Find(name: "Komunikacija").SendMessage("SkloniChartboost");
					}
					
				}else{
					
					if(!prviEkran){

						kontrola.PoginuoSigurno();
						
					}else{

						// The coin bonus screen is offered only above 100 coins; with exactly 100
						// or fewer the game ends right away.
						if(brojOsvojenihnovcica > 100){
							
							//Pokazi ekran za bonus novcica
							missingBonus.SetActive(true);
							
							//Iskljuci sebe
							gameObject.SetActive (false);
							
						}else{

							kontrola.PoginuoSigurno();

						}
					}
				}
			}
		}


		//mouse button down 0 - UI dugmici imaju BOX collider i rade sa 2D kamerom (bliza kamera)



		if (Input.GetMouseButtonDown (0)) {

			//za response od 2d kamere (kamere koja je na UI)
			rez2dKamera =RaycastFunct2DCamera(Input.mousePosition);
			
			//Proverava se dal je objekat koji je kliknut jedan od dugmica jer tu radi 2d animator controller za efekte
			if(rez2dKamera.Contains("Dugme")){
				
				// Only objects whose names contain "Dugme" get the press animation, so buttons
				// must follow that naming.
				AnimacijaDugmeta(arg: rez2dKamera, on: 0);
				
			}
			
			//mouse button up
		} else if (Input.GetMouseButtonUp (0)) {

			//Provera sta je trenutno ispod klika
			string rezz = RaycastFunct2DCamera(Input.mousePosition);


								//gasenje animacije dugmeta
								if (rez2dKamera.Contains("Dugme")) {

										AnimacijaDugmeta (rez2dKamera, 1);
									
									}
								
								
								// A click only fires if the release is over the same object as the
								// press.
								if (rez2dKamera == rezz) {
								
						//event na klik 2d objekta
						KlikNa2DObjekat(rezz);
								
						
						}
			
		}
		
		
		
	}




	//Click event
	private void KlikNa2DObjekat(string imeObjekta){

		switch (imeObjekta) {
			
			//Ovde aktivira video reklamu
			case "YesDugme":

				// Without a video ad available, nothing happens unless there is also no internet,
				// in which case a toast is requested.
				if(Konstante.imaVideoReklame){

					if(GameObject.Find(name: "Komunikacija") != null)
					{
						GameObject.Find(name: "Komunikacija").SendMessage("PustiVideoReklame", "minigames" + SceneManager.GetActiveScene().buildIndex.ToString());

					}


				}else{

					if(!Konstante.ImaNet){
						
						//Ako nema interneta prikazuje se Toast
						if(GameObject.Find(name: "Komunikacija") != null)
						{
							GameObject.Find(name: "Komunikacija").SendMessage("RazneFunkcije","NemaNetToast");
						}
						
						
					}
				}


			break;

		case "NoDugme":

			if(!prviEkran){

				kontrola.PoginuoSigurno();
				
			}else{

				if(brojOsvojenihnovcica > 100){
					
					//Pokazi ekran za bonus novcica
					missingBonus.SetActive(true);
					
					//Iskljuci sebe
					gameObject.SetActive (false);
					
			}else{ 

					kontrola.PoginuoSigurno();

				}
				
			
			}

			break;

		// On the first screen this button always opens the bonus screen, with no coin threshold.
		case "XBonusDugme":

			if(!prviEkran){

				kontrola.PoginuoSigurno();
				
			}else{
				
				//Pokazi ekran za bonus novcica
				missingBonus.SetActive(true);
				
				//Iskljuci sebe
				gameObject.SetActive (false);

			
			}

			break;
		}




	}

	// PRIVATE METODE ZA ANIMACIJU EFEKTA DUGMICIMA
	private void AnimacijaDugmeta(string arg,int on){
		//on event
		if (on == 0) {
			
			//Vrsi se prenos pozicije izvrsavanja na pom promenljivu za kasnije ostale provere
			pom = arg;
			
			//null checking
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
				
			}
			
			//Mouse button up event 
		} else {
			
			
			//null checking
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}
	}


		//Http://forum.unity3d.com/threads/ray-cast-help-please.191446/  priroda ovog dela koda
	private string RaycastFunct2DCamera(Vector3 tach){
	
		RaycastHit hit;
		//Generise se zraka iz HUD kamere kroz kliknutu tacku
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward * 4.71f);
		
		if (Physics.Raycast(ray: ray, maxDistance: 30f, hitInfo: out hit)) {
			
			//2d response from casting
			return hit.transform.name; 
		}
		
		
		return string.Empty;
	}


}
