using UnityEngine;

public class SpavacaSoba : MonoBehaviour
{
}
