/*
 * An empty MonoBehaviour: attached to an object, it adds no state or behaviour.
 */
using UnityEngine;

public class KontrolaPregled : MonoBehaviour
{
}
