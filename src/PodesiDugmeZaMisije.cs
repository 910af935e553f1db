/*
 * Fills in one mission row in the mission UI: the name, the progress bar and ratio text, the
 * reward count and icons, and the collect button. It picks the font for the current language saved
 * under PlayerPrefs "jezik". Each method sets one part, so the row shows whatever the caller last
 * passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PodesiDugmeZaMisije : MonoBehaviour 
{

    public GameObject grafikaNijeUzetaNagrada;
    public GameObject grafikaUzetaNagrada;

    public Image loaderBar;
    public RectTransform loaderBarDesno;

    public Text imeMisije2TXT;
    public Text loaderOdnos2TXT;
	public Text brojDijamanataTXT;
    public Text brojDijamanata2TXT;
    public Text brojDijamanata3TXT;
    public Text brojDijamanata4TXT;
    public GameObject collectDugme;


    public Text rewardTXT;
    public Text collectTXT;

    public Font specijalniFont;
    public Material specijalniFontMaterijal;

    public Font ObicanFont;
    public Material ObicanFontMaterijal;

    public Font taiFont;
    public Material taiMaterijal;

	public GameObject progressbarNotFull;
	public GameObject progressbarFull;

	public GameObject dijamantiNijePokupljena;
	public GameObject dijamantiNijeIspunjena;
	public GameObject stikeriNijePokupljena;
	public GameObject stikeriNijeIspunjena;



    void OnEnable () 
    {

	}

    /// <summary>
    /// true shows the reward-not-collected graphics with the full bar; false shows the collected
    /// graphics with the partial bar.
    /// </summary>
    public void PodesiGrafiku(bool arg)
    {
        grafikaNijeUzetaNagrada.SetActive(arg);
        grafikaUzetaNagrada.SetActive(!arg);
        progressbarNotFull.SetActive(!arg);
        progressbarFull.SetActive(arg);

    }


    /// <summary>
    /// arg is the fill fraction, 0 to 1. The right-end marker moves along with the fill: arg 0
    /// places it at x = -54.42, arg 1 at 70.35 - 54.42 = 15.93, and 0.5 at about -19.25.
    /// </summary>
    public void PodesiLoaderBar(float arg)
    {
        loaderBar.fillAmount = arg;
        float desnoPos = 70.35f * arg - 54.42f;
        loaderBarDesno.localPosition = new Vector3(desnoPos, -3.5f, 0);
    }

    /// <summary>
    /// Thai gets taiFont. ProveriJezikZaFont returns true for any language outside its list, so
    /// those get specijalniFont, while the six listed languages get ObicanFont.
    /// </summary>
    public void PodesiImeMisije(string text)
    {
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");


		if(jezik == "Tajlandski")
		{
			imeMisije2TXT.font = taiFont;
        }
        else if(ProveriJezikZaFont(jezik))
	    {
			imeMisije2TXT.font = specijalniFont;
        }
	    else
		{
			imeMisije2TXT.font = ObicanFont;
        }

        imeMisije2TXT.text = text.ToString();         //KORISTICE SE SVEDA ISTO
    }

    /// <summary>
    /// The button's GameObject name carries the caller's identifier, so click handlers can tell
    /// which mission's reward was collected.
    /// </summary>
    public void PodesiCollectDugme(string imeDugmeta)
    {
        collectDugme.name = imeDugmeta.ToString();
    }

    public void PodesiLoaderOdnosTekst(string text)
    {
        loaderOdnos2TXT.text = text.ToString(); //DRUGI NACIN , BESPOTREBNO "" DODAVATI AKO JE STRING..
    }

    /// <summary>
    /// Novcici turns on no extra icons. The icons turned on here are never turned off by this
    /// class, so a reused row keeps earlier ones.
    /// </summary>
    public void PodesiNagradu(MisijeGlavnaKontrola.tipNagradeZaMisije tipNagrade, int kolicina)
    {
        PodesiBrojDijamanataZaOsvajanje(kolicina.ToString());

        if(tipNagrade == MisijeGlavnaKontrola.tipNagradeZaMisije.Dijamanti)
        {
			dijamantiNijePokupljena.SetActive(true);
			dijamantiNijeIspunjena.SetActive(true);
        }
        else if(tipNagrade == MisijeGlavnaKontrola.tipNagradeZaMisije.Kesice)
        {
			stikeriNijePokupljena.SetActive(true);
			stikeriNijeIspunjena.SetActive(true);
        }

    }

    /// <summary>
    /// Writes the same "x"+count text to all four labels, for example "x5".
    /// </summary>
    public void PodesiBrojDijamanataZaOsvajanje(string text)
    {
        brojDijamanataTXT.text = "x"+text.ToString();
        brojDijamanata2TXT.text = "x"+text.ToString();
        brojDijamanata3TXT.text = "x"+text.ToString();
        brojDijamanata4TXT.text = "x"+text.ToString();        
    }

    public void LokalizujRewardICollect(string reward, string collect)
    {
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");


		if(jezik == "Tajlandski")
		{
			rewardTXT.font = taiFont;
			collectTXT.font = taiFont;
        }
        else if(ProveriJezikZaFont(jezik))
	    {
            rewardTXT.font = specijalniFont;
            collectTXT.font = specijalniFont;
        }
	    else
		{
            rewardTXT.font = ObicanFont;
            collectTXT.font = ObicanFont;
        }

        rewardTXT.text = reward;
        collectTXT.text = collect;
    }

	/// <summary>
	/// Returns false for the six listed languages and true for every other value, including the
	/// "Engleski" default.
	/// </summary>
	private bool ProveriJezikZaFont(string trenutni)
	{
		if(trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" || trenutni == "Koreanski" || trenutni == "Ruski" || trenutni == "Vijetnamski")
			return false;
		else
			return true;
	}



}
