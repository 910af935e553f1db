using System;

[Serializable]
public class LevelElement
{
}
