using UnityEngine;
using System.Collections;

public class slusanjeIsmaranje : MonoBehaviour {
	private float[] curValues = new float[8];
	private float[] samples = new float[1024];
	public Animator AvatarAnimator;
	public KontrolaZvuka pustiZvuk;
	public KontrolaAnimacija animacije;
	private float reff =0.1f;
	public MicControlC MikrofonSkripta;
	[Range(0,200)]
	public float OtvaranjeUsta=15;
	float pom;
	float drugipom;
	bool PocniSnimanje;
	float rms;
	float db;
	int count;
	bool Slushaj;
	bool Prica;
	float diff;
	float VremePoceo;
	float VremeSnimanja;
	int pomSmaranje;
	int brojac;
	bool pricaoNesto;
	public static bool snima = false;

	void OnApplicationPause(bool pauseStatus){
		animacije.PustiIdle("izslushanjeOnApplicationPause");
		this.gameObject.SetActive (false);
	}

	void Update () 
        {
#if UNITY_ANDROID
		if (Prica == true) {
			count = 0;
			diff = 0f;
			AudioListener.GetSpectrumData (samples, 0, FFTWindow.BlackmanHarris);
			for (int i = 0; i < 8; i++) 
			{
				float average = 0;
				int sampleCount = (int)Mathf.Pow (2, i) * 2;
				for (int j = 0; j < sampleCount; j++) 
				{
					average += samples [count] * (count + 1);
					count++;
				}
				average /= count;
				diff = Mathf.Clamp (average * 10 - curValues [i], 0, 4);
				curValues [i] = average*10;
			}
			pom = 0;
			for (int a = 0; a < 3; a++) {
				pom = pom + curValues [a];
			}
			pom = pom * OtvaranjeUsta;
					if (drugipom < pom) {
				drugipom =Mathf.Lerp ( drugipom, pom ,0.3f);
					} else {
				drugipom = Mathf.Lerp ( pom,drugipom ,0.3f);
					}
			drugipom = Mathf.Lerp ( drugipom, pom, 0.7f);
			drugipom =Mathf.Clamp (drugipom,0,1);

			AvatarAnimator.SetFloat ("OtvorenaUsta", drugipom);	
		}
#endif
	}

	public void PrekiniSlushanje() {

		this.gameObject.SetActive (false);
	}

	void Start () {

	}

	public void Pushtam(float time){
		Debug.Log("Snimio je "+time+" sekundi");
		StartCoroutine (CekajGovor (time));
	}

	IEnumerator CekajGovor(float time) {
		pustiZvuk.ZaustaviSveZvuke ();
		Prica = true;
		animacije.PustiAnimPricanje();
		yield return new WaitForSeconds (time);
		Prica = false;
		Debug.Log ("zavrshava");
		AvatarAnimator.SetFloat ("OtvorenaUsta", 0);
		animacije.PustiIdle("izslushanje");
		pricaoNesto = true;
		gameObject.SetActive (false);
	}

	public void ProverioSlushanje(bool cuo){

		if (cuo == true) {
			MikrofonSkripta.Snimaj();
			snima = true;
			animacije.PustiAnimSlusanje();
		}
		else{

			this.gameObject.SetActive (false);
		}
	}

	void OnEnable() {
		pricaoNesto = false;
		snima = false;
		MikrofonSkripta.ProveriSlushanje ();
	}

	void OnDisable() {

		if (pricaoNesto == true) {
			this.gameObject.SetActive(false);
		}

	}
}
