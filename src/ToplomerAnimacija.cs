/*
 * Declares a MonoBehaviour with no fields or behaviour.
 */
using UnityEngine;
using UnityEngine.UI;


public class ToplomerAnimacija : MonoBehaviour
{
}
