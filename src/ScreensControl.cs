using UnityEngine;

/// <summary>
/// The colouring book's screens.
/// </summary>
public class ScreensControl : MonoBehaviour
{
    public GameObject[] screens;

    /// <summary>
    /// The colouring book opens on its first screen.
    /// </summary>
    public void SetUPScreensStart()
    {
        for (int i = 0; i < screens.Length; i++)
        {
            if (screens[i] != null) screens[i].SetActive(i == 0);
        }
    }
}
