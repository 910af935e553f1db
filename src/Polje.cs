using UnityEngine;

//Skripta na poljima table


public class Polje : MonoBehaviour {

	//Polazi se od toga da se ne zna ko je prvo stavljen u polje da li X ili O
	public static int Stanje = 0;


	//Svako polje, 9 polja ima svoj redni broj
	public int BrojPolja;
	
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		
	}
}
