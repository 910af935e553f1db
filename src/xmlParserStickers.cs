/*
 * Localizes a set of TextMesh labels from an XML TextAsset. The file is loaded from Resources at
 * Lokalizacija/StickersCollection/ plus the language stored under the jezik PlayerPrefs key, which
 * defaults to Engleski. Each child of the document's first node holds one string as inner text and
 * a scale as its first attribute, and a label's xmlIndex picks the child. Start applies the
 * language only if that file exists, and later enables reapply it only when the stored language
 * has changed. Fonts and materials switch by language, and Arapski text goes through ArabicFixer
 * after it is assigned.
 */
using System;
using System.Xml;
using Malee;
using UnityEngine;
using ArabicSupport;
using System.Text;

public class xmlParserStickers : MonoBehaviour
{

    [System.Serializable]
    public class TextElementList : ReorderableArray<Texts> { }

    /// <summary>
    /// One label entry: the TextMesh sits on textTransform and xmlIndex selects the XML child.
    /// textScale receives the parsed scale, and lokalizuj only decides whether the text is
    /// replaced; the scale is applied either way.
    /// </summary>
    [System.Serializable]
    public class Texts
    {
        public Transform textTransform;
        [TextArea(3, 10)]
        public string description = string.Empty;
        public int xmlIndex;
        public float textScale = 1;
        public bool lokalizuj = true;
    }

    public Font specijalniFont;
    public Material specijalniFontMaterijal;
    public Font StandardFont;
    public Material StandardFontMat;
    public Font thaiFont;
    public Material ThaiMat;
    int brojPom;

    [Reorderable]
    public TextElementList texts;

    TextAsset aset;
    private static string pathToLocalizationFile = "Lokalizacija/StickersCollection/";

    /// <summary>
    /// prviPut becomes true after Start has applied a language. OnEnable checks it because the
    /// first OnEnable runs before Start.
    /// </summary>
    bool prviPut;
    /// <summary>
    /// Set to true once the language file is found; nothing sets it back to false.
    /// </summary>
    bool proveriLokalizaciju;

    string[] ImenaLok = {  "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski",
                                              "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski",
                                               "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski"};

    /// <summary>
    /// The language last applied; OnEnable compares it with PlayerPrefs to detect a change.
    /// </summary>
    string trenutniJezik = string.Empty;


    // Update is called once per frame
    void Update()
    {
    }

    void ProveriLokalizaciju()
    {
        string izabranJezik = PlayerPrefs.GetString("jezik", "Engleski");
        // Only the selected language is checked; if that file is missing, every label stays
        // unchanged.
        if (Resources.Load(pathToLocalizationFile + izabranJezik) != null)
        { proveriLokalizaciju = true; }
    }

    void Start()
    {
        ProveriLokalizaciju();
        if (proveriLokalizaciju)
        {
            PromeniJezik();
            trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
            prviPut = true;
        }

    }

