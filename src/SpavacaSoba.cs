using UnityEngine;

/// <summary>
/// The bedroom. KontrolaEnergija wakes the pet here once its sleep is full.
/// </summary>
public class SpavacaSoba : MonoBehaviour
{
    public void ProbudiAvataraKadJeEnergijaPuna()
    {
        Konstante.spavaAvatar = false;
    }
}
