/*
 * Localizes UI Text components the way xmlParserStickers does for TextMesh: it uses the same
 * Resources path, jezik key, Start and OnEnable checks, and font choice per language. It differs
 * in three ways: it swaps fonts without materials, never applies the XML scale to labels, and runs
 * ArabicFixer only on entries with lokalizujText set. The public getters reload and parse the file
 * on each call.
 */
using System;
using System.Xml;
using Malee;
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
using System.Text;

public class xmlParserStickersUI : MonoBehaviour
{

    [System.Serializable]
    public class TextElementList : ReorderableArray<Texts> { }

    /// <summary>
    /// One Text entry: xmlIndex picks the XML child, and lokalizujText decides whether the text is
    /// replaced. Fonts change regardless.
    /// </summary>
    [System.Serializable]
    public class Texts
    {
        public Transform textTransform;
        [TextArea(3, 10)]
        public string description = string.Empty;
        public int xmlIndex;
        public bool lokalizujText = true;
    }

    public Font specijalniFont;
    public Font StandardFont;
    public Font thaiFont;
    int brojPom;

    [Reorderable]
    public TextElementList texts;

    TextAsset aset;
    private static string pathToLocalizationFile = "Lokalizacija/StickersCollection/";

    /// <summary>
    /// prviPut marks that Start has applied a language, and proveriLokalizaciju marks that the
    /// language file exists.
    /// </summary>
    bool prviPut;
    bool proveriLokalizaciju;

    string[] ImenaLok = {  "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski",
                                              "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski",
                                               "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski"};
    string trenutniJezik = string.Empty;

    // Update is called once per frame
    void Update()
    {
    }

    void ProveriLokalizaciju()
    {
        string izabranJezik = PlayerPrefs.GetString("jezik", "Engleski");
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

    void OnEnable()
    {
        // Skipped on the first enable, which runs before Start sets prviPut. Later enables reapply
        // only after the stored language has changed.
        if (proveriLokalizaciju)
            if (trenutniJezik != PlayerPrefs.GetString("jezik", "Engleski") && prviPut)
            {
                PromeniJezik();
                trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");
            }
    }

    bool ProveriJezikZaFont(string trenutni)
    {
        // Returns false only for the six listed languages, which then get StandardFont in
        // PromeniJezik.
        if (trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" || trenutni == "Koreanski" || trenutni == "Ruski" || trenutni == "Vijetnamski")
        {
            return false;
        }

        return true;
    }

    public void PromeniJezik()
    {
        string izabranJezik = PlayerPrefs.GetString("jezik", "Engleski");
        Debug.Log("*************************** Jezik je *************************** " + izabranJezik);

        aset = Resources.Load(pathToLocalizationFile + izabranJezik) as TextAsset;
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());
        XmlNode xmlnode = doc.FirstChild;

        // Child texts are copied by index; the array has one slot per child of the first node.
        string[] trenutniText = new string[doc.FirstChild.ChildNodes.Count];
        for (int i = 0; i < trenutniText.Length; i++)
        {
            trenutniText[i] = xmlnode.ChildNodes[i].InnerText;
        }


        // Tajlandski gets thaiFont, languages where ProveriJezikZaFont is true get specijalniFont,
        // and the six listed in it get StandardFont.
        if (izabranJezik == "Tajlandski")
        { PromeniFontZaTai(); }
        else if (ProveriJezikZaFont(izabranJezik))
        { VratiSpecijalniFont(); }
        else
            if (izabranJezik != "Tajlandski")
        { VartiObicanFont(); }

        for (int i = 0; i < texts.Length; i++)
        {
            // The check is on the entry, not on textTransform, so every entry needs a transform
            // with a Text component.
            if (texts[i] != null)
            {
                if (texts[i].lokalizujText == true)
                {
                    texts[i].textTransform.GetComponent<Text>().text = trenutniText[texts[i].xmlIndex];
                }
            }
            else
            {
                Debug.LogError("Text fali: " + texts[i].description);
            }
        }

        if (izabranJezik == "Arapski")
        { SrediArapskiObicni(); }
    }

    void PromeniFontZaTai()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            if (texts[i] != null)
            {
                texts[i].textTransform.GetComponent<Text>().font = thaiFont;
            }
        }
    }

    void VartiObicanFont()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            if (texts[i] != null)
            {
                texts[i].textTransform.GetComponent<Text>().font = StandardFont;
            }
        }
    }

    void VratiSpecijalniFont()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            if (texts[i] != null)
            {
                texts[i].textTransform.GetComponent<Text>().font = specijalniFont;
            }
        }
    }

    void SrediArapskiObicni()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            if (texts[i] != null)
            {
                // Only entries whose text was localized are reshaped, so fixed strings in other
                // entries are left as they are.
                if (texts[i].lokalizujText)
                {
                    texts[i].textTransform.GetComponent<Text>().text = ArabicFixer.Fix(texts[i].textTransform.GetComponent<Text>().text);
                }
            }
        }
    }

    /// <summary>
    /// Reloads the file and returns the first-attribute scale of child arg. PromeniJezik does not
    /// apply scales here, so a caller has to apply this value itself.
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
    /// Returns the inner text of child arg, passed through ArabicFixer for Arapski. VratiMiTekst2
    /// behaves the same.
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
