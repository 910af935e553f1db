using UnityEngine;

public class KontrolaZvuka : MonoBehaviour
{
}
