using UnityEngine;

public class DugmeZadatak : MonoBehaviour
{
}
