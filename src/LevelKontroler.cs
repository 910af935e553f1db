using UnityEngine;

public class LevelKontroler : MonoBehaviour
{

    /// <summary>
    /// Points toward the next level; KontrolaEnergija pays them for care actions.
    /// </summary>
    public int poeni;

    public void PovecajPoene(int poeniZaDodati)
    {
        poeni += poeniZaDodati;
        PlayerPrefs.SetInt("poeni", poeni);
    }

    /// <summary>
    /// KontrolaEnergija's Awake loads the saved points before it pays any for the time away.
    /// </summary>
    public void UcitajNaAwakeIzEnergijaKontrolera()
    {
        poeni = PlayerPrefs.GetInt("poeni", 0);
    }
}
