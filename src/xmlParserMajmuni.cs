/*
 * Loads the XML localization for the language stored in PlayerPrefs under jezik (Engleski by
 * default) and picks a font and material for it. It fills each TextMesh in Tekstovi with the text
 * of one selected child of the root node and scales it by that node's first attribute. Arabic text
 * is then reshaped with ArabicFixer. PromeniJezik runs at Start and is public, so it can be called
 * again.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;
using ArabicSupport;

public class xmlParserMajmuni : MonoBehaviour {

	public Font specijalniFont;
	public Material specijalniFontMaterijal;
	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	public Font taiFont;
	public Material taiMaterijal;

	public TextMesh[] Tekstovi;

	TextAsset aset;

	string[] ImenaLok= new string[]{ 
		"Engleski",
		"Francuski",
		"Spanski",
		"Ruski",
		"Portugalski",
		"Nemacki",
		"Arapski",
		"Holandski",
		"Turski",
		"Danski",
		"Italijanski",
		"Vijetnamski",
		"Malezijski",
		"Indonezanski",
		"Tajlandski",
		"Poljski",
		"Srpski",
		"Hrvatski",
		"Kineski",
		"Norveski",
		"Svedski",
		"Japanski",
		"Ceski",
		"Koreanski",
		"Madjarski",
		"Rumunski"
	};
	/// <summary>
	/// These are child indices in the root of the localization file, paired by position with
	/// Tekstovi. For example, Tekstovi[0] gets child 31. Tekstovi needs at least 13 entries.
	/// </summary>
	int[] brojkeZaTekstove = new int[]{31, 32, 33, 1, 2, 3, 0, 68, 27, 54, 70, 71,28
	};
	int brojPom;

	void Update()
	{
		
	}
	void Start () {
		PromeniJezik ();
	}

	/// <summary>
	/// Returns false for the six listed languages, which get ObicanFont. Every other language
	/// except Thai gets specijalniFont.
	/// </summary>
	bool ProveriJezikZaFont(string trenutni)
	{
		if (trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" || trenutni == "Koreanski" || trenutni == "Ruski" || trenutni == "Vijetnamski") {
			return false;
		} 
		return true;
	}



	public void PromeniJezik()
	{

		string trenutni = PlayerPrefs.GetString ("jezik", "Engleski");
		Debug.Log("Jezik je  " + trenutni);

		float broj = 1f;
		Vector3 scale = new Vector3 (1f, 1f, 1f);

		// Needs a TextAsset in Resources named exactly like the stored language string, such as
		// Engleski.
		aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + trenutni);
		
		XmlDocument Dokument = new XmlDocument ();
		Dokument.LoadXml (aset.ToString());
		
		// FirstChild is used as the root, so the file must begin directly with its root element,
		// not with an XML declaration or comment.
		XmlNode koren=Dokument.FirstChild;
		
		if (trenutni == "Tajlandski") {
			PromeniFontZaTai ();
		}
		else if (ProveriJezikZaFont (trenutni)) {
			VratiSpecijalniFont();
		} else if (trenutni != "Tajlandski")
		{
			VartiObicanFont();
		}
		
		for(int i= 0; i< brojkeZaTekstove.Length; i++){

			Tekstovi[i].text = koren.ChildNodes[brojkeZaTekstove[i]].InnerText;
			
			// The first attribute of each node holds a uniform scale factor parsed as a float
			// under the invariant culture.
			broj = float.Parse(koren.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
			// The same factor goes on all three axes, so an attribute value of 0.8 gives a local
			// scale of (0.8, 0.8, 0.8).
			scale.x = broj;
			scale.y = broj;
			scale.z = broj;
			Tekstovi[i].transform.localScale = scale; 
			
			
		}

		// The Arabic fix must follow the text assignment, because it rewrites the text already
		// placed in each TextMesh.
		if (trenutni == "Arapski") {
			SrediArapskiObicni();
		}
	}

	void VratiSpecijalniFont()
	{
		// Unlike the other font methods, this one loops over all of Tekstovi, not just the first
		// 13 entries.
		for (int i = 0; i < Tekstovi.Length; i++) {
			Tekstovi[i].font = specijalniFont;
			Tekstovi[i].GetComponent<Renderer>().material = specijalniFontMaterijal;
		}
	}
	
	void PromeniFontZaTai()
	{
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi[i].font = taiFont;
			Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
		}
	}
	
	void VartiObicanFont()
	{
		for(int i = 0; i < brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
		}
	}

	void SrediArapskiObicni()
	{
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].text = ArabicFixer.Fix (Tekstovi [i].text);
		}
	}
}
