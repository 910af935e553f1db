using UnityEngine;

public class DressUpLocalization : MonoBehaviour
{
}
