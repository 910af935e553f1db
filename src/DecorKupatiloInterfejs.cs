using UnityEngine;

public class DecorKupatiloInterfejs : MonoBehaviour
{
}
