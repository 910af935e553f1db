/*
 * Shows the not-enough-coins dialog. Closing through xDugmeNotEnough or Escape clears
 * Konstante.shopIzFrizidera and closes all dialogs. GoDugme sets a Konstante flag for whichever
 * room object is active, opens the coin shop and closes the dialogs without animation. Clicks are
 * raycast through the HUD camera and count only when the press and the release hit the same name.
 * Konstante.dialogActive follows the enabled state.
 */
using UnityEngine;

public class NotEnoughCoinsDijalog : MonoBehaviour {
	
	public Camera HudCamera;
	private string rez2dKamera;
	private string pom								= 	string.Empty;
	public KontrolaZvuka kontrolaZvuka;
	public KontrolaProtokaKrozEkrane kontrolaProtoka; 	
	public GameObject dressUpSoba;
	public GameObject dnevnaSoba;
	public GameObject kuhinjaSoba;
	public GameObject kupatiloSoba;
	public GameObject spavacaSoba;
	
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
				// Resets shopIzFrizidera on this way out, as the x button does. The GoDugme path
				// leaves it as it was.
				Konstante.shopIzFrizidera = false;
				kontrolaProtoka.UgasiSveDijaloge();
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
		kontrolaZvuka.PustiZvukInterface(0);
		if(imeObjekta == "xDugmeNotEnough")
		{
			Konstante.shopIzFrizidera = false;
			kontrolaProtoka.UgasiSveDijaloge();
		}
		else if(imeObjekta == "GoDugme")
		{
			// Rooms are checked in a fixed order, and only the first active one sets its flag. If
			// dressUpSoba and kuhinjaSoba were both active, only shopIzDressUp would be set. If
			// none is active, no flag is set and the shop still opens.
			if(dressUpSoba.activeInHierarchy)
			{
				Konstante.shopIzDressUp 	= true;
			}
			else if(dnevnaSoba.activeInHierarchy)
			{
				Konstante.shopIzDnevne		= true;
			}
			else if(kuhinjaSoba.activeInHierarchy)
			{
				Konstante.shopIzKuhinje		= true;
			}
			else if(kupatiloSoba.activeInHierarchy)
			{
				Konstante.shopIzKupatila	= true;
			}
			else if(spavacaSoba.activeInHierarchy)
			{
				Konstante.shopIzSpavace		= true;
			}
			
			// The room flag is already set in Konstante when UpaliShopZaCoins is called, and the
			// dialogs are closed only after the shop has been turned on.
			kontrolaProtoka.UpaliShopZaCoins();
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
