using UnityEngine;


 //Skripta koja kontrolise 1P verziju IksOks igre: igrac je X, telefon igra O
public class Manager1P : Manager2P{

	void Awake () {
		//Statistika protiv telefona se cuva pod svojim kljucevima
		verzija = "Single";
	}

	//Kad je O na potezu a igra nije zavrsena, telefon stavlja O na slucajno prazno polje
	void LateUpdate () {

		if (!Igrac1 && !Poruka.activeSelf) {

			int polje;
			do {
				polje = Random.Range (0, 9);
			} while (Stanje [polje] != -1);

			Unesi (polje, 1);
		}
	}
}
