using UnityEngine;

/// <summary>
/// Sticker editor for one zoomed nail: lays the chosen sticker on that nail's decal layer, and when
/// the player leaves sticker mode has the parent bake it into the nail texture.
/// </summary>
public class KontrolaStikera : MonoBehaviour
{
    /// <summary>
    /// Set before the editor opens (or gets a new sticker) so the next PodesiNoviStiker places one.
    /// </summary>
    public static bool instancirajNovi;
    public static int kojiPrst;

    public GameObject stikerDecal;
    public Transform holderDecals;
    /// <summary>
    /// Where each finger's nail lies on the decal canvas, indexed by finger 0 to 4.
    /// </summary>
    public Vector3[] pozicijeNoktiju;

    void OnEnable()
    {
        transform.parent.SendMessage("UpalioStikere");
        PodesiNoviStiker(kojiPrst);
    }

    public void PodesiNoviStiker(int prst)
    {
        if (!instancirajNovi)
        {
            return;
        }
        instancirajNovi = false;
        kojiPrst = prst;

        GameObject stiker = (GameObject)Instantiate(stikerDecal, Vector3.zero, Quaternion.identity);
        stiker.transform.parent = holderDecals;
        stiker.transform.localPosition = pozicijeNoktiju[prst];
        stiker.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("ResourcesManikir/Stickers/" + PlayerPrefs.GetInt("TrenutnoSelektovanIndexStikera", 0));
    }

    /// <summary>
    /// Bakes the stickers and puts the nails back on their normal material.
    /// </summary>
    public void ZavrshiSaStikerima()
    {
        transform.parent.SendMessage("SamoSacuvajSlikuLak");
        transform.parent.SendMessage("UgasioLakiranjeEkran");
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Bakes the stickers but keeps the painting material, for going straight on to polish.
    /// </summary>
    public void ZavrshiSaStikerimaBezMat()
    {
        transform.parent.SendMessage("SacuvajSlikuZaStikereBezMat");
        gameObject.SetActive(false);
    }
}
