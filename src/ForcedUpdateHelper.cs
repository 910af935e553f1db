using UnityEngine;

public class ForcedUpdateHelper : MonoBehaviour
{
}
