using UnityEngine;

public class KontrolaNotifikacija : MonoBehaviour
{
}
