/*
 * Plays a click sound each time a scrolled RectTransform's local y passes near a multiple of 75.
 * The check runs in Update, LateUpdate and FixedUpdate, and the first trigger is swallowed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderZvuk : MonoBehaviour {

	public AudioSource dugme;

	private RectTransform rectTrans;

	private float zadnjaPozicijaOkidanja;

	private float vremeSlider = -2;

	private bool prviPut = true;
	
	// Use this for initialization
	void Start () {
	
		rectTrans = GetComponent<RectTransform>();
		
	}
	
	// Update is called once per frame
	void Update () {
	
		ProveriSlider();
		
	}

	void LateUpdate(){
	
		ProveriSlider();
		
	}

	void FixedUpdate(){
	
		ProveriSlider();
		
	}

	/// <summary>
	/// The first call only clears prviPut and plays nothing.
	/// </summary>
	public void OkiniSlider(){
	
		if(prviPut == true){
		
			prviPut = false;

			return;
		
		}
	
		Debug.Log("OkiniSlider");
	
		dugme.Play();
		
	}

	/// <summary>
	/// C# % keeps the sign, so Abs covers negative positions. For example, y 148 gives 73, which is
	/// above 72, and y -152 gives -2, whose absolute value is below 3, so both count.
	/// </summary>
	private bool ProveriPoziciju(float yPoz){
	
		if(Mathf.Abs(yPoz % 75) < 3)
		
			return true;
	
		if(Mathf.Abs(yPoz % 75) > 72)
		
			return true;
	
		return false;
		
	}

	/// <summary>
	/// The position must move more than 30 units from the last trigger, so repeated checks while
	/// resting at one stop don't replay the sound. The last trigger starts at 0, so y 0 itself
	/// never fires.
	/// </summary>
	private bool ProveriZadnjuPoziciju(float zadnjaPoz, float trenutna){
	
		if(Mathf.Abs(zadnjaPoz - trenutna) > 30){
		
			return true;
			
		}
	
		return false;
		
	}

	public void ProveriSlider(){
	
		float yPoz = rectTrans.localPosition.y;
	
		if(ProveriPoziciju(yPoz) && ProveriZadnjuPoziciju(zadnjaPozicijaOkidanja, yPoz)){
		
			zadnjaPozicijaOkidanja = yPoz;
		
			OkiniSlider();
	
		}
		
	}
	
}
