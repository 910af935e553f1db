using UnityEngine;

public class PaintScreen : MonoBehaviour
{
}
