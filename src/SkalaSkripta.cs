/*
 * On enable it activates the first velicinaModela entries of crte (default 1) and triggers
 * AnimirajSe on the last one activated. A value of 3 activates crte 0 to 2 and animates crte[2].
 * With 0 or less the loop is skipped and crte[0] still gets the trigger.
 */
using UnityEngine;
 
public class SkalaSkripta : MonoBehaviour {
	public GameObject[] crte;

 	void OnEnable () {
		int brojac = PlayerPrefs.GetInt("velicinaModela",1);
		int poMetku = 0;
		for(int x = 0; x < brojac; x++){
			crte[x].SetActive(true);
			poMetku = x;		 	
		  }
		crte[poMetku].GetComponent<Animator>().SetTrigger("AnimirajSe");	 
	  }
}
