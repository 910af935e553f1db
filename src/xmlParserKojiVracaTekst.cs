using UnityEngine;

public class xmlParserKojiVracaTekst : MonoBehaviour
{

    // An interface text of the saved language, read by position as xmlParserText reads it.
    public string VratiMiTekstInterfejs(int arg)
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        doc.LoadXml(((TextAsset)Resources.Load("Lokalizacija/Interfejs/" + jezik)).ToString());
        string tekst = doc.FirstChild.ChildNodes[arg].InnerText;
        return jezik == "Arapski" ? ArabicSupport.ArabicFixer.Fix(tekst) : tekst;
    }

    // A mission text of the saved language on one line.
    public string VratiMiTekstMisijeBezEntera(int arg)
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        doc.LoadXml(((TextAsset)Resources.Load("Lokalizacija/Misije/" + jezik)).ToString());
        string tekst = doc.FirstChild.ChildNodes[arg].InnerText;
        return (jezik == "Arapski" ? ArabicSupport.ArabicFixer.Fix(tekst) : tekst).Replace("\n", " ");
    }
}
