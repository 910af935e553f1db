using UnityEngine;

/// <summary>
/// The settings screen; after the language changes it gives the labels the texts and fonts of the new one.
/// </summary>
public class SettingsScreenController : MonoBehaviour
{
    public void OsveziPosleLoad()
    {
        foreach (LokalizujDane labele in FindObjectsOfType<LokalizujDane>())
            labele.PromeniJezik();
    }
}
