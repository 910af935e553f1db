using UnityEngine;

public class ItemsControllScript : MonoBehaviour
{
}
