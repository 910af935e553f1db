using UnityEngine;

public class GPlaySkripta : MonoBehaviour
{
}
