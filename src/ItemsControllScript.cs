using UnityEngine;

public class ItemsControllScript : MonoBehaviour
{

    // An item unlocked at a level, named on the level-up screen, and the room where it is used.
    [System.Serializable]
    public class ItemZaLevel
    {
        public string ime;
        public int level;
        public GameObject soba;
    }

    public ItemZaLevel[] itemiZaLevel = new ItemZaLevel[0];

    // The "Unlocked" buttons of each level-up screen: a new level, a new level at which the pet
    // grows, and the last level.
    public ElementsToUnlockInterface[] dugmiciLevelUp = new ElementsToUnlockInterface[0];
    public ElementsToUnlockInterface[] dugmiciLevelUpRaste = new ElementsToUnlockInterface[0];
    public ElementsToUnlockInterface[] dugmiciLevelUpMax = new ElementsToUnlockInterface[0];

    public void SetLevelUp()
    {
        PrikaziOtkljucaneZaLevel(dugmiciLevelUp);
    }

    public void SetLevelUpRaste()
    {
        PrikaziOtkljucaneZaLevel(dugmiciLevelUpRaste);
    }

    public void SetLevelUpMax()
    {
        PrikaziOtkljucaneZaLevel(dugmiciLevelUpMax);
    }

    /// <summary>
    /// Fills the buttons with the items unlocked at Konstante.level, in list order, and hides the
    /// buttons left over.
    /// </summary>
    void PrikaziOtkljucaneZaLevel(ElementsToUnlockInterface[] dugmici)
    {
        int slot = 0;
        for (int i = 0; i < dugmici.Length; i++)
            dugmici[i].gameObject.SetActive(false);
        for (int i = 0; i < itemiZaLevel.Length && slot < dugmici.Length; i++)
        {
            if (itemiZaLevel[i].level == Konstante.level)
            {
                dugmici[slot].PodesiElement(itemiZaLevel[i].ime, itemiZaLevel[i].soba);
                slot++;
            }
        }
    }
}
