using UnityEngine;

public class GPlaySkripta : MonoBehaviour
{

    // Achievement progress on the games service; the service's part is a plain stand-in that logs.
    public void PodesiProgress(int korak, int kojiAchievement)
    {
        Debug.Log("GooglePlay achievement " + kojiAchievement + " progress +" + korak);
    }

    public void OtkljucajAch(int kojiAchievement)
    {
        Debug.Log("GooglePlay achievement " + kojiAchievement + " unlocked");
    }
}
