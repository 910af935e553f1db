using UnityEngine;

/// <summary>
/// The pet's animations in the main scene; as in KontrolaAnimacijaTut, one Animator integer picks
/// the animation.
/// </summary>
public class KontrolaAnimacija : MonoBehaviour
{
    public Animator avatarAnimator;
    /// <summary>
    /// Must match the integer parameter name in the Animator controller.
    /// </summary>
    private string imePromenljiveAnimatora = "BrojAnimacije";
    public int brojkaIdle = 0;
    public int brojkaPricanje = 1;
    public int brojkaSlusanje = 2;

    /// <summary>
    /// odakle names the caller, for the log only.
    /// </summary>
    public void PustiIdle(string odakle)
    {
        Debug.Log("PustiIdle " + odakle);
        avatarAnimator.SetInteger(imePromenljiveAnimatora, brojkaIdle);
    }

    /// <summary>
    /// The pet repeats what it heard; the mouth follows the sound (slusanjeIsmaranje).
    /// </summary>
    public void PustiAnimPricanje()
    {
        avatarAnimator.SetInteger(imePromenljiveAnimatora, brojkaPricanje);
    }

    public void PustiAnimSlusanje()
    {
        avatarAnimator.SetInteger(imePromenljiveAnimatora, brojkaSlusanje);
    }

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
    /// Stops the pet's waiting animation number koje: the coroutine "Cekanje" + koje, if one runs.
    /// </summary>
    public void ZaustaviCekanje(int koje)
    {
        StopCoroutine("Cekanje" + koje);
    }
}
