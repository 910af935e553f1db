/*
 * Writes a localized label into the Text at child index 2 of each child of this object, reading an
 * XML file from Resources under Lokalizacija/Interfejs named after the "jezik" PlayerPrefs value,
 * and picks a font per language. Start builds the list and applies the language only if that file
 * exists; OnEnable reapplies when the saved language changed since. Z and X cycle through ImenaLok
 * and apply at once.
 */
using System;
using System.Xml;
using ArabicSupport;
using Malee;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class LokalizujDane : MonoBehaviour
{
    private string[] ImenaLok = new string[]
    {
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


    private int brojPom = 0;
    public Font StandardFont;
    public Font thaiFont;
    public Font ParamecFont;

    public Material StandardFontMat;
    public Material ThaiMat;
    public Material ParamecMat;
    TextAsset aset;
    private static string pathToLocalizationFile = "Lokalizacija/Interfejs/";
    [Serializable]
    public class TextElementList : ReorderableArray<Texts>
    {
    }
    [Serializable]
    public class Texts
    {
        public Transform textTransform;
        public int xmlIndex;
        public string description=string.Empty;
        public float textScale = 1.0f;
    }

    [Reorderable]
    public TextElementList texts;

    private string trenutniJezik = string.Empty;
    private bool prviPut =false;
    private bool proveriLokalizaciju = false;


    // Update is called once per frame
    void Update()
    {
        // Z steps forward and X back through ImenaLok, wrapping at both ends: from index 25 Z goes
        // to 0, from 0 X goes to 25.
        if (Input.GetKeyUp(KeyCode.Z))
        {
            brojPom++;
            if (brojPom > (ImenaLok.Length - 1))
            {
                brojPom = 0;
            }
            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            PromeniJezik();
        }
        else
        if (Input.GetKeyUp(KeyCode.X))
        {
            brojPom--;
            if (brojPom < 0)
            {
                brojPom = (ImenaLok.Length - 1);
            }
            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            PromeniJezik();
        }

    }

    void ProveriLokalizaciju() {
        string trenutan = PlayerPrefs.GetString("jezik", "Engleski");
        if(Resources.Load(pathToLocalizationFile+trenutan)!=null)
            proveriLokalizaciju = true;
    }

    // Use this for initialization
    void Start()
    {
        // Appends one entry per child, after any entries already set in the inspector.
        for (int i = 0; i < transform.childCount; i++)
        {
            Texts element = new Texts();
            element.textScale = 1.0f;
            element.textTransform= transform.GetChild(i).GetChild(2);
            texts.Add(element);
        }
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
        // On the first enable this runs before Start, while proveriLokalizaciju is still false, so
        // only later enables pick up a language saved elsewhere, such as by the language dialog.
        if (proveriLokalizaciju)
        {
            if (trenutniJezik != PlayerPrefs.GetString("jezik", "Engleski") && prviPut)
            {
                PromeniJezik();
                trenutniJezik = PlayerPrefs.GetString("jezik", "Engleski");

            }
        }
    }

    public void PromeniJezik()
    {
        string trenutni = PlayerPrefs.GetString("jezik", "Engleski");
        // The resource for the saved language must exist: a missing file gives a null aset and
        // ToString throws. Z and X reach here without ProveriLokalizaciju.
        aset = (TextAsset)Resources.Load(pathToLocalizationFile + trenutni);
        XmlDocument reader = new XmlDocument();
        reader.LoadXml(aset.ToString());

        XmlNode nodes = reader.FirstChild;

        string[] xmlTextConvert = new string[reader.FirstChild.ChildNodes.Count];

        // Thai gets thaiFont; Arabic, Japanese, Chinese, Korean, Russian and Vietnamese, for which
        // ProveriJezikZaFont returns false, get StandardFont; every other language gets
        // ParamecFont.
        if (trenutni == "Tajlandski")
        {
            PromeniFontZaTai();
        }
        else
        {
            if (ProveriJezikZaFont(trenutni))
            {
                VratiSpecijalniFont();
            }
            else
            {
                if (trenutni != "Tajlandski")
                {
                    VartiObicanFont();
                }
            }
        }

        // All labels share one child node's text; every "1" in it becomes the label's 1-based
        // position, so "X 1" reads "X 3" on the third label.
        string to_print = nodes.ChildNodes[153].InnerText;
        for (int i = 0; i < texts.Length; ++i)
        {
            texts[i].textTransform.GetComponent<Text>().text = to_print.Replace("1", (i + 1).ToString());
        }

        // Runs last because ArabicFixer rewrites the text already written above.
        if (trenutni == "Arapski")
        {
            SrediArapskiObicni();
        }

    }

    void VratiSpecijalniFont()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            Font tempFont = ParamecFont;
            Text currentText = texts[i].textTransform.GetComponent<Text>();

            currentText.font = tempFont;
        }
    }

    void PromeniFontZaTai()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            Font tempFont = thaiFont;
            Text currentText = texts[i].textTransform.GetComponent<Text>();

            currentText.font = tempFont;
        }
    }

    void VartiObicanFont()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            Font tempFont = StandardFont;
            Text currentText = texts[i].textTransform.GetComponent<Text>();

            currentText.font = tempFont;
        }
    }


    void SrediArapskiObicni()
    {
        for (int i = 0; i < texts.Length; i++)
        {
            texts[i].textTransform.GetComponent<Text>().text =
                ArabicSupport.ArabicFixer.Fix(texts[i].textTransform.GetComponent<Text>().text);
        }
    }

    bool ProveriJezikZaFont(string trenutni)
    {
        if (trenutni == "Arapski" || trenutni == "Japanski" || trenutni == "Kineski" || trenutni == "Koreanski" ||
            trenutni == "Ruski" || trenutni == "Vijetnamski")
        {
            return false;
        }

        return true;
    }
}
