using UnityEngine;

public class SaveLoadControll : MonoBehaviour
{
}
