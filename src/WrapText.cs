using UnityEngine;

/// <summary>
/// Breaks a text into lines that fit its text box.
/// </summary>
public class WrapText : MonoBehaviour
{
    // The longest line, in characters.
    public int duzinaReda = 30;

    public string SrediDuzinuTekstaCookie(string tekst)
    {
        string rezultat = string.Empty;
        string red = string.Empty;
        foreach (string rec in tekst.Split(' '))
        {
            if (red.Length > 0 && red.Length + 1 + rec.Length > duzinaReda)
            {
                rezultat += red + "\n";
                red = rec;
            }
            else
                red = red.Length > 0 ? red + " " + rec : rec;
        }
        return rezultat + red;
    }
}
