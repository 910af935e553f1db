/*
 * Tracks progress on a configured list of missions and turns progress reports from gameplay into
 * saved counters, completion flags and Google Play achievement updates. Gameplay code calls
 * IspunjenZadatak through the static kontrolaMisija instance with a mission id. It finds the
 * mission's list position, adds the amount to a PlayerPrefs counter keyed by the mission's
 * ime_zadatka, caps it at the target, and reports achievement progress. When the target is reached
 * it writes a "zadatak"+index flag, which blocks later reports. UI code reads missions back
 * through VratiElementeMisije3 and UkupanBrojMisija, and switches which missions count with
 * ResetujSveMisije and PodesiAktivnuMisiju.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Facebook.Unity;
using System.Security.Cryptography;
using UnityEngine.EventSystems;
using Firebase;
using Firebase.Database;
using Malee;
public class MisijeGlavnaKontrola : MonoBehaviour {

    /// <summary>
    /// Set in Start, not Awake, so another object that reads it in its own Awake before this Start
    /// has run gets null.
    /// </summary>
    public static MisijeGlavnaKontrola kontrolaMisija;

	[Reorderable]
	public ZadaciFinalno spisakZadataka;

    private string[] kodoviAchivementIOS = new string[]{"oscar.levelup",                //  Mission 3
	"oscar.gameison",                                                                   //  Mission 5
	"oscar.spreadthelove",                                                              //  Mission 68
	"oscar.caketime",                                                                   //  Mission 17
	"oscar.brokenrecord",                                                               //  Mission 9
	"oscar.rainingcake",                                                                //  Mission 12
	"oscar.tapthecolor",                                                                //  Mission 18
	"oscar.exerciseyourbrain",                                                          //  Mission 11
	"oscar.sweettooth",                                                                 //  Mission 25
	"oscar.magicpotion",                                                                //  Mission 29
	"oscar.drawlineschallenge",                                                         //  Mission 20
	"oscar.fancydecorator",                                                             //  Mission 34
	"oscar.reflextest",                                                                 //  Mission 37
	"oscar.staybrainfit",                                                               //  Mission 38
	"oscar.photosession",                                                               //  Mission 46
	"oscar.cakeboss",                                                                   //  Mission 17
	"oscar.battleoffruits",                                                             //  Mission 66
	"oscar.tictactoehardmode",                                                          //  Mission 71
	"oscar.tictactoe20times",                                                           //  Mission 75
	"oscar.proveyourself"};                                                             //  Mission 81

	[Serializable]
	public class Zadaci
	{
		/// <summary>
		/// Also used as the PlayerPrefs key for the mission's progress counter, and with a sub-task
		/// number appended for sub-task markers, so two missions with the same name share one
		/// counter.
		/// </summary>
		public string ime_zadatka;
		public imeZadatka idZadatka;
		public int xmlBrojZaImeMisije;
		public bool samoJedanZadatak;
		public bool viseIstihZadataka;
		public bool viseRazlicitihZadataka;
		/// <summary>
		/// Target count; the stored counter is capped at this value and completion is flagged once
		/// it is reached.
		/// </summary>
		public int brojMisijaKojeTrebaIzvrsiti;
		public tipNagradeZaMisije tipNagrade;
		public int kolicinaNagrade;
        /// <summary>
        /// Held only in memory and not saved; inactive missions still send achievement progress but
        /// do not change their counters.
        /// </summary>
        public bool aktivnaMisija;

	}

    /// <summary>
    /// Mission ids passed in by gameplay code; indeksMisije matches them against idZadatka, so an
    /// entry's position in this enum does not have to match its position in spisakZadataka.
    /// </summary>
    public enum imeZadatka
    {
		Mission0_Go_through_the_tutorial,
        Mission1_Earn_20_coins_in_Draw_lines_game,
        Mission2_Win_20_coins_by_playing_Tic_Tac_Toe,
       	Mission3_Level_up_3_times,
       	Mission4_Match_10_fruits_at_once_in_the_game_Juicy_Splash,
       	Mission5_Play_Clash_of_Pets_game_10_times,
       	Mission6_Cuddle_with_your_pet_for_10_seconds,
       	Mission7_Catch_30_cakes_in_a_row_in_Catch_the_Cake_game,
       	Mission8_Reach_round_4_in_the_Color_Switch_game,
       	Mission9_Make_your_pet_repeat_what_you_say_10_times,
       	Mission10_Earn_50_coins_by_playing_the_Juicy_Splash_game,
       	Mission11_Keep_yourself_busy_Earn_50_coins_in_Draw_lines_game,
       	Mission12_Earn_100_coins_in_Catch_the_Cake_game,
       	Mission13_Level_up_5_times,
       	Mission14_Win_5_times_in_a_row_in__Tic_Tac_Toe_game_in_easy_mode,
       	Mission15_Earn_3_stars_in_the_game_Juicy_Splash_5_times,
       	Mission16_Win_30_coins_in_Clash_of_Pets_game,
       	Mission17_Catch_50_cakes_in_Catch_the_Cake_game,
       	Mission18_Reach_round_8_in_Color_Switch,
       	Mission19_Level_up_5_times_in_a_row_in_the_Juicy_Splash_game,
       	Mission20_Its_time_for_some_brain_exercise_Earn_70_coins_in_the_game_Draw_lines,
       	Mission21_Make_your_pet_repeat_what_you_say_5_times,
       	Mission22_Earn_70_coins_by_playing_the_game_Juicy_Splash,
       	Mission23_Cuddle_your_pet_for_5_seconds,
       	Mission24_Win_10_times_in_a_row_in__Tic_Tac_Toe_game_in_easy_mode,
       	Mission25_Play_Catch_the_Cake_game_10_times,
       	Mission26_Reach_a_score_of_4000_in_the_game_Juicy_Splash,
       	Mission27_Win_70_coins_in_Color_Switch_game,
       	Mission28_Play_the_game_Draw_lines_5_times,
       	Mission29_Use_each_potion_once,
       	Mission30_Play_the_Juicy_Splash_game_5_times,
       	Mission31_Win_5_times_in_the_game_Tic_Tac_Toe_in_medium_mode,
       	Mission32_Earn_100_coins_in_Draw_lines_game,
       	_Can_you_do_it,
       	Mission33_Reach_a_score_of_5000_in_the_game_Juicy_Splash,
       	Mission34_Change_all_the_furniture_in_the_living_room_once,
       	Mission35_Play_the_game_Tic_tac_Toe_5_times_today,
       	Mission36_Match_5_fruits_at_once_in_a_game_the_Juicy_Splash_game,
       	Mission37_Play_Clash_of_Pets_game_20_times,
       	Mission38_Play_the_game_Draw_lines_10_times,
       	Mission39_Win_10_times_in_the_game_Tic_Tac_Toe_in_medium_mode,
       	Mission40_Win_150_coins_in_Color_Switch_game,
       	Mission41_Play_Catch_the_Cake_game_20_times,
       	Mission42_Win_80_coins_in_Clash_of_Pets_game,
       	Mission43_Complete_the_level_with_3_more_moves_left_in_the_Juicy_splash_game,
       	Mission44_Show_us_what_youve_got_Complete_5_rounds_in_a_row_in_the_game_Draw_lines,
       	Mission45_Challenge_yourself_today_and_play_Tic_Tac_Toe_10_times,
       	Mission46_Take_a_picture_of_your_pet_in_5_different_outfits,
       	Mission47_Complete_level_with_5_more_moves_left_in_the_Juicy_splash_game,
       	Mission48_Win_150_coins_in_Clash_of_Pets_game,
       	Mission49_Catch_100_cakes_in_a_row_in_Catch_the_Cake_game,
       	Mission50_How_fast_are_you_Play_the_game_Color_Switch_10_times_today_and_see_for_yourself,
       	Mission51_Have_3_victories_in_the_game_Tic_Tac_Toe_in_hard_mode,
       	Mission52_Earn_coins_and_get_your_pet_something_nice_Play_the_game_Draw_lines_15_times,
       	Mission53_Take_a_picture_of_your_pet_in_10_different_outfits,
       	Mission54_Earn_200_coins_in_Catch_the_Cake_game,
       	Mission55_Level_up_10_times_in_a_row_in_the_game_Juicy_Splash,
       	Mission56_Win_200_coins_in_Color_Switch_game,
       	Mission57_Pet_your_little_monster_5_times_today,
       	Mission58_Play_the_Juicy_Splash_game_10_times,
       	Mission59_Are_you_up_for_the_challenge_Complete_10_rounds_in_a_row_in_the_game_Draw_lines,
       	Mission60_Catch_150_cakes_in_a_row_in_Catch_the_Cake_game,
       	Mission61_Take_a_picture_of_your_pet_in_every_room,
       	Mission62_Reach_a_score_of_7000_in_the_game_Juicy_Splash,
       	Mission63_Improve_your_speed_and_coordination_by_playing_the_game_Color_Switch_20_times_today,
       	Mission64_Complete_15_rounds_in_a_row_in_the_game_Draw_lines,
       	Mission65_Earn_coins_and_get_your_pet_something_pretty_by_playing_the_game_Tic_Tac_Toe_15_times_today,
       	Mission66_Reach_a_score_of_10_000_in_the_game_Juicy_Splash,
       	Mission67_Change_the_way_your_kitchen_looks_at_least_once,
       	Mission68_Cuddle_your_pet_10_times_today,
       	Mission69_Play_the_Juicy_Splash_game_20_times,
       	Mission70_Complete_20_rounds_in_a_row_in_the_game_Draw_lines,
       	Mission71_Have_7_victories_in_the_game_Tic_Tac_Toe_in_hard_mode,
       	Mission72_Earn_100_coins_by_playing_the_game_Juicy_Splash,
       	Mission73_Change_all_the_furniture_in_the_bedroom_at_least_once,
       	Mission74_Match_15_fruits_at_once_in_the_game_Juicy_Splash,
       	Mission75_Keep_yourself_busy_and_play_Tic_tac_Toe_20_times_today,
       	Mission76_Complete_30_rounds_in_a_row_in_the_game_Draw_Lines,
       	Mission77_Reach_a_score_of_12_000_in_the_game_Juicy_Splash,
       	Mission78_Change_the_way_your_bathroom_looks_at_least_once,
       	Mission79_Win_50_coins_by_playing_Tic_Tac_Toe,
       	Mission80_Reach_a_score_of_14_000_in_the_game_Juicy_Splash,
       	Mission81_Complete_40_rounds_in_a_row_in_the_game_Draw_Lines,
    }

	/// <summary>
	/// Linear search that returns the first entry whose idZadatka matches. If none matches, indexP
	/// stays 0, so the report is applied to the mission at position 0.
	/// </summary>
	private int indeksMisije(imeZadatka poslataMisija)
	{
		int indexP=0;

		for(int i = 0; i < spisakZadataka.Length; i++)
		{
			if(spisakZadataka[i].idZadatka == poslataMisija)
			{
				indexP=i;
				break;
			}
		}

		return indexP;
	}

	/// <summary>
	/// Reward kinds; PodesiDugmeZaMisije shows extra graphics for Dijamanti and Kesice only.
	/// </summary>
	public enum tipNagradeZaMisije
	{
		Dijamanti,
		Novcici,
		Kesice
	}

	void Awake()
	{
		
	}

	void Start () 
	{
        // Keeps this controller and its static reference alive across scene loads.
        DontDestroyOnLoad(this.gameObject);

        // GetComponent on its own type returns this component, assuming only one such component is
        // on the object.
        kontrolaMisija = GetComponent<MisijeGlavnaKontrola>();        
	}

    /// <summary>
    /// kolicina is the amount to add and kojiZad names a distinct sub-task for missions made of
    /// different tasks. For example, with a target of 10, a stored value of 8 and kolicina 5, the
    /// sum 13 is capped to 10 and the mission is flagged done.
    /// </summary>
    public void IspunjenZadatak(imeZadatka kojaMisija2, int kolicina, int kojiZad)
    {
    	int indexMisije = indeksMisije(kojaMisija2);

    	Debug.Log("IspunjenZadatak, Indeks Misije je: "+indexMisije);

    	// Completion is looked up by list position, so a finished mission ignores every later
    	// report.
    	if(DaLiJeIspunjenaMisija(indexMisije))
			return;

    	if(spisakZadataka[indexMisije].aktivnaMisija)
        {
            
            // A different-tasks mission counts each kojiZad only once. If that sub-task's marker
            // already exists, the check falls through to the viseIstihZadataka branch, which
            // counts again only if that flag is also set.
            if(spisakZadataka[indexMisije].viseRazlicitihZadataka && (!PlayerPrefs.HasKey(spisakZadataka[indexMisije].ime_zadatka+(kojiZad).ToString())))
            {
                // Only the key's presence matters; the stored text is never read back in this
                // class.
                PlayerPrefs.SetString(spisakZadataka[indexMisije].ime_zadatka+(kojiZad).ToString(), "sss");
				
	            int novoStanje = PlayerPrefs.GetInt((spisakZadataka[indexMisije].ime_zadatka).ToString(),0);
				novoStanje+=kolicina;

				// Capping keeps the counter from going past the target, so the progress text
				// cannot show more than the target.
				if(novoStanje > spisakZadataka[indexMisije].brojMisijaKojeTrebaIzvrsiti)
					novoStanje=spisakZadataka[indexMisije].brojMisijaKojeTrebaIzvrsiti;

				PlayerPrefs.SetInt((spisakZadataka[indexMisije].ime_zadatka).ToString(), novoStanje);     

				// Achievement progress is sent on every accepted report, including the one that
				// completes the mission.
				IspunjenAchivement(kojaMisija2, false);   

				if(novoStanje >= spisakZadataka[indexMisije].brojMisijaKojeTrebaIzvrsiti)
				{		
					SetujDaJeZadatakIspunjen(indexMisije);
				}

            }
            else if(spisakZadataka[indexMisije].viseIstihZadataka)
            {
				int novoStanje = PlayerPrefs.GetInt((spisakZadataka[indexMisije].ime_zadatka).ToString(),0);
				novoStanje+=kolicina;

				if(novoStanje > spisakZadataka[indexMisije].brojMisijaKojeTrebaIzvrsiti)
					novoStanje=spisakZadataka[indexMisije].brojMisijaKojeTrebaIzvrsiti;

				PlayerPrefs.SetInt((spisakZadataka[indexMisije].ime_zadatka).ToString(), novoStanje);            

				IspunjenAchivement(kojaMisija2, false);  

				if(novoStanje >= spisakZadataka[indexMisije].brojMisijaKojeTrebaIzvrsiti)
				{		
					SetujDaJeZadatakIspunjen(indexMisije);
				}
            }
            else if(spisakZadataka[indexMisije].samoJedanZadatak)
            {

				// A single-task mission completes on its first report, whatever kolicina is.
				PlayerPrefs.SetInt((spisakZadataka[indexMisije].ime_zadatka).ToString(), 1);           

				IspunjenAchivement(kojaMisija2, true);             

                SetujDaJeZadatakIspunjen(indexMisije);
            }           
        }
        else
        {
        	// Missions not currently active still send achievement progress but change no saved
        	// state and cannot be completed.
        	if(spisakZadataka[indexMisije].samoJedanZadatak)
			{
                IspunjenAchivement(kojaMisija2, true); 
            }
            else
            {
            	IspunjenAchivement(kojaMisija2, false); 

            }

        }
    }

    /// <summary>
    /// Sends achievement progress through a GPlaySkripta on a scene object named "GooglePlay"; if
    /// that object is absent, nothing is sent. Missions not listed here send nothing. The second
    /// argument addresses the achievement by index 0 to 19, in the same order as
    /// kodoviAchivementIOS.
    /// </summary>
    private void IspunjenAchivement(imeZadatka arg, bool jednom)
    {
    	Debug.Log("Salje se ACH:   "+arg + " : Jednom???: "+jednom);
    	// Amazon and Windows builds skip achievements entirely.
    	if(Konstante.tipStora == Konstante.TipStora.Amazon || Konstante.tipStora == Konstante.TipStora.Windows)
			return;

        if(arg == imeZadatka.Mission3_Level_up_3_times)
        {
            Debug.Log("ACH : Level up! ");
	        if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1,0);
        }
        else if(arg == imeZadatka.Mission5_Play_Clash_of_Pets_game_10_times)
        {
            Debug.Log("ACH : Game is on! ");
	        if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1,1);
        }
        else if(arg == imeZadatka.Mission68_Cuddle_your_pet_10_times_today)
        {
            Debug.Log("ACH : Spread the love! ");
	        if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1,2);
        }
        else if(arg == imeZadatka.Mission17_Catch_50_cakes_in_Catch_the_Cake_game)
        {
            Debug.Log("ACH : Become the cake boss! ");
	        if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1,3);
        }
        else if(arg == imeZadatka.Mission9_Make_your_pet_repeat_what_you_say_10_times)
        {	
            Debug.Log("ACH : Broken record! ");
	        if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1,4);
        }
        else if(arg == imeZadatka.Mission12_Earn_100_coins_in_Catch_the_Cake_game)
        {
            Debug.Log("ACH : It's raining cake! ");			
	        if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1,5);

        }
        else if(arg == imeZadatka.Mission18_Reach_round_8_in_Color_Switch)
        {
            Debug.Log("ACH : Speed test! ");	
	        if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().OtkljucajAch(6);
        }
        else if(arg == imeZadatka.Mission11_Keep_yourself_busy_Earn_50_coins_in_Draw_lines_game)
        {
            Debug.Log("ACH : Exercise your brain! ");	
	        if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1,7);

        }
        else if(arg == imeZadatka.Mission25_Play_Catch_the_Cake_game_10_times)
        {
            Debug.Log("ACH : Sweeth tooth ");
	        if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1,8);
        }
        else if(arg == imeZadatka.Mission29_Use_each_potion_once)
        {
            Debug.Log("ACH : Let't work some magic! ");	
	        if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1,9);
        }
        else if(arg == imeZadatka.Mission20_Its_time_for_some_brain_exercise_Earn_70_coins_in_the_game_Draw_lines)
        {
            Debug.Log("ACH : Ready for a challenge? ");	
	        if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1,10);
        }
        else if(arg == imeZadatka.Mission34_Change_all_the_furniture_in_the_living_room_once)
        {
            Debug.Log("ACH : Decorator! ");	
	        if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1,11);
        }
        else if(arg == imeZadatka.Mission37_Play_Clash_of_Pets_game_20_times)
        {
            Debug.Log("ACH : Reflex test ");	
	        if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1,12);
        }
        else if(arg == imeZadatka.Mission38_Play_the_game_Draw_lines_10_times)
        {
            Debug.Log("ACH : Reflex test ");	
	        if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1,13);
        }
        else if(arg == imeZadatka.Mission46_Take_a_picture_of_your_pet_in_5_different_outfits)
        {
            Debug.Log("ACH : Photo session ");	
	        if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1,14);
        }
        else if(arg == imeZadatka.Mission53_Take_a_picture_of_your_pet_in_10_different_outfits)
        {
            Debug.Log("ACH : Photo session ");	
	        if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1,15);
        }
        else if(arg == imeZadatka.Mission66_Reach_a_score_of_10_000_in_the_game_Juicy_Splash)
        {
            Debug.Log("ACH : Battle of fruits! ");	
	        if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().OtkljucajAch(16);
        }
        else if(arg == imeZadatka.Mission71_Have_7_victories_in_the_game_Tic_Tac_Toe_in_hard_mode)
        {
            Debug.Log("ACH : Let's play a game... ");	
	        if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1, 17);
        }
        else if(arg == imeZadatka.Mission75_Keep_yourself_busy_and_play_Tic_tac_Toe_20_times_today)
        {
            Debug.Log("ACH : Remember this game? ");	
	        if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1, 18);
        }
        else if(arg == imeZadatka.Mission81_Complete_40_rounds_in_a_row_in_the_game_Draw_Lines)
        {
            Debug.Log("ACH : It's time for a challenge! ");	
	        if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1, 19);
        }

	}

    /// <summary>
    /// The flag key uses the list position rather than the name, so reordering spisakZadataka after
    /// players have saved flags moves completion onto different missions.
    /// </summary>
    private void SetujDaJeZadatakIspunjen(int kojiZadatak)
    {
        PlayerPrefs.SetString("zadatak"+kojiZadatak.ToString(), "ispunjen");

        // Each listener is optional: the mission list refresh and the notification animation run
        // only if their objects are in the current scene.
        if(GameObject.Find("KontrolaZadatakaMisija")!=null)
            GameObject.Find("KontrolaZadatakaMisija").GetComponent<KontrolaZadataka>().ProveriZavrseneMisije();

        if(GameObject.Find("MisijeNotifikacija")!=null)
            GameObject.Find("MisijeNotifikacija").GetComponent<Animator>().SetTrigger("spustiAnim");
    }

    /// <summary>
    /// Builds a snapshot for the mission UI from the entry at list position misija, not from a
    /// mission id. brojZavrsenihMisija comes from the saved counter, so a mission with no reports
    /// yet shows 0.
    /// </summary>
    public ElementiMisije VratiElementeMisije3(int misija)
    {
        ElementiMisije elementi = new ElementiMisije();

        elementi.ime_zadatka = spisakZadataka[misija].ime_zadatka;
        elementi.xmlBroj = spisakZadataka[misija].xmlBrojZaImeMisije;
        elementi.brojMisijaKojeTrebaIzvrsiti = spisakZadataka[misija].brojMisijaKojeTrebaIzvrsiti;

        int novoStanje = PlayerPrefs.GetInt((spisakZadataka[misija].ime_zadatka).ToString(),0);

        elementi.brojZavrsenihMisija = novoStanje;
        elementi.brojNovcica = spisakZadataka[misija].kolicinaNagrade;
        elementi.tipNagrade = spisakZadataka[misija].tipNagrade;                              

        return elementi;

    }

    /// <summary>
    /// Positions 0 to this count minus one are the valid arguments for VratiElementeMisije3 and
    /// PodesiAktivnuMisiju.
    /// </summary>
    public int UkupanBrojMisija()
    {
        return spisakZadataka.Length;    
    }

    /// <summary>
    /// Clears the in-memory active flags only; saved counters and completion flags stay. It is
    /// called before PodesiAktivnuMisiju marks the current set.
    /// </summary>
    public void ResetujSveMisije()
    {
        for(int i=0; i < spisakZadataka.Length; i++)
        {
            spisakZadataka[i].aktivnaMisija = false;
        }
    }

    public void PodesiAktivnuMisiju(int misija)
    {
        spisakZadataka[misija].aktivnaMisija=true;
    }


	/// <summary>
	/// Presence of the key alone means complete; its value is not checked.
	/// </summary>
	private bool DaLiJeIspunjenaMisija(int zad)
	{  
	    if (PlayerPrefs.HasKey("zadatak"+zad.ToString())) 
		   return true;

	    return false;
	}




	/// <summary>
	/// Subclass of the Malee reorderable array that lets the [Reorderable] attribute draw the
	/// mission list in the inspector.
	/// </summary>
	[Serializable]
	public class ZadaciFinalno : ReorderableArray<Zadaci>{ }


}
