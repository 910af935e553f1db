using UnityEngine;

public class Komunikacija : MonoBehaviour
{
    public void LogujFlurryDogadjaj(string dogadjaj)
    {
        Debug.Log("Flurry: " + dogadjaj);
    }

    public void SkloniChartboost()
    {
        Konstante.Chartboost = false;
    }

    public void PrikaziInterstitalReklamu(string mesto)
    {
        Debug.Log("Interstitial " + mesto + ": no ad ready");
    }

    public void OsveziGaleriju(string putanja)
    {
        Debug.Log("OsveziGaleriju: " + putanja);
        Binder.OsveziGaleriju(putanja);
    }
}
