using UnityEngine;

public static class PlayerPrefsX
{
}
