using UnityEngine;

public class SettingsScreenController : MonoBehaviour
{
}
