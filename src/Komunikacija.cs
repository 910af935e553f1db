using UnityEngine;

public class Komunikacija : MonoBehaviour
{

    /// <summary>
    /// Analytics event; the stand-in only logs it.
    /// </summary>
    public void LogujFlurryDogadjaj(string dogadjaj)
    {
        Debug.Log("Flurry: " + dogadjaj);
    }

    /// <summary>
    /// Closes a shown Chartboost ad, so taps and Back reach the game again.
    /// </summary>
    public void SkloniChartboost()
    {
        Konstante.Chartboost = false;
    }
}
