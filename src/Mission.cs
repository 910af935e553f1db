using UnityEngine;

/// <summary>
/// One Draw Lines mission; the one picked for the next game is kept in selectedMission.
/// </summary>
public class Mission : MonoBehaviour
{
    public static Mission selectedMission;

    public string missionTitle;
}
