using UnityEngine;

/// <summary>
/// A room's button in the HUD, with the meter of that room's need: the bar's x scale is the value
/// out of 100 (more than 100 shows a full bar).
/// </summary>
public class DugmeSoba : MonoBehaviour
{
    public Transform progres;

    public void PodesiProgress(float vrednost)
    {
        progres.localScale = new Vector3(Mathf.Clamp01(vrednost / 100f), progres.localScale.y, progres.localScale.z);
    }
}
