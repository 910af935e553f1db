/*
 * On enable, gives each placed sticker, up to the length of stikeriAlbum, the normal material and
 * white color, and hides holderStikeri and holderRukaTut until disable. ClickedButton is reached
 * through Slajder_I_Kliker_Gore_Dole_Shop.Kliknuto_Dugme. It shows the main interface and pages,
 * jumps StickersMain to the chosen index and deactivates this object.
 */
using UnityEngine;

public class StickersAlbumMain : MonoBehaviour
{
    public Transform PagesParent;
    public Transform StickersMain;
    public Transform MainPagesParent;

    public Material grayscaleSpriteMat;
    public Material normalSpriteMat;

    public SpriteRenderer[] stikeriAlbum;
    public GameObject holderStikeri;
    public GameObject holderRukaTut;

    public GameObject mainInterface;


    void OnEnable()
    {
        holderStikeri.SetActive(false);
        holderRukaTut.SetActive(false);

        // Stickers that are not placed keep the material and color they already had.
        for (int i = 0; i < (StickersMain.GetComponent<StickersMain>().StickersList.Count) && i< stikeriAlbum.Length; i++)
        {
            if (StickersMain.GetComponent<StickersMain>().StickersList[i].placed)
            {
                stikeriAlbum[i].material = normalSpriteMat;
                stikeriAlbum[i].color = Color.white;
            }
        }
    }

    void OnDisable()
    {
        holderStikeri.SetActive(true);
        holderRukaTut.SetActive(true);

    }

    public void ClickedButton(int index)
    {
        mainInterface.SetActive(true);
        MainPagesParent.gameObject.SetActive(true);
        StickersMain.GetComponent<StickersMain>().GoToAppropriatePageInstant(index);
        gameObject.SetActive(false);
    }

    public void PodesiStickereIzKesice()
    {
        for (int i = 0; i < PagesParent.childCount; i++)
        {
        }
    }
}
