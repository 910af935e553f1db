using UnityEngine;

public class xmlParserUIText : MonoBehaviour
{
}
