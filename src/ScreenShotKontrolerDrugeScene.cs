using UnityEngine;

public class ScreenShotKontrolerDrugeScene : MonoBehaviour
{
}
