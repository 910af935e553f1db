using UnityEngine;

/// <summary>
/// The duplicates list: child i of the drag list is sticker i. Tapping a duplicate returns to the
/// main pages at the page where that sticker belongs, then hides this list.
/// </summary>
public class StickersMultiples : MonoBehaviour
{
    public Transform StickersMain;
    public Transform MainPagesParent;
    public GameObject mainInterface;

    public void ClickedDuplicate(int index)
    {
        mainInterface.SetActive(true);
        MainPagesParent.gameObject.SetActive(true);
        StickersMain.GetComponent<StickersMain>().GoToAppropriatePageInstant(StickersMain.GetComponent<StickersMain>().StickersList[index].page);
        gameObject.SetActive(false);
    }
}
