using UnityEngine;

public class DecorKuhinjaInterfejs : MonoBehaviour
{
}
