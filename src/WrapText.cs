using UnityEngine;

public class WrapText : MonoBehaviour
{
}
