using UnityEngine;

public class Komunikacija : MonoBehaviour
{

    /// <summary>
    /// The packages the phone reports as installed (the device's part: none until told).
    /// </summary>
    public static string[] instaliraneAplikacije = new string[0];

    /// <summary>
    /// Whether the app with the given package name is installed on the phone.
    /// </summary>
    public bool IsAppInstalled(string paket)
    {
        return System.Array.IndexOf(instaliraneAplikacije, paket) >= 0;
    }
}
