using UnityEngine;

/// <summary>
/// The colouring pages' screens; the first one, the page list, is shown at start.
/// </summary>
public class ScreensControl : MonoBehaviour
{
    public GameObject[] screens;

    public void SetUPScreensStart()
    {
        for (int i = 0; i < screens.Length; i++)
            screens[i].SetActive(i == 0);
    }
}
