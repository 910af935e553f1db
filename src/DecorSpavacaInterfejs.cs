using UnityEngine;

/// <summary>
/// The room's decor interface: it puts the saved look back when it starts and saves the room when it is
/// closed; the colour button recolours the element on show through it.
/// </summary>
public class DecorSpavacaInterfejs : MonoBehaviour
{
    public DecorSpavaca decorSpavaca;

    void Start()
    {
        decorSpavaca.GetActiveData();
    }

    void OnDisable()
    {
        decorSpavaca.SetOnEnd();
    }

    /// <summary>
    /// Gives the current element the palette colour at colorIndex and keeps that choice.
    /// </summary>
    public void ColorStuff(int colorIndex)
    {
        int kategorija = decorSpavaca.getCurrentCategoryIndex();
        int element = decorSpavaca.getCurrentElementIndex(kategorija);
        decorSpavaca.setCurrentColorIndex(kategorija, element, colorIndex);
        decorSpavaca.ColorElement(kategorija, element, colorIndex);
    }
}
