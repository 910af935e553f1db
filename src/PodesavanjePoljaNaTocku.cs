using UnityEngine;

public class PodesavanjePoljaNaTocku : MonoBehaviour
{
}
