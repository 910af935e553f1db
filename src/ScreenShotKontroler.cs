/*
 * Takes in-game photos into a MyPregnantEmma folder under the persistent data path. Slikaj checks
 * the mozeSlika and level-up flags, credits two photo missions, hides the speech bubbles and
 * starts the ScreenShot coroutine. The coroutine picks the next free PhotoN name, hides the HUD
 * camera and the listed buttons, captures the screen and waits for the file. It then notifies
 * Komunikacija, restores the UI, loads the PNG into the preview material scaled to the screen
 * aspect and opens the share screen. Galerija shows the last numbered photo, or an empty-gallery
 * dialog.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ScreenShotKontroler : MonoBehaviour {
	
	public GameObject slika;
	public Material MaterijalSlike;
	public GameObject HudKamera;
	string putanja;
	bool mozeSlika = true;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public GameObject[] DugmiciDnevnaZagasenje;
	public static float odnosShareSlika;
	public static bool izPranjaZuba = false;

	// Use this for initialization
	void Start () {
		if (!System.IO.Directory.Exists(Application.persistentDataPath + "/MyPregnantEmma" )){
			System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/MyPregnantEmma" );
		}
	}

	public void Slikaj(){		
		if(mozeSlika && !Konstante.levelUpAktivan ){

			if(MisijeGlavnaKontrola.kontrolaMisija != null){
				MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission46_Take_a_picture_of_your_pet_in_5_different_outfits,1,0);
				MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission53_Take_a_picture_of_your_pet_in_10_different_outfits,1,0);
			}

			kontrolaProtoka.UgasiSveBubblove();
			// Stays false until the coroutine finishes, so repeated taps cannot start overlapping
			// captures.
			mozeSlika = false;
			StartCoroutine("ScreenShot");
		}
	}

	public void PodesiScaleSlike(){
		// At 1920x1080 the ratio is about 1.78, so the preview quad becomes about 10.67 by 6.
		odnosShareSlika =  (float)Screen.width / (float)Screen.height;
		slika.transform.localScale = new Vector3(6.0f * odnosShareSlika,6.0f,0.1f);
	}

	IEnumerator ScreenShot () {
		odnosShareSlika =  (float)Screen.width / (float)Screen.height;

	  // Waits for the end of the frame before the UI is hidden and the capture is requested.
	  yield return new WaitForEndOfFrame();
	  int brojka;
	  if(PlayerPrefs.HasKey("brojka")){
        brojka = PlayerPrefs.GetInt("brojka");
      }else{
		brojka = 0;
	  }
	  // The stored number is incremented and then moved past any existing file: with 3 stored and
	  // Photo04 present, Photo05 is used. The name is "Photo0" plus the number, so 12 gives
	  // Photo012.
	  brojka++;
	  // izPranjaZuba keeps the HUD camera visible for one capture; it is reset after the capture.
	  if(!izPranjaZuba){
        HudKamera.SetActive(false);
	  }
	  for(int x = 0; x < DugmiciDnevnaZagasenje.Length; x++){
	  if(DugmiciDnevnaZagasenje[x] != null){
      DugmiciDnevnaZagasenje[x].SetActive(false);
	  }
	  }
	  while( System.IO.File.Exists( Application.persistentDataPath + "/MyPregnantEmma/" + "Photo0" + brojka + ".png") ){
        brojka ++;
      }
	  PlayerPrefs.SetInt("brojka",brojka);
	  putanja = Application.persistentDataPath + "/MyPregnantEmma/" + "Photo0" + brojka + ".png";
	  yield return new WaitForFixedUpdate();
	  Resources.UnloadUnusedAssets();
	  //Taking Screenshot
	  if(Screen.width < 800){
		Application.CaptureScreenshot("/MyPregnantEmma/" + "Photo0" + brojka + ".png",1);
	  }else{
		Application.CaptureScreenshot("/MyPregnantEmma/" + "Photo0" + brojka + ".png",1);
	  }
	  

		// Polls every two frames until the file appears at putanja, with no timeout.
		while(!System.IO.File.Exists(putanja) ){
			yield return null;
		    yield return null;
		  }		
		
		yield return new WaitForSeconds(0.3f);
		   string put = string.Empty;
		   put = Application.persistentDataPath + "/MyPregnantEmma/" + "Photo0" + brojka + ".png";
		   if(GameObject.Find ("Komunikacija") != null){
			GameObject.Find ("Komunikacija").SendMessage ("OsveziGaleriju",put);  
			}
	     HudKamera.SetActive(true);
	     izPranjaZuba = false;
	     for(int x = 0; x < DugmiciDnevnaZagasenje.Length; x++){
		  if(DugmiciDnevnaZagasenje[x] != null){
	      DugmiciDnevnaZagasenje[x].SetActive(true);
		  }
	     }
	     Texture2D tex = null;
	  	if (System.IO.File.Exists (put)) {
	    	byte[] fileData = System.IO.File.ReadAllBytes(put);
	    	// The 2x2 size is a placeholder; LoadImage replaces it with the PNG's own size.
	    	tex = new Texture2D(2, 2, TextureFormat.RGB24, false);
	   		tex.LoadImage(fileData);

         slika.transform.localScale = new Vector3(6.0f * odnosShareSlika,6.0f,0.1f);			
		 MaterijalSlike.mainTexture = tex;
	  }
	  mozeSlika = true;
	  kontrolaProtoka.UpaliShare ();
	}

	public void Galerija(){
		int brojka;
		if(PlayerPrefs.HasKey("brojka")){
            brojka = PlayerPrefs.GetInt("brojka");
		}else{
		  brojka = 0;
		}
		// A stored number of 0 means no photo was taken. Otherwise the photo with that number is
		// shown only if its file still exists, and nothing opens if it does not.
		if(brojka != 0){		
		     PodesiScaleSlike();

			Texture2D tex = null;
			byte[] fileData;
			string put = string.Empty;
  	    	put = Application.persistentDataPath + "/MyPregnantEmma/" + "Photo0" + brojka + ".png";
		    if(System.IO.File.Exists(put) ) {
  	     	fileData = System.IO.File.ReadAllBytes(put);
  	     	tex = new Texture2D(2, 2, TextureFormat.RGB24, false);
    		tex.LoadImage(fileData);

            slika.transform.localScale = new Vector3(6.0f * odnosShareSlika,6.0f,0.1f);
			MaterijalSlike.mainTexture = tex;			
			kontrolaProtoka.UpaliShare();
	  }	   
	  }else{
	  kontrolaProtoka.UpaliPraznaGalerijaDijalog();
	  }
	}

	
}
