using UnityEngine;

public class TableLevel : MonoBehaviour
{
}
