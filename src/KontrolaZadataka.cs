/*
 * Builds and maintains the scrolling list of mission buttons and settles mission rewards, with
 * mission state stored only as PlayerPrefs key presence. A shared cursor, NovibrojMisije, walks
 * through the missions so that each DodajJednoDugme call adds a button for the next uncollected
 * one. PodesiSveMisije resets that cursor and fills up to three buttons. Collecting a reward marks
 * it in PlayerPrefs, pays out through the coin controller, and then a coroutine removes that
 * button, adds the next one, re-lays the list and refreshes the active set and the pending-reward
 * indicators.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KontrolaZadataka : MonoBehaviour {

    /// <summary>
    /// Singleton reached by MisijaEkran; Awake keeps the first instance and destroys any later one.
    /// </summary>
    public static KontrolaZadataka kontrolaMisija;
    public CoinsKontroler kontrolaNovcica;
    public xmlParserKojiVracaTekst xmlParser;
    private List<ElementiMisije> elementiMisije;
    public Transform sliderHolder;
    public GameObject[] brojNeSakupljenihMisija;

    
    private int zadnjaMisija;
    private int NovibrojMisije;
    private int indeks;
    

    void Awake(){       
        if(kontrolaMisija != null){
            Destroy(this.gameObject);
        }else{
            kontrolaMisija = this;
        }      
    }

    public void TestFunkcijaOtkljucajTri(){
    }
    
    //podesava misije u zavisnosti od broja koje su otkljucane
    public void PodesiMisije(){              
        PodesiAktivneMisije();
        ProveriZavrseneMisije();
    }    

    /// <summary>
    /// Clears every mission's active flag in MisijeGlavnaKontrola, then re-marks the first three
    /// missions, by index, whose reward is not yet collected.
    /// </summary>
    void PodesiAktivneMisije(){
        if(MisijeGlavnaKontrola.kontrolaMisija == null){
            return;
        }
        MisijeGlavnaKontrola.kontrolaMisija.ResetujSveMisije();
        int brojac = 0;
        for(int i = 0; i < MisijeGlavnaKontrola.kontrolaMisija.UkupanBrojMisija(); i++){
            // brojac caps the active set at three, so with missions 0 and 1 collected, missions 2,
            // 3 and 4 become active.
            if(!DaLiJePokupioNagradu(i) && brojac < 3){
                brojac++;           
                MisijeGlavnaKontrola.kontrolaMisija.PodesiAktivnuMisiju(i);
            }
        }
    }
    
    /// <summary>
    /// Counts missions that are completed but not yet collected and shows every indicator object if
    /// there is at least one, hiding them all otherwise.
    /// </summary>
    public void ProveriZavrseneMisije(){
        if(MisijeGlavnaKontrola.kontrolaMisija == null){
            return;
        }
        int brojIspunjenih = 0;
        for(int i = 0; i < MisijeGlavnaKontrola.kontrolaMisija.UkupanBrojMisija(); i++){
            if(DaLiJeIspunjenaMisija(i) && !DaLiJePokupioNagradu(i)){
                Debug.Log("Ispunjena Misija: " + i);
                brojIspunjenih += 1;
            }
        }
        if(brojIspunjenih > 0){
            for(int i = 0; i < brojNeSakupljenihMisija.Length; i++){
                brojNeSakupljenihMisija[i].gameObject.SetActive(true);
            }
        }else{
            for(int i = 0; i < brojNeSakupljenihMisija.Length; i++){
                brojNeSakupljenihMisija[i].gameObject.SetActive(false);
            }
        }
    }

    
    /// <summary>
    /// Resets the cursor, counts uncollected missions and caps that count at three, then calls
    /// DodajJednoDugme that many times so each call advances to the next uncollected mission before
    /// the buttons are laid out.
    /// </summary>
    public void PodesiSveMisije(){
        NovibrojMisije = 0;
        int brojAktivnih = 0;
        
        if(MisijeGlavnaKontrola.kontrolaMisija == null){
            return;
        }

        for(int i = NovibrojMisije; i < MisijeGlavnaKontrola.kontrolaMisija.UkupanBrojMisija(); i++){
            if(!DaLiJePokupioNagradu(i)){
                brojAktivnih += 1;
            }
        }
        if(brojAktivnih > 3){
            brojAktivnih = 3;
        }
        for(int i = 0; i < brojAktivnih; i++){
            DodajJednoDugme();
        }
        SortirajMisije();
    }

    //dodaje jedno dugme pocevsi od brojMisije koja se prosledi u listi za zadatke    
    public void DodajJednoDugme(){

        if(MisijeGlavnaKontrola.kontrolaMisija == null){
            return;
        }

        // Moves the cursor to the first uncollected mission at or after it: with missions 0 and 1
        // collected and the cursor at 0, it steps to 1, then 2, and stops at 2. If all remaining
        // missions are collected, it ends at the total count.
        for(int i = NovibrojMisije; i < MisijeGlavnaKontrola.kontrolaMisija.UkupanBrojMisija(); i++){
            if(DaLiJePokupioNagradu(i)){
                NovibrojMisije += 1;
            }else{
                NovibrojMisije = i;
                break;
            }
        }

        // brojJos is zero when nothing uncollected remains from the cursor onward, which blocks
        // adding a button for the out-of-range cursor.
        int brojJos = 0;
        for(int i = NovibrojMisije; i < MisijeGlavnaKontrola.kontrolaMisija.UkupanBrojMisija(); i++){
            if(!DaLiJePokupioNagradu(i)){
                brojJos += 1;
            }
        }

        // Buttons are named by mission index, so a matching child name means this mission already
        // has a button and must not be duplicated.
        bool vecPostavljenaMisija = false;
        string vratiIme = "MisijaDugme" + NovibrojMisije.ToString();
        for(int i = 0; i < sliderHolder.childCount; i++){
                if(sliderHolder.GetChild(i).gameObject.name == vratiIme){
                vecPostavljenaMisija = true;
                break;
            }
        }

        if(brojJos > 0 && !vecPostavljenaMisija){
            DodajDugme(NovibrojMisije);
        }
       

        // Advances past the mission just handled and wraps to 0 after the last index, so the next
        // call scans from the start again.
        NovibrojMisije += 1;
        if(NovibrojMisije > MisijeGlavnaKontrola.kontrolaMisija.UkupanBrojMisija() - 1){
            NovibrojMisije = 0;
        }
    }

    /// <summary>
    /// Loads the button prefab from Resources and names it MisijaDugme plus the index so later
    /// lookups by name find it. It fills in the text, reward and progress from the mission record.
    /// </summary>
    void DodajDugme(int brojMisije){
        GameObject dugme =(GameObject)Instantiate(Resources.Load("Misije/DugmeMisije"));
        dugme.gameObject.name = "MisijaDugme" + brojMisije.ToString();
        dugme.transform.parent = sliderHolder.transform;

        ElementiMisije elementMisije = MisijeGlavnaKontrola.kontrolaMisija.VratiElementeMisije3(brojMisije);
        dugme.GetComponent<PodesiDugmeZaMisije>().PodesiImeMisije(xmlParser.VratiMiTekstMisijeBezEntera(elementMisije.xmlBroj));

        string collectTxt = xmlParser.VratiMiTekstInterfejs(204);
        string rewardTxt = xmlParser.VratiMiTekstInterfejs(196);

        dugme.GetComponent<PodesiDugmeZaMisije>().LokalizujRewardICollect(rewardTxt, collectTxt);
        dugme.GetComponent<PodesiDugmeZaMisije>().PodesiNagradu(elementMisije.tipNagrade, elementMisije.brojNovcica);

        // MisijaEkran recovers the index from this name by cutting off its first 12 characters,
        // the length of CollectDugme.
        dugme.GetComponent<PodesiDugmeZaMisije>().PodesiCollectDugme("CollectDugme" + brojMisije.ToString());

        // iskomak holds the required count and trebaDaSe the completed count, both as floats so
        // the ratio below is not integer division.
        float iskomak = elementMisije.brojMisijaKojeTrebaIzvrsiti;
        float trebaDaSe = elementMisije.brojZavrsenihMisija;

        // The collect graphic is enabled only when the completion key exists, the reward is
        // uncollected and the counts match exactly.
        if(DaLiJeIspunjenaMisija(brojMisije) && !DaLiJePokupioNagradu(brojMisije)){                
            if(trebaDaSe == iskomak){
                dugme.GetComponent<PodesiDugmeZaMisije>().PodesiGrafiku(true);              
            }else{
                dugme.GetComponent<PodesiDugmeZaMisije>().PodesiGrafiku(false);
            }
        }else{
            dugme.GetComponent<PodesiDugmeZaMisije>().PodesiGrafiku(false);            
        }

        dugme.GetComponent<PodesiDugmeZaMisije>().PodesiLoaderOdnosTekst(trebaDaSe + " / " + iskomak);
        // With 2 of 5 done the bar gets 0.4 and the label reads 2 / 5.
        float pom = trebaDaSe / iskomak;
        dugme.GetComponent<PodesiDugmeZaMisije>().PodesiLoaderBar(pom);
        Debug.Log("PodesiLoaderBar : " + pom + " zamisiju: " + brojMisije);
    }

    float YPoz = -20f;
    void SortirajMisije(){
        for(int i = 0; i < sliderHolder.childCount; i++){
            // Stacks the buttons 71 units apart from y = -20, so child 2 sits at -162. The scale
            // is reset because reparenting can leave it altered.
            sliderHolder.GetChild(i).GetComponent<RectTransform>().localPosition = new Vector3(-178f, YPoz- i*71f, 0f);            
            sliderHolder.GetChild(i).GetComponent<RectTransform>().localScale = Vector3.one;            
        }
    }

    public void PokupiNagraduZaMisiju(int misija){
        // Only the key's presence is ever checked, so the stored value does not matter.
        PlayerPrefs.SetString("pokupioNagradu" + misija.ToString(), "sss");
        string vratiIme = "MisijaDugme" + misija.ToString();
        int pom = 0;
        // If no child matches the name, pom stays 0 and the first button is used.
        for(int i = 0; i < sliderHolder.childCount; i++){			
				if(sliderHolder.GetChild(i).gameObject.name == vratiIme){
                pom = i;
                break;
            }
        }

        sliderHolder.GetChild(pom).GetComponent<Animator>().SetBool("prikaziMisijeDugme", false);
        
        // brojNovcica is the reward amount for either diamonds or coins; other reward kinds pay
        // nothing here.
        ElementiMisije elementMisije = MisijeGlavnaKontrola.kontrolaMisija.VratiElementeMisije3(misija);

        //DA LI DODAJE NOVCIC ILI DIJAMANT
        Debug.Log("ovo se menja da dodaje dijamante i kesice");

        if(elementMisije.tipNagrade == MisijeGlavnaKontrola.tipNagradeZaMisije.Dijamanti){
            kontrolaNovcica.PovecajBrojDijamanata(elementMisije.brojNovcica);
        }else if(elementMisije.tipNagrade == MisijeGlavnaKontrola.tipNagradeZaMisije.Novcici){
            kontrolaNovcica.PovecajBrojKoina(elementMisije.brojNovcica);
        }else{
            Debug.Log("ovde dodaj kesicu");
        }
        
        // Passes the child index rather than the mission, so the coroutine removes the button
        // found here.
        StartCoroutine("SortirajElemente", pom);
        
    }

    IEnumerator SortirajElemente(int arg){
        // The transform is captured before the wait so the same button is removed after its hide
        // animation has had 0.3 seconds.
        Transform dugmeZaBrisanje = sliderHolder.GetChild(arg);
        yield return new WaitForSeconds(0.3f);
        if(dugmeZaBrisanje != null){
            Destroy(dugmeZaBrisanje.gameObject);
        }
        // Destroy takes effect only at the end of the frame, so this short wait lets the removed
        // button leave the hierarchy before the name check and layout run.
        yield return new WaitForSeconds(0.001f);
        DodajJednoDugme();
        SortirajMisije();
        PodesiAktivneMisije();
        ProveriZavrseneMisije();
    }

    /// <summary>
    /// Stops any pending removal by name, which works because it was started by name, then destroys
    /// every button.
    /// </summary>
    public void UnistiSveElemente(){
        StopCoroutine("SortirajElemente");
        ProveriZavrseneMisije();
        for(int i = 0; i < sliderHolder.childCount; i++){
            Destroy(sliderHolder.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Completion and collection are both read only from PlayerPrefs key presence for the mission
    /// index.
    /// </summary>
    private bool DaLiJeIspunjenaMisija(int zad){ //da li misija ostvarena nezavisno od toga da li je pokupio nagradu
        if(PlayerPrefs.HasKey("zadatak" + zad.ToString())){
            return true;
        }else{
            return false;
        }
    }

    private bool DaLiJePokupioNagradu(int zad){
        if(PlayerPrefs.HasKey("pokupioNagradu" + zad.ToString())){
            return true;
        }else{
            return false;
        }
    }

    void OnApplicationPause(bool paused){
    }
}
