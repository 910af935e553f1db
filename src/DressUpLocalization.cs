using UnityEngine;

public class DressUpLocalization : MonoBehaviour
{

    /// <summary>
    /// The item name at node arg of the items texts for the language saved under "jezik", on one
    /// line.
    /// </summary>
    public string VratiMiTekstBezEntera(int arg)
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        TextAsset aset = Resources.Load("Lokalizacija/Items/" + jezik) as TextAsset;
        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        doc.LoadXml(aset.ToString());
        string tekst = doc.FirstChild.ChildNodes[arg].InnerText;
        if (jezik == "Arapski")
            tekst = ArabicSupport.ArabicFixer.Fix(tekst);
        return tekst.Replace("\n", " ");
    }
}
