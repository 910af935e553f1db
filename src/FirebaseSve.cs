using UnityEngine;

public class FirebaseSve : MonoBehaviour
{
}
