using UnityEngine;

/// <summary>
/// The room's decor interface; the colour button recolours the element on show through it.
/// </summary>
public class DecorKuhinjaInterfejs : MonoBehaviour
{
    public DecorKuhinja decorKuhinja;

    /// <summary>
    /// Gives the current element the palette colour at colorIndex and keeps that choice.
    /// </summary>
    public void ColorStuff(int colorIndex)
    {
        int kategorija = decorKuhinja.getCurrentCategoryIndex();
        int element = decorKuhinja.getCurrentElementIndex(kategorija);
        decorKuhinja.setCurrentColorIndex(kategorija, element, colorIndex);
        decorKuhinja.ColorElement(kategorija, element, colorIndex);
    }
}
