using UnityEngine;

public class DressUpLocalization : MonoBehaviour
{
    // Names of the dress-up and decor items come from the item localization XML for the language saved
    // under PlayerPrefs "jezik" (default "Engleski"); the index counts the root's child nodes.
    TextAsset aset;
    private static string pathToLocalizationFile = @"Lokalizacija/Items/";

    public string VratiMiTekst(int arg)
    {
        string tekstZaNacitati = PlayerPrefs.GetString("jezik", "Engleski");

        aset = Resources.Load(pathToLocalizationFile + tekstZaNacitati) as TextAsset;
        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        doc.LoadXml(aset.ToString());
        System.Xml.XmlNode res = doc.FirstChild;
        string mojStr = res.ChildNodes[arg].InnerText;
        if (tekstZaNacitati == "Arapski")
        {
            mojStr = ArabicSupport.ArabicFixer.Fix(mojStr);
        }
        return mojStr;
    }

    public string VratiMiTekstBezEntera(int arg)
    {
        return VratiMiTekst(arg).Replace("\n", " ");
    }
}
