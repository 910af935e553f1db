using UnityEngine;
using System.Collections;
using System;
using UnityEngine.SceneManagement;
using ArabicSupport;


 //Skripta koja kontrolise 2P verziju IksOks igre
public class Manager2P : MonoBehaviour{
	
	//Audio source koji sadrzi zvuk 
	public AudioSource zvukPotez;
	public GameObject PobedioText;
	public GameObject NereshenoText;
	public GameObject PorukaX,PorukaY;
	public GameObject GornjiMulti, TurnZnakX,TurnZnakY,SingleGornji;
	//Reference
	public GameObject Singleplayer;
	public GameObject Poruka;
	
	//Niz referenci svih Rezultata
	public TextMesh[] Rezultati;
	//Statistika (dosad osvojeno)
	private int brojPobedaX = 0,brojPobedaO = 0,brojNereseno = 0;
	//Nastavak kljuceva pod kojima se cuva statistika
	protected string verzija = "Multi";
	
	protected bool PrviIgrac,Igrac1, igrac2;
	
	//Niz linija koje se aktiviraju kada se pobedi
	public GameObject[] Linije;
	//Koliko je bilo poteza odigrano
	private int brojPoteza = 9;
	//Niz za cuvanje pozicija
	public int[] Stanje;
	private Material save;
	
	
	private bool KrajIgre = false;
	//Matrice za racunanje stanja
	private int[][] mat;

	public GameObject[] PoljaXPolja;
	public GameObject[] PoljaYPolja;

	//Loader
	public GameObject loader;

	public AudioSource DugmeZvuk;

	//Reci za ispis da li je igrac X ili O pobedio
	private string[] JePobedio = new string[] { "wins!", "wins!", "Gagne!", "Gewinnt!", "Vince!", "Gana!", "Ganha!", "выигранный!", "Kazanır!", "Wygrywa!", "Vyhrává!", "wint!", "vinner!", "je pobedio", "je pobedio", "nyeri!", "Vyhrá!", "wins!", "Victorii!", "печели", "는 이긴다!", "の勝ち！", "κερδίζει", "Vinder!", "Voittaa!", "Vinner!", "Menang!" };

	//Reci za ispis u slucaju reseno
	private string[] Neresheno = new string[] { "Draw", "Draw", "Match nul", "Remis", "Pareggio", "Sorteo", "Empate", "обращает", "Berabere", "Remis", "Remíza", "Gelijkspel", "Oavgjort", "Nerešeno", "Neriješeno", "Eldöntetlen", "Remíza", "Draw", "Remiză", "равен резултат", "무승부", "引き分け", "Ισοπαλία", "Uafgjort", "Tasapeli", "Uavgjort", "Seri" };

	//Promenljive za response click-a
	private string rez = string.Empty;
	private string pom = string.Empty;

	//Ucitavanje skora
	private void UcitajStatistiku(){
		// The X win count doubles as the marker that all three counters have been
		// stored; if it is missing, all three are written as zero so later reads find them.
		if (PlayerPrefs.HasKey ("brojPobedaX" + verzija)) {
			brojPobedaX=PlayerPrefs.GetInt("brojPobedaX" + verzija);
			brojPobedaO=PlayerPrefs.GetInt("brojPobedaO" + verzija);
			brojNereseno=PlayerPrefs.GetInt("brojNereseno" + verzija);
		} else {
			PlayerPrefs.SetInt("brojPobedaX" + verzija,0);
			PlayerPrefs.SetInt("brojPobedaO" + verzija,0);
			PlayerPrefs.SetInt("brojNereseno" + verzija,0);
		}
		
		// Rezultati must hold at least three TextMesh entries, in the order X wins, O wins, draws.
		Rezultati[0].text=brojPobedaX.ToString();
		Rezultati[1].text=brojPobedaO.ToString();
		Rezultati[2].text=brojNereseno.ToString();
	}


	//Cuvanje statistike
	void SacuvajStatistiku(){
		
		PlayerPrefs.SetInt("brojPobedaX" + verzija,brojPobedaX);
		
		PlayerPrefs.SetInt("brojPobedaO" + verzija,brojPobedaO);
		
		PlayerPrefs.SetInt("brojNereseno" + verzija,brojNereseno);
		
	}

