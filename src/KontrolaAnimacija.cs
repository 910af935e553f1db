using UnityEngine;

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
}
