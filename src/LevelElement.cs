using System;

[Serializable]
public class LevelElement
{

    public int level;
    public int nameOfElementIndex;
    public float sizeOfName;
    public TypeOfDressElement typeOfElement;
}
