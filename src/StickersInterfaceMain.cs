/*
 * Fills TextMesh counters: the sum of stored duplicates, the number of stickers that are active
 * but not placed, and the name of the sticker being placed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StickersInterfaceMain : MonoBehaviour
{
    public Transform StickersMain;

    public TextMesh duplicatesCount;
    public TextMesh newStickersCount;
    public TextMesh StickerName;

    private bool postavljenStiker;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowStickerToPlaceName(string s)
    {
        StickerName.text = s;
    }

    /// <summary>
    /// Sets the text to the argument, the same as ShowStickerToPlaceName.
    /// </summary>
    public void HideStickerToPlaceName(string s)
    {
        StickerName.text = s;
    }

    public void ReadAndShowDuplicatesNumber()
    {
        int sumCountDuplicates = 0;
        // Sums every entry of the int array stored under duplicateStickers, read through
        // PlayerPrefsX with the list count and 0 as extra arguments.
        int[] countDuplicatesArray = PlayerPrefsX.GetIntArray("duplicateStickers", StickersMain.GetComponent<StickersMain>().StickersList.Count, 0);
        for (int i = 0; i < countDuplicatesArray.Length; i++)
        {
            sumCountDuplicates += countDuplicatesArray[i];
        }
        duplicatesCount.text = sumCountDuplicates.ToString();
    }

    public void ReadAndShowNewStickersNumber()
    {

        int countNewStikers = 0;

        for (int i = 0; i < StickersMain.GetComponent<StickersMain>().StickersList.Count; i++)
        {
            if (StickersMain.GetComponent<StickersMain>().StickersList[i].active && !StickersMain.GetComponent<StickersMain>().StickersList[i].placed)
            {
                countNewStikers++;
            }
        }

        newStickersCount.text = countNewStikers.ToString();

        // Konstante.namestioDragulje is set only once no unplaced sticker remains and
        // PostavljenStikerNaMesto has been called on this instance.
        if (countNewStikers == 0 && postavljenStiker)
        {
            Konstante.namestioDragulje = true;
        }

    }

    public void PostavljenStikerNaMesto()
    {
        Debug.Log("PostavljenStikerNaMesto: ");
        postavljenStiker = true;
    }
}
