using UnityEngine;

// Only the member the makeup photo (KontrolaMenijaSminkanje) needs while ScreenShotKontroler.cs is
// still left out of the build; this file goes when ScreenShotKontroler.cs comes in.
public class ScreenShotKontroler : MonoBehaviour
{
    public static float odnosShareSlika;
}
