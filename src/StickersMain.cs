using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sticker album: the stickers with what the player has got and placed (kept in PlayerPrefs),
/// the draw of a bag, the page shown, placing a sticker by dragging it from MainStickersHolder onto
/// its place, the page dialogs, and closing the bag screen.
/// </summary>
public class StickersMain : MonoBehaviour
{
    public enum StickerType { Ordinary, Rare, Epic }

    public enum AspecRatio { _18_9, _9_15, _10_16, _10_15, _3_4, _3_5 }

    [System.Serializable]
    public class Sticker
    {
        public string StickerName;
        public StickerType Type;
        public Sprite stickerImage;
        /// <summary>
        /// The sticker's place on its page; it carries a SpriteRenderer and a collider.
        /// </summary>
        public Transform PositionToPlace;
        public int page;
        /// <summary>
        /// Got from a bag.
        /// </summary>
        public bool active;
        public bool placed;
        /// <summary>
        /// In the bag opened last.
        /// </summary>
        public bool newestSticker;
    }

    /// <summary>
    /// The screen's long side over its short side, taken to the nearest listed ratio in Awake.
    /// </summary>
    public static AspecRatio myAspectRatio = AspecRatio._10_16;

    public List<Sticker> StickersList = new List<Sticker>();

    public Transform[] Pages;
    /// <summary>
    /// Child i is sticker i waiting to be dragged onto its place.
    /// </summary>
    public Transform MainStickersHolder;
    public StickersInterfaceMain interfaceMain;
    public StickersTutorial tutorial;
    public GameObject pageCompletedDialog;
    public GameObject pageInfoDialog;
    public GameObject pageInfoButton;
    /// <summary>
    /// The bag screen; a tap on its kolajderZaClose, shown once the stickers are out, closes it.
    /// </summary>
    public StickerBagOpening bagOpening;

    public int stickersInABag = 4;

    private int currentPage;
    private int draggedSticker = -1;

    void Awake()
    {
        float ratio = (float)Mathf.Max(Screen.width, Screen.height) / Mathf.Min(Screen.width, Screen.height);
        float[] ratios = new float[] { 18f / 9f, 15f / 9f, 16f / 10f, 15f / 10f, 4f / 3f, 5f / 3f };
        int best = 0;
        for (int i = 1; i < ratios.Length; i++)
        {
            if (Mathf.Abs(ratio - ratios[i]) < Mathf.Abs(ratio - ratios[best]))
            { best = i; }
        }
        myAspectRatio = (AspecRatio)best;

        InitializeAlbum(false);
    }

