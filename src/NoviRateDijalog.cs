/*
 * Fills and shows a rate-us dialog each time it is enabled, then handles its buttons. OnEnable
 * sends a LogujFlurryDogadjaj event through Komunikacija and picks the visible layout. It chooses
 * text ids by Konstante.tipStora, puts the game name into the TextMesh text and wraps it with
 * WrapText. It then fills the UI Text from xmlParserUIText. OkDugme sends RazneFunkcije with
 * RateUS and a second event before closing; xDugme and Escape only close the dialogs.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoviRateDijalog : MonoBehaviour {
	
	public Camera HudCamera;
	private string rez2dKamera;
	private string pom									= 	string.Empty;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public xmlParserKojiVracaTekst xmlParser;
	public TextMesh textIgre;
	public Text textIgre2;
	public GameObject verzijaA;
	public GameObject verzijaB;
	
	private bool verzijaAAktivna						= true;
	
	
	
	// Use this for initialization
	void Start () {
	}
	
	void OnEnable()
	{
		#region Random Igra
		
		if(Random.Range(0,100) <50)
		{
			verzijaAAktivna			= true;
		}
		else
		{
			verzijaAAktivna			= false;
		}
		
		verzijaAAktivna				= false;
		
		// The two layouts are toggled as a pair, so exactly one of verzijaA and verzijaB is
		// active.
		verzijaA.SetActive(verzijaAAktivna);
		verzijaB.SetActive(!verzijaAAktivna);
		
		#endregion
		
		if(GameObject.Find ("Komunikacija")!=null)
			GameObject.Find ("Komunikacija").SendMessage("LogujFlurryDogadjaj","rate_us_dijalog_prikazan");
		
		Konstante.dialogActive = true;
		// Interface text 358 is what replaces the Game Name placeholder below.
		string krajText = xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfejs(358);
		
		int idTeksta = 283;
		
		// GooglePlay and GooglePlayPro use TextMesh text 208 and UI id 283. Windows uses 210 and
		// 285, Amazon uses 209 and 286, and any other store uses 209 and 284. The initial 283 is
		// always overwritten by one of the branches.
		if(Konstante.tipStora == Konstante.TipStora.GooglePlay || Konstante.tipStora == Konstante.TipStora.GooglePlayPro)
		{
			idTeksta = 283;
			textIgre.text = xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfejs(208);
		}
		else if(Konstante.tipStora == Konstante.TipStora.Windows)
		{
			// Text pocetka za Windows verziju.

			idTeksta = 285;
		
			textIgre.text = xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfejs(210);
		}
		else if(Konstante.tipStora == Konstante.TipStora.Amazon)
		{
			// Text pocetka za Amazon verziju.

			idTeksta = 286;
		
			textIgre.text = xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfejs(209);
		}
		else
		{
			idTeksta = 284;
			textIgre.text = xmlParser.GetComponent<xmlParserKojiVracaTekst>().VratiMiTekstInterfejs(209);
		}

		string pomLJ = string.Empty;

		// With no saved jezik, Engleski is used. For Arapski only the bare words Game Name are
		// replaced, so any brackets around them stay in the text. For every other language, [Game
		// Name] is replaced together with its brackets.
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		if (jezik == "Arapski")
		   pomLJ = textIgre.text.ToString().Replace("Game Name",krajText);
		else
			pomLJ = textIgre.text.ToString().Replace("[Game Name]",krajText);

		textIgre.text = pomLJ;
		// Wrapping runs after the substitution, so the line lengths include the inserted name.
		textIgre.text = xmlParser.GetComponent<WrapText>().SrediDuzinuTekstaCookie(textIgre.text.ToString());

		// Reads from an xmlParserUIText component on this same object, not from the xmlParser
		// field.
		textIgre2.text = GetComponent<xmlParserUIText>().VratiMiTekst(idTeksta);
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
		kojiZvuk.PustiZvukInterface(0);
		if(imeObjekta == "xDugme")
		{
			kontrolaProtoka.UgasiSveDijaloge();
		}
		else if(imeObjekta == "OkDugme")
		{
			// Komunikacija is looked up again for each message, and a message is skipped if the
			// object is missing. The dialogs close either way.
			if(GameObject.Find ("Komunikacija")!=null)
				GameObject.Find ("Komunikacija").SendMessage("RazneFunkcije","RateUS");
			if(GameObject.Find ("Komunikacija")!=null)
				GameObject.Find ("Komunikacija").SendMessage("LogujFlurryDogadjaj","rate_us_dijalog_otisao_na_GP");
			kontrolaProtoka.UgasiSveDijaloge();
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
