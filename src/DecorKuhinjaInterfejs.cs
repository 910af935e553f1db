using UnityEngine;

/// <summary>
/// The room's decor interface: it puts the saved look back when it starts and saves the room when it is
/// closed; the colour button recolours the element on show through it.
/// </summary>
public class DecorKuhinjaInterfejs : MonoBehaviour
{
    public DecorKuhinja decorKuhinja;

    void Start()
    {
        decorKuhinja.GetActiveData();
    }

    void OnDisable()
    {
        decorKuhinja.SetOnEnd();
    }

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
