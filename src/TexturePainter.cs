using UnityEngine;

public class TexturePainter : MonoBehaviour
{
}
