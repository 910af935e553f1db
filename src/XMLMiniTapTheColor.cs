/*
 * Localizes the minigame's text meshes on Start. The language saved under jezik, Engleski when
 * missing, selects an XML file in Resources. A font set is chosen for that language, and each text
 * takes its string and uniform scale from one node of that file. Arabic text is then reshaped with
 * ArabicFixer.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;
using ArabicSupport;

public class XMLMiniTapTheColor : MonoBehaviour {

    public Font specijalniFont;
    public Material specijalniFontMaterijal;

    public Font ObicanFont;
    public Material ObicanFontMaterijal;

    public Font taiFont;
    public Material taiMaterijal;

    public TextMesh[] Tekstovi;

    TextAsset aset;

    int brojPom = 0;
    /// <summary>
    /// Child-node positions in the language file for each Tekstovi entry by index, e.g. Tekstovi[4]
    /// reads node 68; every language file must keep these positions, and Tekstovi needs at least 12
    /// entries.
    /// </summary>
    int[] brojkeZaTekstove = { 0, 1, 2, 3, 68, 54, 27, 72, 47,70,71, 28 };

    string[] ImenaLok = { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki","Arapski","Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski",
        "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski"};


    void Start()
    {
        PromeniJezik();
    }

    void Update ()
    {

    }

    bool ProveriJezikZaFont(string trenutni)
    {
        // False selects ObicanFont; every other language except Tajlandski gets specijalniFont.
        if (trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" || trenutni == "Koreanski" || trenutni == "Ruski" || trenutni == "Vijetnamski")
            return false;
        else
            return true;
    }

    void PromeniJezik()
    {

        string preueziTrenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");

        Debug.Log("Jezik je " + preueziTrenutniJezik);

        float Prosledi;
        Vector3 pozicija = new Vector3(1f, 1f, 1f);

        aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + preueziTrenutniJezik);

        XmlDocument xmlDoc = new XmlDocument();
        // With a null resolver no external resources are fetched while parsing.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(aset.ToString());

        XmlNode root = xmlDoc.FirstChild;

        // Tajlandski is tested first because ProveriJezikZaFont returns true for it.
        if (preueziTrenutniJezik == "Tajlandski")
        {
            PromeniFontZaTai();
        }
        else if(ProveriJezikZaFont(preueziTrenutniJezik))
        {
            VratiSpecijalniFont();
        }
        else if (preueziTrenutniJezik != "Tajlandski")
        {
            VartiObicanFont();
        }

        //prolazi kroz sve tekstove i podesava nove vrednosti
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = root.ChildNodes[brojkeZaTekstove[i]].InnerText;
            // The first attribute of each node is the text's uniform scale; float.Parse uses the
            // invariant culture, so the dot in the XML is read the same on every device.
            Prosledi = float.Parse(root.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
            pozicija.x = Prosledi;
            pozicija.y = Prosledi;
            pozicija.z = Prosledi;
            Tekstovi[i].transform.localScale = pozicija;
        }

        //dodatak za arapski za noramalan font ( ne zelene)
        if (preueziTrenutniJezik == "Arapski")
            SrediArapskiObicni();

    }

    void VratiSpecijalniFont()
    {
        // Covers all of Tekstovi, while the other font setters cover only the first
        // brojkeZaTekstove.Length entries.
        for (int i = 0; i < Tekstovi.Length; i++)
        {
            Tekstovi[i].font = specijalniFont;
            Tekstovi[i].GetComponent<Renderer>().material = specijalniFontMaterijal;
        }
    }

    void PromeniFontZaTai()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
        }
    }

    void VartiObicanFont()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
        }
    }

    void SrediArapskiObicni()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            // Reshapes the text already loaded from XML, so it must run after the loop in
            // PromeniJezik.
            Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
        }
    }


}
