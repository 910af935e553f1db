using UnityEngine;

/// <summary>
/// The room's decor interface: it puts the saved look back when it starts and saves the room when it is
/// closed; the colour button recolours the element on show through it.
/// </summary>
public class DecorDnevnaInterfejs : MonoBehaviour
{
    public DecorDnevna decorDnevna;

    void Start()
    {
        decorDnevna.GetActiveData();
    }

    void OnDisable()
    {
        decorDnevna.SetOnEnd();
    }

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
