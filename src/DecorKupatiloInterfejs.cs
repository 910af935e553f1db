using UnityEngine;

/// <summary>
/// The room's decor interface: it puts the saved look back when it starts and saves the room when it is
/// closed; the colour button recolours the element on show through it.
/// </summary>
public class DecorKupatiloInterfejs : MonoBehaviour
{
    public DecorKupatilo decorKupatilo;

    void Start()
    {
        decorKupatilo.GetActiveData();
    }

    void OnDisable()
    {
        decorKupatilo.SetOnEnd();
    }

    /// <summary>
    /// Gives the current element the palette colour at colorIndex and keeps that choice.
    /// </summary>
    public void ColorStuff(int colorIndex)
    {
        int kategorija = decorKupatilo.getCurrentCategoryIndex();
        int element = decorKupatilo.getCurrentElementIndex(kategorija);
        decorKupatilo.setCurrentColorIndex(kategorija, element, colorIndex);
        decorKupatilo.ColorElement(kategorija, element, colorIndex);
    }
}
