using UnityEngine;

public class DecorDnevnaInterfejs : MonoBehaviour
{
}
