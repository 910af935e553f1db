using UnityEngine;

public class xmlParserKojiVracaTekst : MonoBehaviour
{
}
