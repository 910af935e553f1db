/*
 * When enabled, plays a sound and fills a UI text with info for the page in the static
 * pageInfoNumber, then shows only that page's reward image. Pages 0, 1, 3, 4 and 5 get fixed
 * texts. Every other page gets a template with its diamond reward from rewardsByPage inserted.
 */
using UnityEngine;
using UnityEngine.UI;

public class PageInfoDialog : MonoBehaviour {
	
	public Text pageInfoText;
	public static int pageInfoNumber = 0;
	public xmlParserStickers xmlStickers;
	
	public GameObject[] rewards;

	private int[] rewardsByPage = new int[]{0,0,30,0,0,0,40,50,55,45,0,0,0,0};

	void OnEnable(){

		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (10);
	
		if (pageInfoNumber == 0) {
		
			pageInfoText.text = xmlStickers.VratiMiTekst(20);
		
		}	else if (pageInfoNumber == 1) {
		
			pageInfoText.text = xmlStickers.VratiMiTekst(21);
		
		}	else if (pageInfoNumber == 3) {
		
			pageInfoText.text = xmlStickers.VratiMiTekst(22);
		
		}	else if (pageInfoNumber == 4) {
		
			pageInfoText.text = xmlStickers.VratiMiTekst(23);
		
		}	else if (pageInfoNumber == 5) {
		
			pageInfoText.text = xmlStickers.VratiMiTekst(24);
		
		} else {
			string mid = xmlStickers.VratiMiTekst(19);
			// In Arabic the template's placeholder is matched as plain "20" rather than "[20]".
			// For example, page 7 turns "[20]" into "50".
			if (PlayerPrefs.GetString ("jezik", "Engleski") != "Arapski") {
				mid = mid.Replace ("[20]", rewardsByPage [pageInfoNumber].ToString ());
			} else
				mid = mid.Replace ("20", rewardsByPage [pageInfoNumber].ToString ());
			
			pageInfoText.text = mid;
		}
		
		UpaliSlikuZaNagradu (pageInfoNumber);

		SrediRedoveTeksta ();

	}

	private void SrediRedoveTeksta(){
	
		
	
	}
	
	/// <summary>
	/// Hides every reward object and then shows rewards[arg], so arg must be a valid index into
	/// rewards.
	/// </summary>
	private void UpaliSlikuZaNagradu(int arg){
		
		for(int i=0; i<rewards.Length;i++){
			rewards[i].SetActive(false);
		}
		
		rewards[arg].SetActive(true);
	}
}
