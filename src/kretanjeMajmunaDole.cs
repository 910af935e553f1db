/*
 * Moves a monkey sideways at a fixed height and reverses it at boundary triggers. It moves only
 * while the shared kontrolaMajmuni flags allow play and Stopiraj has not held it. At game end it
 * moves at 6 units per second regardless of those holds. PodesiSkinBombu makes a bomb sprite fade
 * in.
 */
using UnityEngine;
public class kretanjeMajmunaDole : MonoBehaviour {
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
	public static float brzinaMajmunaDole = 1f;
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

		// If both or neither of levo and desno are set, smer keeps its default of 1.
		if (levo && !desno) {
			smer = -1;
		} else if (desno && !levo){
			smer = 1;
		}
	}

	void FixedUpdate () {
		// Pins y to the value from Awake and z to 0 on every physics step, so only x changes.
		transform.position = new Vector3 (transform.position.x, pozY, 0f);
		if (kontrolaMajmuni.KretanjeMajmuna && !kontrolaMajmuni.krajIgre && !kontrolaMajmuni.pauza && kontrolaMajmuni.gamePlay && !stani && !kontrolaMajmuni.zastaniStartStop) 
		{
			majmun.transform.Translate (Vector3.right * smer * brzinaMajmunaDole * korigovanjeBrzine * Time.deltaTime);
		}

		if (kontrolaMajmuni.krajIgre && kontrolaMajmuni.animacijaZaKrajIgre) {
			majmun.transform.Translate (Vector3.right * smer * 6f * Time.deltaTime);
		}

		if (bombaPogodak) {
			// alpha grows by elapsed time, so the bomb reaches full opacity about one second after
			// the hit.
			alpha += Time.deltaTime;
			if (alpha > 1f) {
				alpha = 1f;
			}
			bomba.color = new Color (bomba.color.r, bomba.color.g, bomba.color.b, alpha);
		}
	}

	public void PodesiBrzinuDole(string arg)
	{
		// With DrugaVarijanta set, this method, Stopiraj and NastaviKretnju change nothing.
		if (!DrugaVarijanta) {
			if (arg == "smanji") {
				kolMajmun.size = new Vector2 (0.9f, 0.35f);
				kolMajmun.offset = new Vector2 (0f, -0.52f);
				
				// The smaller monkey moves faster: at brzinaMajmunaDole 1 it covers about 1.159
				// units per second instead of 1.
				korigovanjeBrzine = 1.1590909f;
				smanjen = true;
			} else { 
				
				kolMajmun.size = new Vector2 (1.6f, 0.64f);
				kolMajmun.offset = new Vector2 (0f, 0.32f);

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
			// While the monkey is small, each bounce applies the faster speed factor again.
			if (smanjen == true) {
				korigovanjeBrzine = 1.1590909f;
			}
		} else if (collider.gameObject.name.Contains("KolGranicaDesno")) {
			smer = -1;
			if (smanjen == true) {
				korigovanjeBrzine = 1.1590909f;
			}
		}
	}
	public void PodesiSkinBombu()
	{
		bombaPogodak = true;
	}
}