	// Use this for initialization
	void Start () {
		UcitajStatistiku();
		// Stanje must exist before Resetuj runs, since Resetuj reads its length and clears it.
		Stanje = new int[9];
		//Svako polje u ovom nizu sadrzi -1 - ne zna se jos dal je X ili O stavljen ovde
		for (int i = 0; i < 9; i++) {
			Stanje [i] = -1;
		}
		// Resetuj(1) runs before the first player is drawn below, so the turn marker shown here
		// always reflects Igrac1 still false and points at O.
		Resetuj(1); //Inicijalizuje

		mat = new int[3][];
		for (int i=0; i<3; i++) {

			mat [i] = new int[3];
		}
		




		// Range(0, 100) with int arguments excludes 100, so values below 50 give X the first move
		// in half of the games.
		int random = UnityEngine.Random.Range (0, 100);

		if (random < 50) {

			PrviIgrac = true;
			Igrac1 = true;
				
		} 
	
		
	}

	/// <summary>
	/// The counters are updated and saved before the wait; the wait ends the coroutine without
	/// resetting the board, which only happens through NastaviIgru when OK is pressed.
	/// </summary>
	IEnumerator SacekajIResetuj (float t,int rez){

		switch (rez) {

		// Result code 1 means O won, 2 a draw and 3 an X win; PorukaY is the O message.
		case 1:
			PobedioText.SetActive(true);
			NereshenoText.SetActive(false);
			PorukaX.SetActive(false);
			PorukaY.SetActive(true);
			brojPobedaO++;
			break;

		case 2:
			PobedioText.SetActive(false);
			NereshenoText.SetActive(true);
			PorukaX.SetActive(false);
			PorukaY.SetActive(false);
			brojNereseno++;
			break;

		case 3:
			PobedioText.SetActive(true);
			NereshenoText.SetActive(false);
			PorukaX.SetActive(true);
			PorukaY.SetActive(false);
			brojPobedaX++;

			break;

		}

		//Belezenje skora
		
		Rezultati[0].text=brojPobedaX.ToString();
		Rezultati[1].text=brojPobedaO.ToString();
		Rezultati[2].text=brojNereseno.ToString();
		
		// Counters are written after every finished game, so a session that ends early keeps the
		// totals so far.
		SacuvajStatistiku();
		Poruka.SetActive (true);

		yield return new WaitForSeconds (t);

	}

	/// <summary>
	/// Called from the OK button; the board is cleared before the played-game counters are
	/// advanced.
	/// </summary>
	void NastaviIgru () {
		

		Poruka.SetActive (false);
		Resetuj(0);

		//Event za flurry
		if (GameObject.Find ("Komunikacija") != null) {
			// The message is only sent when an object named "Komunikacija" exists in the scene, so
			// the game still runs without it.
			GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "tictactoe_endgame");
		}

