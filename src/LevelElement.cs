using System;

/// <summary>
/// An element that a level unlocks, for the level-up list: its level, the index of its localized name,
/// that name's text size and the kind of element.
/// </summary>
[Serializable]
public class LevelElement
{
    public int level;
    public int nameOfElementIndex;
    public float sizeOfName;
    public TypeOfDressElement typeOfElement;
}
