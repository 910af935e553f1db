using UnityEngine;

public class KontrolaAnimacija : MonoBehaviour
{
}
