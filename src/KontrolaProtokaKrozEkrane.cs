using UnityEngine;

/// <summary>
/// The main scene's screen and dialog flow.
/// </summary>
public class KontrolaProtokaKrozEkrane : MonoBehaviour
{
    public KontrolaDijaloga kontrolaDijaloga;

    /// <summary>
    /// Hides every dialog, sets the time scale back to 1 and, while the 3D room shows, plays the
    /// pet's idle.
    /// </summary>
    public void UgasiSveDijaloge()
    {
        kontrolaDijaloga.UgasiDijaloge();
    }

    /// <summary>
    /// Hides every dialog and leaves the time scale and the pet's animation as they are.
    /// </summary>
    public void UgasiSveDijalogeBezPustanjeAnimcije()
    {
        kontrolaDijaloga.UgasiDijalogeIzKrpelja();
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
