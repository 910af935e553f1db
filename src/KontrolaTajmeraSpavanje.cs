using UnityEngine;

public class KontrolaTajmeraSpavanje : MonoBehaviour
{
}
