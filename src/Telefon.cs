using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stand-in for the phone's side of Komunikacija (the ad, store and share SDKs): nothing is shown
/// on a device; each request is recorded here for a test to read, and logged.
/// </summary>
public static class Telefon
{
    private static List<string> zahtevi;

    /// <summary>
    /// What was asked of the phone, in order, e.g. "SkloniChartboost" or "FaceShareSlike:slika".
    /// </summary>
    public static List<string> Zahtevi
    {
        get
        {
            if (zahtevi == null) zahtevi = new List<string>();
            return zahtevi;
        }
    }

    public static void Zatrazi(string zahtev)
    {
        Zahtevi.Add(zahtev);
        Debug.Log("Telefon: " + zahtev);
    }
}
