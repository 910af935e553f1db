/*
 * Runs a dialog that turns taps on the HUD camera into button clicks. A click counts only when the
 * press and the release raycast to objects with the same name. The open button stores a screen
 * index and opens the sticker room, and xDugme closes all dialogs. OnEnable sets the shared
 * Konstante.dialogActive flag and OnDisable clears it. Escape is ignored while a native
 * interstitial shows; otherwise it sends SkloniChartboost to Komunikacija when
 * Konstante.Chartboost is set, or closes the dialogs.
 */
using UnityEngine;

public class DijalogZaGameStone : MonoBehaviour {
	
	public Camera HudCamera;
	private string rez2dKamera;
	/// <summary>
	/// Static, so every instance shares it. The open button stores pageNum minus one, so a pageNum
	/// of 3 selects screen 2 and the default 0 gives -1.
	/// </summary>
	public static int pageNum 				=	0;
	private string pom						= 	string.Empty;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	// Use this for initialization
	void Start () {
	}
	
	void OnEnable()
	{
		Konstante.dialogActive = true;
	}
	
	void OnDisable()
	{
		Konstante.dialogActive = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)&&!Konstante.prikazanNativeInterstitial) 
		{
			if (Konstante.Chartboost) 
			{
				if (GameObject.Find ("Komunikacija")!=null) 
				{
					GameObject.Find ("Komunikacija").SendMessage("SkloniChartboost");
				}
			} 
			else 
			{
				kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
			}
		}

		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string res = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == res)
			{			
				KlikNa2DObjekat(res);
			}
			AnimacijaDugmeta(rez2dKamera,1);		
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvukInterface(0);
		if(imeObjekta == "OpenGameStoneDugme")
		{
			Debug.Log("Otvori Markovu scenu");
			Konstante.kojiEkranOtvoritiGameStone = pageNum-1;
			kontrolaProtoka.UpaliSobuStikeri();
		}
		else if(imeObjekta == "xDugme")
		{
			kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
		}

	}
	
	private void AnimacijaDugmeta(string arg, int on)
	{
		if(on==0)
		{
			pom = arg;		
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else
		{ 
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find (pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+4.71f*Vector3.forward);
		if(Physics.Raycast(ray,out hit,30f))
			return hit.transform.name;
		else
			return string.Empty;
	}
	
}
