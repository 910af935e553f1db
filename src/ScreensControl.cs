using UnityEngine;

public class ScreensControl : MonoBehaviour
{
}