    /// <summary>
    /// Returns false only for Arapski, Japanski, Kineski, Koreanski, Ruski and Vijetnamski.
    /// PromeniJezik gives those StandardFont and every other language except Tajlandski
    /// specijalniFont.
    /// </summary>
    bool ProveriJezikZaFont(string trenutni){
        if (trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" || trenutni == "Koreanski" || trenutni == "Ruski" || trenutni == "Vijetnamski")
        {
            return false;
        }

        return true;
    }

	void OnEnable()
    {
        // Reapplies only after Start has run and only when the stored language differs from
        // trenutniJezik. For example, switching from Engleski to Srpski while this object is
        // disabled updates the labels on the next enable.
        if(proveriLokalizaciju)
        if (trenutniJezik != PlayerPrefs.GetString("jezik", "Engleski") && prviPut)
        {
            PromeniJezik();
            trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
        }
    }

    public void PromeniJezik()
    {
        string izabranJezik = PlayerPrefs.GetString("jezik", "Engleski");
        Debug.Log("*************************** Jezik je *************************** " + izabranJezik);
        float trenutnaSkalaX = 1.0f;

		Vector3 trenutnaSkala = new Vector3 (1f,1f,1f);


        aset = Resources.Load(pathToLocalizationFile + izabranJezik) as TextAsset;
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());
        XmlNode xmlnode = doc.FirstChild;

        // All child texts are copied up front so labels can be assigned by index; the array has
        // one slot per child of the first node.
        string[] trenutniText = new string[doc.FirstChild.ChildNodes.Count];
        for (int i = 0; i < trenutniText.Length; i++)
        {
            trenutniText[i] = xmlnode.ChildNodes[i].InnerText;
        }


        // Tajlandski gets thaiFont and ThaiMat, languages where ProveriJezikZaFont is true get
        // specijalniFont, and the remaining six get StandardFont.
        if (izabranJezik == "Tajlandski")
        { PromeniFontZaTai(); }
        else if (ProveriJezikZaFont(izabranJezik))
        { VratiSpecijalniFont(); }
        else
            if (izabranJezik != "Tajlandski")
        { VartiObicanFont(); }

        for (int i = 0; i < texts.Length; i++)
        {
            // Entries with no transform are skipped; every other entry needs a TextMesh.
            if (texts[i].textTransform == null)
            { continue; }
            else
            {
                if (texts[i].lokalizuj == true)
                {
                    texts[i].textTransform.GetComponent<TextMesh>().text = trenutniText[texts[i].xmlIndex];
                }
                // The first attribute of the node is parsed as a uniform scale. It is parsed with
                // the invariant culture, so "0.8" reads the same on every device.
                trenutnaSkalaX = float.Parse(xmlnode.ChildNodes[texts[i].xmlIndex].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                // For an attribute of "1.25", localScale becomes (1.25, 1.25, 1.25) and textScale
                // stores 1.25, even when lokalizuj is false.
                texts[i].textScale = trenutnaSkalaX;
                texts[i].textTransform.localScale = new Vector3(trenutnaSkalaX, trenutnaSkalaX, trenutnaSkalaX);
            }
        }

        // This runs after all texts are set so the fixer works on the new strings. It changes
        // every entry that has a transform, whether lokalizuj is set or not.
        if (izabranJezik == "Arapski")
        { SrediArapskiObicni(); }

        PodesiFontZaPrikazDijamanata();
    }

    /// <summary>
    /// Each font method sets both the TextMesh font and its Renderer material on every entry with a
    /// transform.
    /// </summary>
    void PromeniFontZaTai(){
        string izabranJezik = PlayerPrefs.GetString("jezik", "Engleski");
        for (int i = 0; i < texts.Length; i++)
        {
            if (texts[i].textTransform == null)
            { continue; }
            else
            {
                texts[i].textTransform.GetComponent<TextMesh>().font = thaiFont;
                texts[i].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material = ThaiMat;
            }
        }
    }

    void VartiObicanFont(){
        for (int i = 0; i < texts.Length; i++)
        {
            if (texts[i].textTransform == null)
            { continue; }
            else
            {
                texts[i].textTransform.GetComponent<TextMesh>().font = StandardFont;
                texts[i].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material = StandardFontMat;
            }
        }
    }

    void VratiSpecijalniFont()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            if (texts[i].textTransform == null)
            { continue; }
            else
            {
                texts[i].textTransform.GetComponent<TextMesh>().font = specijalniFont;
				texts[i].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material = specijalniFontMaterijal;
            }
        }
    }

    void SrediArapskiObicni()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            if (texts[i].textTransform == null)
            { 
                continue; 
            }
            else
            {
                texts[i].textTransform.GetComponent<TextMesh>().text = ArabicFixer.Fix(texts[i].textTransform.GetComponent<TextMesh>().text);
            }
        }
    }


    void PodesiFontZaPrikazDijamanata(){
        for(int i = 4; i < 18; i++){

        }
    }

    /// <summary>
    /// Reloads and parses the whole file on every call and returns the first-attribute scale of
    /// child arg; the child's text is only logged.
    /// </summary>
    public float VratiVelicinu(int arg)
    {
        float trenutnaSkalaX = 1.0f;
        string izabranJezik = PlayerPrefs.GetString("jezik", "Engleski");

        aset = Resources.Load(pathToLocalizationFile + izabranJezik) as TextAsset;
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());
        XmlNode xmlnode = doc.FirstChild;

        trenutnaSkalaX = float.Parse(xmlnode.ChildNodes[arg].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
        string trenutniText = xmlnode.ChildNodes[arg].InnerText;
        Debug.Log("Tekst je " + trenutniText);
        return trenutnaSkalaX;
    }

    /// <summary>
    /// Returns the inner text of child arg for the current language, passed through ArabicFixer for
    /// Arapski. VratiMiTekst2 does the same.
    /// </summary>
    public string VratiMiTekst(int arg)
    {
        float trenutnaSkalaX = 1.0f;
        string izabranJezik = PlayerPrefs.GetString("jezik", "Engleski");

        aset = Resources.Load(pathToLocalizationFile + izabranJezik) as TextAsset;
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());
        XmlNode xmlnode = doc.FirstChild;

        string trenutniText = xmlnode.ChildNodes[arg].InnerText;

        if (izabranJezik == "Arapski")
        {
            trenutniText = ArabicFixer.Fix(trenutniText);
        }

        return trenutniText;
    }

    public string VratiMiTekst2(int arg)
    {
        string izabranJezik = PlayerPrefs.GetString("jezik", "Engleski");

        aset = Resources.Load(pathToLocalizationFile + izabranJezik) as TextAsset;
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());
        XmlNode xmlnode = doc.FirstChild;

        string trenutniText = xmlnode.ChildNodes[arg].InnerText;

        if (izabranJezik == "Arapski")
        {
            trenutniText = ArabicFixer.Fix(trenutniText);
        }

        return trenutniText;
    }
}
