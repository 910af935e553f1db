using UnityEngine;

//Prikaz tutorijala ako je pokrenut prvi put u sesiji
public class PodesiNaPocetkuTapTheColor : MonoBehaviour {

	public GameObject glavniEkran;
	//Da li je bio na tutorijalu
	public static bool prikazaoTut = false;

	// Use this for initialization
	void Start () {
		
		// The static flag survives scene reloads within a session, so the tutorial shows only on
		// the first load and is skipped on Back or Retry.
		if (!prikazaoTut) {
			
			//Prvi put da je prikazan tutorijal za ovu intro scenu
			prikazaoTut = true;

		} else {
			
			//Ovaj deo koda ne dozvoljava da se prikazuje tutorijal vise puta prilikom Back ili Retry
			gameObject.SetActive(false);

			//Glavni ekran na kom se igra otkljucava
			glavniEkran.SetActive(true);

		
		}



	}
	
	// Update is called once per frame
	void Update () {
		
		// Any release of the pointer dismisses the tutorial, wherever it lands.
		if (Input.GetMouseButtonUp (0)) {
			
		
			//Klikom kod tutorijala iskljucuje se ovaj ekran i dozvoljava povrat orginalnog ekrana
			//sa svim dugmicima kao i menjanja scena
			gameObject.SetActive (false);
			
			
			//Glavni ekran na kom se igra otkljucava
			glavniEkran.SetActive(true);
			
			
		}
		
	}
}
