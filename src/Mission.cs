using UnityEngine;

public class Mission : MonoBehaviour
{
}
