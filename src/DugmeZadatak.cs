using UnityEngine;

/// <summary>
/// One day on the daily reward slider; its look follows StanjeDugmeta (active, won, lost).
/// </summary>
public class DugmeZadatak : MonoBehaviour
{
    // One object per StanjeDugmeta value, by its number.
    public GameObject[] stanja;

    public void SetujAktivnoStanje(int stanje)
    {
        for (int i = 0; i < stanja.Length; i++)
        {
            stanja[i].SetActive(i == stanje);
        }
    }
}
