using UnityEngine;

public class KontrolaProtokaKrozEkrane : MonoBehaviour
{
}
