using UnityEngine;

public class ItemsControllScript : MonoBehaviour
{
    public DressCharacter dressCharacter;

    /// <summary>
    /// Unlocks the character's items that a bought chest brings.
    /// </summary>
    public void UnlockBoughtItems(Konstante.DayType tip)
    {
        dressCharacter.SetItemsUnlocked(tip);
    }
}
