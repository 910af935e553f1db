using UnityEngine;

public class MicControlC : MonoBehaviour
{
}
