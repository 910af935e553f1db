using UnityEngine;

/// <summary>
/// One Draw Lines level; the one picked for the next game is kept in selectedLevel.
/// </summary>
public class TableLevel : MonoBehaviour
{
    public static TableLevel selectedLevel;

    public int ID;
    public bool isLocked = true;
}
