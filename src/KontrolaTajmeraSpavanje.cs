using UnityEngine;

/// <summary>
/// The sleeping pet's timer: the seconds left until its sleep is full. When the game comes back and
/// the time is already up, the pet is woken through KontrolaEnergija.TajmerJeNegativan.
/// </summary>
public class KontrolaTajmeraSpavanje : MonoBehaviour
{
    public KontrolaEnergija kontrolaEnergija;
    public float preostaloVreme;

    public void PodesiTajmerZaSpavacu()
    {
        preostaloVreme = (100 - kontrolaEnergija.VratiEnergijuSpavaca()) * kontrolaEnergija.VratiSekundePovecanjeSpavaca() - kontrolaEnergija.VratiVrednostBrojacaDokSpava();
        if (Konstante.spavaAvatar && preostaloVreme <= 0)
        {
            kontrolaEnergija.TajmerJeNegativan();
        }
    }
}
