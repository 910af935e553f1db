/*
 * Looks up localised strings and a text size from XML TextAssets under Resources. Every call reads
 * the language name from the PlayerPrefs key jezik, defaulting to Engleski. It then loads
 * Lokalizacija/<folder>/<language>, parses it again and indexes the root's child nodes by arg. The
 * Interfejs, Items and Misije folders each have their own methods, and text for Arapski is passed
 * through ArabicFixer.Fix.
 */
using System.Xml;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class xmlParserText : MonoBehaviour
{
    TextAsset aset;
    private static string pathToLocalizationFile = @"Lokalizacija/Interfejs/";
    private static string pathToLocalizationFile2 = @"Lokalizacija/Items/";
    private static string pathToLocalizationFile3 = @"Lokalizacija/Misije/";

    /// <summary>
    /// Returns only the size; the child's text is logged and then discarded.
    /// </summary>
    public float VratiVelicinu(int arg)
    {
        float velicinaTeksta;
        velicinaTeksta = 1.0f;

        string tekstZaNacitati = PlayerPrefs.GetString("jezik", "Engleski");

        // The resource must exist for the current language; otherwise aset is null and the next
        // ToString call throws.
        aset = Resources.Load(pathToLocalizationFile + tekstZaNacitati) as TextAsset;
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());
        // FirstChild is the root element only if the file begins with it; a leading XML
        // declaration would become FirstChild instead. arg counts all child nodes, comments
        // included, and an index past the end throws.
        XmlNode res = doc.FirstChild;

        // The size comes from the first attribute of the arg-th child of the root, so attribute
        // order in the XML matters; the value is parsed with the invariant culture's decimal separator.
        velicinaTeksta = float.Parse(res.ChildNodes[arg].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
        string mojStr=res.ChildNodes[arg].InnerText;
        Debug.Log("Tekst je " + mojStr);

        return velicinaTeksta;
    }

    public string VratiMiTekst(int arg)
    {
        float velicinaTeksta;
        velicinaTeksta = 1.0f;

        string tekstZaNacitati = PlayerPrefs.GetString("jezik", "Engleski");

        aset = Resources.Load(pathToLocalizationFile + tekstZaNacitati) as TextAsset;
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());
        XmlNode res = doc.FirstChild;

        string mojStr = res.ChildNodes[arg].InnerText;
        // Fix runs only when the stored language is Arapski.
        if(tekstZaNacitati == "Arapski")
        {
            mojStr = ArabicFixer.Fix(mojStr);
        }
        return mojStr;
    }

    public string VratiMiTekstItems(int arg)
    {
        string tekstZaNacitati = PlayerPrefs.GetString("jezik", "Engleski");

        aset = Resources.Load(pathToLocalizationFile2 + tekstZaNacitati) as TextAsset;
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());
        XmlNode res = doc.FirstChild;
        string mojStr = res.ChildNodes[arg].InnerText;
        if (tekstZaNacitati == "Arapski")
        {
            mojStr = ArabicFixer.Fix(mojStr);
        }
        return mojStr;
    }

    public string VratiMiTekstMisije(int arg)
    {
        string tekstZaNacitati = PlayerPrefs.GetString("jezik", "Engleski");

        aset = Resources.Load(pathToLocalizationFile3 + tekstZaNacitati) as TextAsset;
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());
        XmlNode res = doc.FirstChild;
        string mojStr = res.ChildNodes[arg].InnerText;
        if (tekstZaNacitati == "Arapski")
        {
            mojStr = ArabicFixer.Fix(mojStr);
        }
        return mojStr;
    }

    public string VratiMiTekstMisijeBezEntera(int arg)
    {
        string tekstZaNacitati = PlayerPrefs.GetString("jezik", "Engleski");

        aset = Resources.Load(pathToLocalizationFile3 + tekstZaNacitati) as TextAsset;
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());
        XmlNode res = doc.FirstChild;
        string mojStr = res.ChildNodes[arg].InnerText;
        if (tekstZaNacitati == "Arapski")
        {
            mojStr = ArabicFixer.Fix(mojStr);
        }
        // Newlines are replaced after the Arabic fix, so each line break in the mission text
        // becomes a single space.
        mojStr = mojStr.Replace("\n", " ");
        return mojStr;
    }
}
