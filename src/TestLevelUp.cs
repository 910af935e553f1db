/*
 * Turns taps on HUD objects into test actions. A press raycasts from HudCamera and remembers the
 * hit object's name, and a release counts as a click only when it hits that same name. A click
 * either asks LevelKontroler to raise the level or adds a level-dependent amount through
 * KontrolaEnergija.
 */
using UnityEngine;

public class TestLevelUp : MonoBehaviour {

    public Camera HudCamera;
    string rez2dKamera;
    string pom = string.Empty;

 
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)){
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		}
        else
             if (Input.GetMouseButtonUp(0))
        {
            string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
            // If both press and release hit nothing, both names are empty and equal, so
            // KlikNa2DObjekat runs with an empty name and matches no button.
            if (rez2dKamera == rez2dKameraUp)
                KlikNa2DObjekat(rez2dKameraUp);
            AnimacijaDugmeta(rez2dKamera, 1);
        }
	}

	void KlikNa2DObjekat (string imeObjekta){
        if (imeObjekta == "TestLevelUpDugme")
        {
            GameObject.Find("LevelKontroler").SendMessage("PovecavaLevelPosleTutoriala");
        }

        if(imeObjekta == "TestXPDugme")
        {
            // The amount goes by level tier: below 2 gives 20, 2–5 gives 40, 6–15 gives 70, 16–21
            // gives 110, and 22 and up gives 230. For example, level 10 fails the first two tests
            // and passes level < 16, giving 70.
            int vrednost = 20;
            if (Konstante.level < 2)
            {
                vrednost = 20;
            }
            else if(Konstante.level < 6)
            {
                vrednost = 40;
            }else if(Konstante.level < 16)
            {
                vrednost = 70;
            }else if(Konstante.level < 22)
            {
                vrednost = 110;
            }else
            {
                vrednost = 230;
            }
            GameObject.Find("KontrolaEnergija").SendMessage("DodajEnergijuDnevna", vrednost);
        }
	}

	/// <summary>
	/// When on is 0, arg is stored in pom and dugmePritisnuto is set to true; any other value
	/// ignores arg and clears the bool on the stored object, so the release always turns off the
	/// button that was pressed.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on){

		if (on == 0) {
			pom = arg;
			if(GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>() != null)
				GameObject.Find (pom).GetComponent<Animator>().SetBool ("dugmePritisnuto",true);
		} else {
			if(GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>() != null)
				GameObject.Find (pom).GetComponent<Animator>().SetBool ("dugmePritisnuto",false);
		}
		
	}

	string RaycastFunct2DCamera(Vector3 tach){ 
		
		RaycastHit hit; 
        //vrednost je usled promene odnosa skaliranja izmedju game ekrana u editoru i na fabs itd izmednu 0.0 8.0 -> 0.0 4.71
        Ray ray = HudCamera.ScreenPointToRay(tach + 4.71f * Vector3.forward);
        // The ray reaches 30 units; the method returns the hit transform's name, or an empty
        // string when nothing is hit.
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
	}
}
