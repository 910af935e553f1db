/*
 * Moves a monkey sideways at a fixed height like the lower monkey, with the same boundary bounces,
 * game-end run-off and bomb fade. It also clears kontrolaMajmuni.prviUdario whenever it passes
 * near x = 0. On start-stop levels, each bounce off the left edge may briefly halt all movement.
 * It does so by setting the shared zastaniStartStop flag, which both monkey scripts check before
 * moving.
 */
using UnityEngine;
using System.Collections;
public class kretanjeMajmunaGore : MonoBehaviour {
	public GameObject majmun;
	public bool desno = true;
	public bool levo;
	public bool DrugaVarijanta;

	private int smer = 1;

	private bool bombaPogodak;
	private float alpha;
	public BoxCollider2D kolMajmun;
	public SpriteRenderer bomba;
	private float pozY;
	public static float brzinaMajmunaGore = 1f;
	private bool stani;
	private bool smanjen;
	private float korigovanjeBrzine = 1f;

	void Awake () {
		pozY = transform.position.y;
	}

	void Start () {
		 bombaPogodak = false;
		 alpha = 0f;
		 bomba.color = new Color (bomba.color.r, bomba.color.g, bomba.color.b, 0f);

		if (levo && !desno) {
			smer = -1;
		} else if (desno && !levo){
			smer = 1;
		}
	}

	void FixedUpdate () {
		transform.position = new Vector3 (transform.position.x, pozY, 0f);
		if (kontrolaMajmuni.KretanjeMajmuna && !kontrolaMajmuni.krajIgre && !kontrolaMajmuni.pauza && kontrolaMajmuni.gamePlay && !stani && !kontrolaMajmuni.zastaniStartStop) 
		{
			majmun.transform.Translate (Vector3.right * smer * brzinaMajmunaGore * korigovanjeBrzine * Time.deltaTime);
		}

		if (kontrolaMajmuni.krajIgre && kontrolaMajmuni.animacijaZaKrajIgre) {
			majmun.transform.Translate (Vector3.right * smer * 6f * Time.deltaTime);
		}

		// The centre band is x strictly between -0.1 and 0.1.
		if (gameObject.transform.position.x > -0.1f && gameObject.transform.position.x < 0.1f) {
			kontrolaMajmuni.prviUdario = false;
		}

		if (bombaPogodak) {
			alpha += Time.deltaTime;
			if (alpha > 1f) {
				alpha = 1f;
			}
			bomba.color = new Color (bomba.color.r, bomba.color.g, bomba.color.b, alpha);
		}
	}

	public void PodesiBrzinuGore(string arg)
	{
		if (!DrugaVarijanta) {
			if (arg == "smanji") {
				kolMajmun.size = new Vector2 (0.9f, 0.35f);
				// These collider offsets differ from the lower monkey's, so the two cannot share
				// one resize routine.
				kolMajmun.offset = new Vector2 (0.12f, 0f);

				korigovanjeBrzine = 1.1590909f;
				smanjen = true;
			} else {
				kolMajmun.size = new Vector2 (1.6f, 0.64f);
				kolMajmun.offset = new Vector2 (0.12f, 1f);

				korigovanjeBrzine = 1f;
				smanjen = false;
			}
		}
	}

	public void Stopiraj ()
	{
		if (!DrugaVarijanta) {
			stani = true;
		}
	}

	public void NastaviKretnju()
	{
		if (!DrugaVarijanta) {
			stani = false;
		}
	}

	void OnTriggerEnter2D(Collider2D collider) {
		if (collider.gameObject.name.Contains("KolGranicaLevo")) {
			smer = 1;
			if (smanjen == true) {
				korigovanjeBrzine = 1.1590909f;
			}

			// Only bounces off the left edge can start a stop, and only when
			// kontrolaMajmuni.StartStopNivo is set.
			if (kontrolaMajmuni.StartStopNivo) {
				StartCoroutine (Zaustavi());
			}
		} else if (collider.gameObject.name.Contains("KolGranicaDesno")) {
			smer = -1;
			if (smanjen == true) {
				korigovanjeBrzine = 1.1590909f;
			}
		}
	}

	IEnumerator Zaustavi()
	{
		// A random delay from 0.4 to 1 second passes before the roll, so stops do not come right
		// at the wall.
		float rand = Random.Range (0.4f, 1f);
		yield return new WaitForSeconds (rand);
		StartStopSistem ();
	}

	void StartStopSistem()
	{
		// Random.Range with ints excludes 100, so pom runs from 0 to 99 and pom < 10 is a 10
		// percent chance.
		int pom = Random.Range (0, 100);
		if (pom < 10) {
			kontrolaMajmuni.zastaniStartStop = true;
			StartCoroutine(NastaviKretanje());
		} else {
			// Clearing the shared flag here also ends any stop that is still running.
			kontrolaMajmuni.zastaniStartStop = false;
		}
	}

	IEnumerator NastaviKretanje()
	{
		yield return new WaitForSeconds (1.5f);
		kontrolaMajmuni.zastaniStartStop = false;
	}

	public void PodesiSkinBombu()
	{
		bombaPogodak = true;
	}
}
