using UnityEngine;

public class ItemsControllScript : MonoBehaviour
{
    // The rooms whose items unlock with the levels, and the items' names.
    public DecorDnevna dnevnaSoba;
    public DecorKuhinja kuhinjaSoba;
    public DecorKupatilo kupatiloSoba;
    public DecorSpavaca spavacaSoba;
    public DressUpLocalization dressLocalization;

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
    /// Fills the buttons with the rooms' items unlocked at Konstante.level, room by room, and hides
    /// the buttons left over.
    /// </summary>
    void PrikaziOtkljucaneZaLevel(ElementsToUnlockInterface[] dugmici)
    {
        for (int i = 0; i < dugmici.Length; i++)
            dugmici[i].gameObject.SetActive(false);
        int slot = 0;
        slot = PrikaziOtkljucaneIzSobe(dnevnaSoba.ReturnElementsOnLevel(Konstante.level), dnevnaSoba.gameObject, dugmici, slot);
        slot = PrikaziOtkljucaneIzSobe(kuhinjaSoba.ReturnElementsOnLevel(Konstante.level), kuhinjaSoba.gameObject, dugmici, slot);
        slot = PrikaziOtkljucaneIzSobe(kupatiloSoba.ReturnElementsOnLevel(Konstante.level), kupatiloSoba.gameObject, dugmici, slot);
        PrikaziOtkljucaneIzSobe(spavacaSoba.ReturnElementsOnLevel(Konstante.level), spavacaSoba.gameObject, dugmici, slot);
    }

    int PrikaziOtkljucaneIzSobe(System.Collections.Generic.List<LevelElement> elementi, GameObject soba, ElementsToUnlockInterface[] dugmici, int slot)
    {
        for (int i = 0; i < elementi.Count && slot < dugmici.Length; i++, slot++)
            dugmici[slot].PodesiElement(dressLocalization.VratiMiTekstBezEntera(elementi[i].nameOfElementIndex), elementi[i].sizeOfName, soba);
        return slot;
    }

    public DressCharacter dressCharacter;

    /// <summary>
    /// Unlocks the rooms' and the character's items that a bought chest brings.
    /// </summary>
    public void UnlockBoughtItems(Konstante.DayType tip)
    {
        dnevnaSoba.SetItemsUnlocked(tip);
        kuhinjaSoba.SetItemsUnlocked(tip);
        kupatiloSoba.SetItemsUnlocked(tip);
        spavacaSoba.SetItemsUnlocked(tip);
        dressCharacter.SetItemsUnlocked(tip);
    }
}
