using UnityEngine;

public class ElementsToUnlockInterface : MonoBehaviour
{
}
