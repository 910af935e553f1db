using UnityEngine;

public class StickersMultiples : MonoBehaviour
{
}
