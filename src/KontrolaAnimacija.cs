using UnityEngine;

public class KontrolaAnimacija : MonoBehaviour
{

    // Parts of the room shown with the pet and hidden while a level-up screen is up.
    public GameObject[] deloviLevelUp = new GameObject[0];

    public void PaliGasiDeloveLevelUp(bool upali)
    {
        for (int i = 0; i < deloviLevelUp.Length; i++)
            deloviLevelUp[i].SetActive(upali);
    }

    /// <summary>
    /// The pet stops listening: the microphone it repeats the player from is closed.
    /// </summary>
    public void UgasiSlushanje()
    {
        Microphone.End(null);
    }

    /// <summary>
    /// Stops the pet's waiting animation number koje (started as coroutine "Cekanje" + koje).
    /// </summary>
    public void ZaustaviCekanje(int koje)
    {
        StopCoroutine("Cekanje" + koje);
    }
}
