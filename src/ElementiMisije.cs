/*
 * Plain data record for one mission: text index, progress counts, and reward kind and amount.
 */
using UnityEngine;

public class ElementiMisije {

	public string ime_zadatka;
	public int xmlBroj;
	public bool viseZadataka;
	public int brojMisijaKojeTrebaIzvrsiti;
	public int brojZavrsenihMisija;
	public int brojNovcica;
	public MisijeGlavnaKontrola.tipNagradeZaMisije tipNagrade;
	


}