		Konstante.odigraoMiniIgricu = true;
		Konstante.brojacPartijaMiniGames++;

	}

	//Funkcija koja proverava da li je neko vec pobedio u ovoj igri

	public bool ProveriKrajIgre(int vrednost){

		//Provera za svaki red, kolonu i ukrstenu ( 8 mogucnosti) Kad se procita linija, ukljuci se kod stanja igre ove linije 
		//i ona reci da li su X ili O pobedili
		if (Stanje [0] == Stanje [1] && Stanje [1] == Stanje [2]) {

			// An equal line of three empty cells holds -1, which never equals the player value 0
			// or 1, so this second check keeps an empty line from counting as a win.
			if (Stanje [2] == vrednost) {
			
				// Linije holds eight lines: indices 0-2 are rows, 3-5 columns, 6 the main diagonal
				// and 7 the anti-diagonal.
				Linije [0].SetActive (true);
			
				
				return true;

			}
		}

		
		if (Stanje [3] == Stanje [4] && Stanje [4] == Stanje [5]) {
			
			if (Stanje [5] == vrednost) {
				
				Linije [1].SetActive (true);
				
				
				return true;
			}
		}
		
		if (Stanje [6] == Stanje [7] && Stanje [7] == Stanje [8]) {
			
			if (Stanje [8] == vrednost) {
				
				Linije [2].SetActive (true);
			
								return true;
			}
		}
		
		
		
		if (Stanje [0] == Stanje [3] && Stanje [3] == Stanje [6]) {
			
			if (Stanje [6] == vrednost) {
				
				Linije [3].SetActive (true);
			
								return true;
			}
		}
		
		if (Stanje [1] == Stanje [4] && Stanje [4] == Stanje [7]) {
			
			if (Stanje [7] == vrednost) {
				
				Linije [4].SetActive (true);
			
								return true;
			}
		}
		
		if (Stanje [2] == Stanje [5] && Stanje [5] == Stanje [8]) {
			
			if (Stanje [8] == vrednost) {
				
				Linije [5].SetActive (true);
			
								return true;
			}
		}
		
		
		if (Stanje [0] == Stanje [4] && Stanje [4] == Stanje [8]) {
			
			if (Stanje [8] == vrednost) {
				
				Linije [6].SetActive (true);
			
								return true;
			}
		}
		
		if (Stanje [2] == Stanje [4] && Stanje [4] == Stanje [6]) {
			
			if (Stanje [6] == vrednost) {
				
				Linije [7].SetActive (true);
			
								return true;
			}
		}
		
		return false;
		
	}
	//Funkcija gde se prosledjuje vrednost koja predstavlja redni broj polja na ulazu kao i igrac (O ili X)
	protected void Unesi(int polje,int igrac){
		// No move while the result message is shown; OK starts the next game.
		if (Poruka.activeSelf) return;
		
		
		//0 je X a 1 je O

		//Azuriranje stanje table koja se cuva u Stanje promenljivoj
		if (igrac == 0) {
			
			// Stanje holds -1 for empty, 0 for X and 1 for O.
			Stanje [polje] = 0; //0 je X!
			//Sledeci potez igra O
			Igrac1 = false;
			
		} else {
			
					Stanje [polje] = 1;
					Igrac1 = true;

		}
		
			
		// The board and turn marker are redrawn before the win check, so the last mark is visible
		// while the result message is shown.
		PromeniPolja();

	
		//Promenljiva koja prati broj poteza
		brojPoteza++;

			//Provera da li je pobedio X
			if (ProveriKrajIgre (0)) {

						// X is checked first; only one player can complete a line on a given move,
						// so the order decides nothing in practice.
						StartCoroutine(SacekajIResetuj(2f,3));
			
			} else if(ProveriKrajIgre(1)){

						StartCoroutine(SacekajIResetuj(2f,1));


			}else if(brojPoteza == 9){
				//Nereseno
				
				StartCoroutine(SacekajIResetuj(2f,2));
					

				}


	}


	/// <summary>
	/// The tez argument is never read; both 0 and 1 perform the same reset.
	/// </summary>
	public void Resetuj(int tez){

			// Cells, X marks, O marks and lines are cleared together, so Stanje, PoljaXPolja and
			// PoljaYPolja each need at least nine entries.
			if (Stanje.Length > 4) {


		//Stanje se azurira da bi tabla ostala cista
			for (int i = 0; i < 9; i++) {
				
					Stanje [i] = -1;

					PoljaXPolja[i].SetActive(false);

					PoljaYPolja[i].SetActive(false);


						// Linije only has eight entries, one per winning line, so index 8 is
						// skipped to stay in range.
						if (i != 8) {

							Linije [i].SetActive (false);

						}
				
				}
			}
				
			




		// A full board is detected when this reaches 9, so it must restart from zero with every
		// new game.
		brojPoteza = 0;
		
		
		Rezultati[0].text=brojPobedaX.ToString();
		Rezultati[1].text=brojPobedaO.ToString();
		Rezultati[2].text=brojNereseno.ToString();

		// The player whose turn it is carries over from the last move, so in the next game the
		// side that did not move last starts.
		if (Igrac1) {

			TurnZnakX.SetActive(true);
			TurnZnakY.SetActive(false);


		} else {
					
			TurnZnakX.SetActive(false);
			TurnZnakY.SetActive(true);


			}


		}

		/// <summary>
		/// Marks are only switched on here; clearing them is left to Resetuj.
		/// </summary>
		private void PromeniPolja () {

				for (int i = 0; i<9; i++) {
				
						if (Stanje [i] == 0) {

							PoljaXPolja[i].SetActive(true);

						}else if(Stanje [i] == 1){

							PoljaYPolja[i].SetActive(true);
								
						}
				
			}
		if (Igrac1) {
			
			TurnZnakX.SetActive(true);
			TurnZnakY.SetActive(false);
			
			
		} else {
			
			TurnZnakX.SetActive(false);
			TurnZnakY.SetActive(true);
			
			
		}

		zvukPotez.Play ();

		}


	// Update is called once per frame
	void Update () {
		

		//click on objects

				//Mouse Button Down
				if (Input.GetMouseButtonDown (0)) {
						
						//response on local 2d test camera
						rez = RaycastFunct (Input.mousePosition);
						
						//pass object to sets for animation
						AnimacijaDugmeta (rez, 0);
						
				}
				
				// A move only counts if press and release hit the same object, so dragging off a
				// cell cancels the tap.
				if (Input.GetMouseButtonUp (0)) {
		
						if (rez != string.Empty) {
							
								//check response after exit mouse button up event
								string rez2 = RaycastFunct (Input.mousePosition);
								
								if (rez == rez2) {

									//Vidimo koje polje je selektovano i prosledjujemo ovu informaciju koja je koji je tip igraca

									if(rez2 == "Polje0" && Stanje[0] == -1) {

										// The Stanje check above ignores taps on a cell that is
										// already taken, so a mark is never overwritten.
										if (Igrac1) 
											Unesi(0,0);
										else 
											Unesi(0,1);

									}

									if(rez2 == "Polje1" && Stanje[1] == -1) {
										
										if (Igrac1) 
											Unesi(1,0);
										else 
											Unesi(1,1);
										
									}

									if(rez2 == "Polje2" && Stanje[2] == -1) {
										
										if (Igrac1) 
											Unesi(2,0);
										else 
											Unesi(2,1);
										
									}

									if(rez2 == "Polje3" && Stanje[3] == -1) {
										
										if (Igrac1) 
											Unesi(3,0);
										else 
											Unesi(3,1);
										
									}

									if(rez2 == "Polje4" && Stanje[4] == -1) {
										
										if (Igrac1) 
											Unesi(4,0);
										else 
											Unesi(4,1);
										
									}

									if(rez2 == "Polje5" && Stanje[5] == -1) {
										
										if (Igrac1) 
											Unesi(5,0);
										else 
											Unesi(5,1);
										
									}

									if(rez2 == "Polje6" && Stanje[6] == -1) {
										
										if (Igrac1) 
											Unesi(6,0);
										else 
											Unesi(6,1);
										
									}

									if(rez2 == "Polje7" && Stanje[7] == -1) {
										
										if (Igrac1) 
											Unesi(7,0);
										else 
											Unesi(7,1);
										
									}

									if(rez2 == "Polje8" && Stanje[8] == -1) {
										
										if (Igrac1) 
											Unesi(8,0);
										else 
											Unesi(8,1);
										
									}


									// Switching to single player hides this object, so the
									// Singleplayer object is reset and reloads its own statistics
									// through SendMessage, which does nothing if it has no such
									// method.
									if(rez2 == "1PL"){
										//zvuk
										DugmeZvuk.Play();
										
										
										Poruka.SetActive(false);
										
										//Gasi se ekran Gornji Multi i pali ekran Gornji
										GornjiMulti.SetActive(false);
										
										Singleplayer.SetActive(true);

										SingleGornji.SetActive(true);
										
										//Poruka - resetuje SendMessage
										Singleplayer.SendMessage("Resetuj", 1,SendMessageOptions.DontRequireReceiver);
										Singleplayer.SendMessage("UcitajStatistiku", SendMessageOptions.DontRequireReceiver);
										
										gameObject.SetActive(false);


									}

							

									if(rez2 == "ExitDugme"){
										
										DugmeZvuk.Play();
										

										loader.SetActive(true);

									}

									if(rez2 == "OKDugme"){

										NastaviIgru();
										
									}



							}// Associate rez

					}// rez equal ""
				
				//Mouse Button Up
				AnimacijaDugmeta (rez, 1);
		}
		
	}

	//Http://forum.unity3d.com/threads/ray-cast-help-please.191446/  priroda ovog dela koda
	private string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		//Generise se zraka iz kamere kroz kliknutu tacku
		Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward * 4.71f);

		// The ray reaches at most 30 units; objects farther away are not hit and the tap yields an
		// empty name.
		if (Physics.Raycast(ray: ray, maxDistance: 30f, hitInfo: out hit)) {
	
			//2d response from casting
			return hit.transform.name; 
		}
		
		
		return string.Empty;
	}
	
	/// <summary>
	/// on 0 presses the button and remembers its name in pom; any other value releases the button
	/// last pressed, even if the pointer has moved.
	/// </summary>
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
}
