/*
 * Plays a timed logo intro: the coroutine Kontrola raises the stage counter stanje and switches
 * objects, animations and sounds on a fixed schedule. Update reads that counter every frame to act
 * on the current stage. It shows two star objects, then shrinks seven line objects' Y scale toward
 * zero one after another, and finally fades the scene's ambient light toward black. Start shows
 * the animation root and hides the follow-up screen, and the coroutine ends by swapping the two.
 */
using UnityEngine;
using System.Collections;

public class LogoTaldevo : MonoBehaviour {
	public AudioSource Klip1;
	public AudioSource Klip2;
	public GameObject Finalna;
	public GameObject NarandzastaPoz;
	public GameObject BelaPozadina;
	public GameObject Kockica;
	public GameObject Prekriveno;
	public GameObject zvezdica1;
	public GameObject zvezdica2;
	public GameObject Linije;
	public GameObject Linija1;
	public GameObject Linija2;
	public GameObject Linija3;
	public GameObject Linija4;
	public GameObject Linija5;
	public GameObject Linija6;
	public GameObject Linija7;
	public GameObject taldevoAnimacijaGame;
	public GameObject godineIPolEkran;
	/// <summary>
	/// Starts at -1 so no Update branch fires during the first 2 s wait. The coroutine raises it
	/// through 0 to 9, and each value selects one branch in Update.
	/// </summary>
	int stanje = -1;

	void Start () {
		taldevoAnimacijaGame.SetActive(true);
		godineIPolEkran.SetActive(false);
		StartCoroutine (Kontrola ());
	}
	/// <summary>
	/// Summing the waits gives 2 + 1 + 0.5 + 0.5 + 7 × 0.166 + 0.25 + 0.75 + 0.9 ≈ 7.06 s from
	/// Start to the final screen swap.
	/// </summary>
	IEnumerator Kontrola(){
		yield return new WaitForSeconds(2f);
		stanje++;
		Linije.SetActive(true);
		Prekriveno.SetActive(true);
		yield return new WaitForSeconds(1f);
		stanje++;
		yield return new WaitForSeconds(0.5f);
		Klip1.Play();
		yield return new WaitForSeconds(0.5f);
		BelaPozadina.SetActive(true);
		Finalna.SetActive(true);
		stanje++;
		Kockica.GetComponent<Animation>().Play("Kockica");
		// Each 0.166 s wait is how long the current line gets to shrink before the counter moves
		// on. Stages 2 to 8 cover Linija1 to Linija7.
		yield return new WaitForSeconds(0.166f);
		stanje++;
		yield return new WaitForSeconds(0.166f);
		stanje++;
		yield return new WaitForSeconds(0.166f);
		stanje++;
		yield return new WaitForSeconds(0.166f);
		stanje++;
		yield return new WaitForSeconds(0.166f);
		stanje++;
		yield return new WaitForSeconds(0.166f);
		stanje++;
		yield return new WaitForSeconds(0.166f);
		NarandzastaPoz.GetComponent<Animation>().Play("narHide");
		Prekriveno.GetComponent<Animation>().Play("sakrij");
		yield return new WaitForSeconds(0.25f);
		Klip2.Play();
		yield return new WaitForSeconds(0.75f);
		stanje++;
		yield return new WaitForSeconds(0.9f);
		// Stage 9 has only run for 0.9 s at this point. Update keeps fading the light for as long
		// as this component goes on updating.
		taldevoAnimacijaGame.SetActive(false);
		godineIPolEkran.SetActive(true);
	}
	void Update () {
		if(stanje == 0){
			zvezdica1.SetActive(true);
		}else if(stanje == 1){
			zvezdica2.SetActive(true);
		}else if(stanje == 2){
			// MoveTowards changes the scale by at most speed × deltaTime per frame, so at 7.53 a
			// stage of 0.166 s allows about 1.25 units. Once the stage ends, a line stays at
			// whatever scale it reached.
			Linija1.transform.localScale = Vector3.MoveTowards(Linija1.transform.localScale, new Vector3(1f, 0f, 1f), Time.deltaTime * 7.53f);
		}else if(stanje == 3){
			Linija2.transform.localScale = Vector3.MoveTowards(Linija2.transform.localScale, new Vector3(1f, 0f, 1f), Time.deltaTime * 6f);
		}else if(stanje == 4){
			Linija3.transform.localScale = Vector3.MoveTowards(Linija3.transform.localScale, new Vector3(1f, 0f, 1f), Time.deltaTime * 6.77f);
		}else if(stanje == 5){
			Linija4.transform.localScale = Vector3.MoveTowards(Linija4.transform.localScale, new Vector3(1f, 0f, 1f), Time.deltaTime * 7.53f);
		}else if(stanje == 6){
			Linija5.transform.localScale = Vector3.MoveTowards(Linija5.transform.localScale, new Vector3(1f, 0f, 1f), Time.deltaTime * 6f);
		}else if(stanje == 7){
			Linija6.transform.localScale = Vector3.MoveTowards(Linija6.transform.localScale, new Vector3(1f, 0f, 1f), Time.deltaTime * 7.53f);
		}else if(stanje == 8){
			Linija7.transform.localScale = Vector3.MoveTowards(Linija7.transform.localScale, new Vector3(1f, 0f, 1f), Time.deltaTime * 7f);
		}else if(stanje == 9){
			// The factor deltaTime × 4 moves the light a fixed fraction of the remaining distance
			// each frame, so it eases toward black rather than reaching it at a set time.
			RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, Color.black, Time.deltaTime * 4f);
		}
	}
}
