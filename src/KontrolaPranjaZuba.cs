using UnityEngine;

public class KontrolaPranjaZuba : MonoBehaviour
{
}
