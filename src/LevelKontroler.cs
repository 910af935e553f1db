using UnityEngine;

public class LevelKontroler : MonoBehaviour
{
}
