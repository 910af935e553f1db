using UnityEngine;

public class Komunikacija : MonoBehaviour
{
}
