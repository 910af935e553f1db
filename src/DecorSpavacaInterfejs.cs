using UnityEngine;

public class DecorSpavacaInterfejs : MonoBehaviour
{
}
