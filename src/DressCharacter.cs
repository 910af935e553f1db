using UnityEngine;

public class DressCharacter : MonoBehaviour
{

    /// <summary>
    /// The dress-up items of a reward (daily calendar, chest) are kept as unlocked under
    /// "dressOtkljucano" plus the reward type.
    /// </summary>
    public void SetItemsUnlocked(Konstante.DayType kojiDan)
    {
        PlayerPrefs.SetString("dressOtkljucano" + kojiDan.ToString(), "sss");
    }

    public void SetOnEnd()
    {
        PlayerPrefs.Save();
    }
}
