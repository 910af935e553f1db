/*
 * Runs the mission screen's input: it builds the mission buttons when enabled and destroys them
 * when disabled. Touches are turned into raycasts through the HUD camera, and a click counts only
 * when press and release hit the same object name. Clicking a collect button locks further clicks,
 * waits half a second, asks KontrolaZadataka to pay the reward, and then unlocks.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Facebook.Unity;

public class MisijaEkran : MonoBehaviour {

    public Camera HudCamera;
    private string rez2dKamera;
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    /// <summary>
    /// Set while a reward collection is pending, so close and collect clicks are ignored until it
    /// finishes.
    /// </summary>
    private bool blokirajKlik = false;
    private bool jednomPozovi = true;
    /// <summary>
    /// Name of the object under the last press, kept so the release clears the pressed state on
    /// that object even if the pointer moved.
    /// </summary>
    private string pom = string.Empty;
	
	void Start(){
		
	}

    void OnEnable(){
        KontrolaZadataka.kontrolaMisija.PodesiSveMisije();    
        blokirajKlik = false;    
    }

    void OnDisable(){
        KontrolaZadataka.kontrolaMisija.UnistiSveElemente();
    }

    // Update is called once per frame
    void Update (){

        //UPDATE ZA HUD 2D KAMERU
        if(Input.GetKeyUp(KeyCode.Escape) && !Konstante.prikazanNativeInterstitial){
            // With Chartboost enabled, Escape only sends SkloniChartboost and does not leave the
            // screen.
            if (Konstante.Chartboost)
            {
                if(GameObject.Find("Komunikacija") != null){
                   GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");                
                }
            }else{
                if (blokirajKlik){

                }else{
                    kontrolaProtoka.UpaliPrethodnuSobu();
                }
            }
        }else if(Input.GetKeyUp(KeyCode.K)){
           
            KontrolaZadataka.kontrolaMisija.TestFunkcijaOtkljucajTri();
        }
        if(Input.GetMouseButtonDown(0)){
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if(Input.GetMouseButtonUp(0)){
            string rezMisijaKamera = RaycastFunct2DCamera(Input.mousePosition);
            // A press and release over empty space give two empty names that match, but an empty
            // name triggers no action.
            if(rez2dKamera == rezMisijaKamera){
                KlikNa2DObjekat(rezMisijaKamera);
            }
            AnimacijaDugmeta(rez2dKamera, 1); 
        }       
	}

    private void KlikNa2DObjekat(string imeObjekta){
        if(imeObjekta == "CloseDugme"){
            if(blokirajKlik){
            }else{
                kojiZvuk.PustiZvukInterface(0);
                kontrolaProtoka.UpaliPrethodnuSobu();
            }
        }else if(imeObjekta.Contains("CollectDugme")){
            if(blokirajKlik){
                
            }else{                 
                blokirajKlik = true;
                // Strips the 12-character CollectDugme prefix, so CollectDugme4 gives mission 4.
                int iskomak = int.Parse(imeObjekta.Substring(12));
                if(GameObject.Find(imeObjekta) != null && GameObject.Find(imeObjekta).GetComponent<Animator>() != null){
                    GameObject.Find(imeObjekta).GetComponent<Animator>().SetBool("dugmeCollectPritisnuto", true);
                }
                StartCoroutine("PokupiNagradu", iskomak);
                kojiZvuk.PustiZvukInterface(0);
            }
        }else if(imeObjekta == "CloseDuggme"){
            if(blokirajKlik){
                
            }else{
                kojiZvuk.PustiZvukInterface(0);
                kontrolaProtoka.UpaliPrethodnuSobu();
            }
        }
    }

    IEnumerator PokupiNagradu(int pom){
        yield return new WaitForSeconds(0.5f);
        KontrolaZadataka.kontrolaMisija.PokupiNagraduZaMisiju(pom);
        // Unlocks clicks only after the reward call has returned.
        blokirajKlik = false;
    }

    private void AnimacijaDugmeta(string arg, int on){
        if(on == 0){
            pom = arg;
            if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }else{
            if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    // sve sekvence koda za 2d dugmice
    private string RaycastFunct2DCamera(Vector3 tach){
        RaycastHit hit;
        // The ray is cast up to 30 units, and the name of the first object hit is returned, or an
        // empty string when nothing is hit.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if(Physics.Raycast(ray, out hit, 30.0f)){
            return hit.transform.name;
        }
        return string.Empty;
    }
}
