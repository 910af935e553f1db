using UnityEngine;

/// <summary>
/// One "Unlocked" button of a level-up screen: an item the new level unlocked, with its caption
/// and the room where it is used.
/// </summary>
public class ElementsToUnlockInterface : MonoBehaviour
{
    public TextMesh imeElementa;
    public GameObject sobaElementa;

    public void PodesiElement(string ime, GameObject soba)
    {
        imeElementa.text = ime;
        sobaElementa = soba;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Opens the item: its room shows in place of the level-up screen.
    /// </summary>
    public void KliknutoNaTebe()
    {
        sobaElementa.SetActive(true);
        GetComponentInParent<LevelUpEkran>().gameObject.SetActive(false);
    }
}
