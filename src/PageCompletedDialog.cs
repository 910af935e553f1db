/*
 * When enabled, shows the reward for the page index in the static pageCompleted, which a caller
 * must set to a valid page before enabling the dialog. It hides the main pages and interface,
 * plays a sound, and activates only the matching child of rewardsHolder. It then grants diamonds
 * from rewardsByPage and fills that page's text with either the diamond count or a localized
 * message, unlocking a stored item for some pages. Finally it sends an event name to a
 * "Komunikacija" object if one exists.
 */
using UnityEngine;

public class PageCompletedDialog : MonoBehaviour {
	public CoinsKontroler kontrolaNovcica;
	public DressUpLocalization xmlParser;
	public Transform rewardsHolder;
	public Transform TempSwitchScene;
	public TextMesh[] textovi;

	public static int pageCompleted = -1;
	/// <summary>
	/// Diamond reward by page index: pages 2, 6, 7, 8 and 9 give 30, 40, 50, 55 and 45, and every
	/// other page gives 0. For example, pageCompleted 7 grants 50 and writes "50" into textovi[7].
	/// </summary>
	private int[] rewardsByPage = new int[]{0,0,30,0,0,0,40,50,55,45,0,0,0,0};

	void OnEnable(){
	
		TempSwitchScene.GetComponent<SwitchScene>().MainPagesParent.SetActive (false);
		TempSwitchScene.GetComponent<SwitchScene>().MainInterface.SetActive (false);

		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface (9);

		// Only children 0 to 11 are visited, so rewardsHolder needs at least 12 children, and a
		// page index outside that range leaves all of them hidden.
		for (int i = 0; i < 12; i++) {
		
			if (i == pageCompleted) {
			
				rewardsHolder.GetChild (i).gameObject.SetActive (true);
			
			} else {
			
				rewardsHolder.GetChild (i).gameObject.SetActive (false);
			
			}
		
		}

		// Called even when the reward is 0.
		kontrolaNovcica.PovecajBrojDijamanata(rewardsByPage[pageCompleted]);

		// A nonzero diamond reward takes priority, so only zero-reward pages reach the item
		// unlocks and the localized text looked up by number.
		if (rewardsByPage [pageCompleted] != 0) {
		
			textovi [pageCompleted].text = rewardsByPage [pageCompleted].ToString ();
		
		} else if (pageCompleted == 0) {
		
			OtkljucajRomanticHair () ;

			textovi [0].text = xmlParser.VratiMiTekst(101);
		
		} else if (pageCompleted == 1) {

			OtkljucajUrbanKitty () ;
		
			textovi [1].text = xmlParser.VratiMiTekst(84);
		
		} else if (pageCompleted == 3) {

			OtkljucajMommyOveralls () ;
		
			textovi [3].text = xmlParser.VratiMiTekst(62);
		
		} else if (pageCompleted == 4) {
		
			OtkljucajRedDiva () ;
		
			textovi [4].text = xmlParser.VratiMiTekst(64);
		
		} else if (pageCompleted == 5) {
		
			OtkljucajTulleEveningDress () ;

			textovi [5].text = xmlParser.VratiMiTekst(63);
		
		} else if (pageCompleted == 6) {
		
			textovi [6].text = xmlParser.VratiMiTekst (36);
		
		} else if (pageCompleted == 7) {
		
			textovi [7].text = xmlParser.VratiMiTekst (37);
		
		} else if (pageCompleted == 8) {
		
			textovi [8].text = xmlParser.VratiMiTekst (38);
		
		} else if (pageCompleted == 9) {
		
			textovi [9].text = xmlParser.VratiMiTekst (39);
		
		}

		// Stays empty for pages outside 0 to 9, and the empty name is still sent below.
		string evName = string.Empty;

		if (pageCompleted == 0) {

			evName = "plushtoys_completed";

		} else if (pageCompleted == 1) {

			evName = "speciaeditiontoys_completed";

		} else if (pageCompleted == 2) {

			evName = "rattletoys_completed";

		} else if (pageCompleted == 3) {

			evName = "diapercakes_completed";

		} else if (pageCompleted == 4) {

			evName = "cutedollies_completed";

		} else if (pageCompleted == 5) {

			evName = "cupcaketowels_completed";

		} else if (pageCompleted == 6) {

			evName = "babybottles_completed";

		} else if (pageCompleted == 7) {

			evName = "pacifiers_completed";

		} else if (pageCompleted == 8) {

			evName = "babyshoes_completed";

		} else if (pageCompleted == 9) {

			evName = "babyhats_completed";

		}

		// SendMessage calls a method named LogujFlurryDogadjaj on the found object's components,
		// passing the event name as the argument.
		if (GameObject.Find ("Komunikacija") != null) {
		
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", evName);
		
		}

	}

	/// <summary>
	/// Each unlock reads a stored bool array under its key (default false, with the given length),
	/// sets one slot to true and saves it back, so running it again changes nothing.
	/// </summary>
	private void OtkljucajRomanticHair(){
	
		bool[] KupljeniKaraktera5 = PlayerPrefsX.GetBoolArray ("boughtCharacter5", false, 17);
		
		KupljeniKaraktera5 [16] = true;
		
		PlayerPrefsX.SetBoolArray ("boughtCharacter5", KupljeniKaraktera5);
	
	}

	private void OtkljucajUrbanKitty(){
	
		bool[] KupljeniKaraktera4 = PlayerPrefsX.GetBoolArray ("boughtCharacter4", false, 20);
		
		KupljeniKaraktera4 [19] = true;
		
		PlayerPrefsX.SetBoolArray ("boughtCharacter4", KupljeniKaraktera4);
	
	}

	/// <summary>
	/// Three unlocks share "boughtCharacter3" with 23 slots and set slots 20, 22 and 21. Each one
	/// reloads the array before writing, so none of them clears another's flag.
	/// </summary>
	private void OtkljucajMommyOveralls(){
	
		bool[] KupljeniKaraktera3 = PlayerPrefsX.GetBoolArray ("boughtCharacter3", false, 23);
		
		KupljeniKaraktera3 [20] = true;
		
		PlayerPrefsX.SetBoolArray ("boughtCharacter3", KupljeniKaraktera3);
	
	}

	private void OtkljucajRedDiva(){
	
		bool[] KupljeniKaraktera3 = PlayerPrefsX.GetBoolArray ("boughtCharacter3", false, 23);
		
		KupljeniKaraktera3 [22] = true;
		
		PlayerPrefsX.SetBoolArray ("boughtCharacter3", KupljeniKaraktera3);
	
	}

	private void OtkljucajTulleEveningDress(){
	
		bool[] KupljeniKaraktera3 = PlayerPrefsX.GetBoolArray ("boughtCharacter3", false, 23);
		
		KupljeniKaraktera3 [21] = true;
		
		PlayerPrefsX.SetBoolArray ("boughtCharacter3", KupljeniKaraktera3);
	
	}

}