    /// <summary>
    /// Opens at the page asked for from outside (Konstante.kojiEkranOtvoritiGameStone), and shows
    /// the drag hand on the first sticker to place until the tutorial is done.
    /// </summary>
    void Start()
    {
        GoToAppropriatePageInstant(Mathf.Max(0, Konstante.kojiEkranOtvoritiGameStone));
        Konstante.kojiEkranOtvoritiGameStone = 0;

        if (!PlayerPrefs.HasKey("StickersTutorialCompleted"))
        {
            for (int i = 0; i < StickersList.Count; i++)
            {
                if (StickersList[i].active && !StickersList[i].placed)
                {
                    tutorial.SetStartAndEndPosition(MainStickersHolder.GetChild(i).position, StickersList[i].PositionToPlace.position);
                    tutorial.ActivateHand();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Reads the saved stickers. With openBag, a bag is drawn: stickersInABag different stickers
    /// become the newest; one already got counts as a duplicate.
    /// </summary>
    public void InitializeAlbum(bool openBag)
    {
        bool[] active = PlayerPrefsX.GetBoolArray("activeStickers", false, StickersList.Count);
        bool[] placed = PlayerPrefsX.GetBoolArray("placedStickers", false, StickersList.Count);
        int[] duplicates = PlayerPrefsX.GetIntArray("duplicateStickers", 0, StickersList.Count);

        for (int i = 0; i < StickersList.Count; i++)
        {
            StickersList[i].active = active[i];
            StickersList[i].placed = placed[i];
            StickersList[i].newestSticker = false;
        }

        if (openBag)
        {
            for (int n = 0; n < stickersInABag && n < StickersList.Count; n++)
            {
                int i = Random.Range(0, StickersList.Count);
                while (StickersList[i].newestSticker)
                { i = Random.Range(0, StickersList.Count); }

                StickersList[i].newestSticker = true;
                if (active[i])
                { duplicates[i]++; }
                active[i] = true;
                StickersList[i].active = true;
            }
            PlayerPrefsX.SetBoolArray("activeStickers", active);
            PlayerPrefsX.SetIntArray("duplicateStickers", duplicates);
            PlayerPrefs.SetInt("NeotvoreniStikeri", PlayerPrefs.GetInt("brojKesicaIzShopa", 0));
        }

        for (int i = 0; i < StickersList.Count; i++)
        {
            MainStickersHolder.GetChild(i).gameObject.SetActive(StickersList[i].active && !StickersList[i].placed);
        }

        interfaceMain.ReadAndShowNewStickersNumber();
        interfaceMain.ReadAndShowDuplicatesNumber();
    }

    /// <summary>
    /// Shows only the page at index, with no sliding.
    /// </summary>
    public void GoToAppropriatePageInstant(int index)
    {
        currentPage = index;
        for (int i = 0; i < Pages.Length; i++)
        {
            Pages[i].gameObject.SetActive(i == index);
        }
    }

    /// <summary>
    /// Replays the appear animation of the places on the current page still waiting for a sticker
    /// the player has got.
    /// </summary>
    public void InitialEnableAnimationForPlaceholder()
    {
        for (int i = 0; i < StickersList.Count; i++)
        {
            if (StickersList[i].page == currentPage && StickersList[i].active && !StickersList[i].placed && StickersList[i].PositionToPlace.GetComponent<Animator>() != null)
            {
                StickersList[i].PositionToPlace.GetComponent<Animator>().SetTrigger("InitialEnable");
            }
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            draggedSticker = -1;
            RaycastHit hit;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            {
                if (hit.transform == pageInfoButton.transform)
                {
                    PageInfoDialog.pageInfoNumber = currentPage;
                    pageInfoDialog.SetActive(true);
                }
                if (hit.transform == bagOpening.kolajderZaClose.transform)
                {
                    bagOpening.gameObject.SetActive(false);
                }
                for (int i = 0; i < StickersList.Count; i++)
                {
                    if (hit.transform == MainStickersHolder.GetChild(i))
                    {
                        draggedSticker = i;
                        interfaceMain.ShowStickerToPlaceName(StickersList[i].StickerName);
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0) && draggedSticker >= 0)
        {
            RaycastHit hit;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && hit.transform == StickersList[draggedSticker].PositionToPlace)
            {
                PlaceSticker(draggedSticker);
            }
            interfaceMain.HideStickerToPlaceName(string.Empty);
            draggedSticker = -1;
        }
    }

    /// <summary>
    /// Places sticker i, updates the counters, ends the drag tutorial, and opens the page-completed
    /// dialog when every sticker of its page is placed.
    /// </summary>
    private void PlaceSticker(int i)
    {
        StickersList[i].placed = true;
        MainStickersHolder.GetChild(i).gameObject.SetActive(false);
        bool[] placed = new bool[StickersList.Count];
        bool pageDone = true;
        for (int j = 0; j < StickersList.Count; j++)
        {
            placed[j] = StickersList[j].placed;
            if (StickersList[j].page == StickersList[i].page && !StickersList[j].placed)
            { pageDone = false; }
        }
        PlayerPrefsX.SetBoolArray("placedStickers", placed);

        interfaceMain.PostavljenStikerNaMesto();
        interfaceMain.ReadAndShowNewStickersNumber();

        tutorial.DeactivateHand();
        PlayerPrefs.SetString("StickersTutorialCompleted", "aaa");

        if (pageDone)
        {
            PageCompletedDialog.pageCompleted = StickersList[i].page;
            pageCompletedDialog.SetActive(true);
        }
    }
}
