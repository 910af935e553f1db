using UnityEngine;

public class DugmeSoba : MonoBehaviour
{
}
