using UnityEngine;

public class KontrolaProtokaKrozEkrane : MonoBehaviour
{

    public GameObject[] dijalozi;

    /// <summary>
    /// Hides every dialog at once, with no closing animation.
    /// </summary>
    public void UgasiSveDijalogeBezPustanjeAnimcije()
    {
        foreach (GameObject dijalog in dijalozi) dijalog.SetActive(false);
    }

    /// <summary>
    /// The loader that takes the player to the stickers room (LoaderZaStikere).
    /// </summary>
    public GameObject loaderZaStikere;

    public void UpaliSobuStikeri()
    {
        UgasiSveDijalogeBezPustanjeAnimcije();
        loaderZaStikere.SetActive(true);
    }
}
