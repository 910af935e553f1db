using UnityEngine;

public class KontrolaStikera : MonoBehaviour
{
}
