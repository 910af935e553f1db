using UnityEngine;

/// <summary>
/// The main scene's coin shop.
/// </summary>
public class ShopZaCoinsEkran : MonoBehaviour
{
    public SharePonudeDijalog sharePonude;
    public ShareFollowPonude followPonude;
    public GameObject shareGO, followGO;

    /// <summary>
    /// Shows the share and follow buttons only while their dialogs still have open offers.
    /// </summary>
    public void PodesiDugmicePosleProvere()
    {
        sharePonude.ProveriInstaliraneApp();
        shareGO.SetActive(sharePonude.PrebrojAktivnePonude() > 0);
        followPonude.ProveriInstaliraneApp();
        followGO.SetActive(followPonude.PrebrojAktivnePonude() > 0);
    }
}
