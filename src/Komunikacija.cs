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

    /// <summary>
    /// Analytics event: logged here; on iOS Binder also hands it to the phone.
    /// </summary>
    public void LogujFirebase(string dogadjaj)
    {
        Debug.Log("Firebase: " + dogadjaj);
        Binder.LogujFirebase(dogadjaj);
    }
}
