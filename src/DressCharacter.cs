using UnityEngine;

public class DressCharacter : MonoBehaviour
{
}
