using UnityEngine;

/// <summary>
/// Holds the album's main pages and main interface, which the page dialogs hide while they show.
/// </summary>
public class SwitchScene : MonoBehaviour
{
    public GameObject MainPagesParent;
    public GameObject MainInterface;
}
