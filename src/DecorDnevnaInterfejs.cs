using UnityEngine;

/// <summary>
/// The room's decor interface; the colour button recolours the element on show through it.
/// </summary>
public class DecorDnevnaInterfejs : MonoBehaviour
{
    public DecorDnevna decorDnevna;

    /// <summary>
    /// Gives the current element the palette colour at colorIndex and keeps that choice.
    /// </summary>
    public void ColorStuff(int colorIndex)
    {
        int kategorija = decorDnevna.getCurrentCategoryIndex();
        int element = decorDnevna.getCurrentElementIndex(kategorija);
        decorDnevna.setCurrentColorIndex(kategorija, element, colorIndex);
        decorDnevna.ColorElement(kategorija, element, colorIndex);
    }
}
