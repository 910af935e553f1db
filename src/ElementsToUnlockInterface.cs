using UnityEngine;

/// <summary>
/// One "Unlocked" button of a level-up screen: an item the new level unlocked, its caption, and
/// the room where it is used.
/// </summary>
public class ElementsToUnlockInterface : MonoBehaviour
{
    public TextMesh imeElementa;
    private GameObject sobaElementa;

    /// <summary>
    /// velicina is the caption's scale for this name. The button is shown last, so the caption is
    /// wrapped (FixTextLevelUpItems) with its new text.
    /// </summary>
    public void PodesiElement(string ime, float velicina, GameObject soba)
    {
        imeElementa.text = ime;
        imeElementa.transform.localScale = new Vector3(velicina, velicina, velicina);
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
