using UnityEngine;

public class SwitchScene : MonoBehaviour
{
}
