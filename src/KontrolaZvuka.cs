using UnityEngine;

public class KontrolaZvuka : MonoBehaviour
{

    public static KontrolaZvuka kontrolaZvuka;

    void Awake()
    {
        kontrolaZvuka = this;
    }

    public void PustiZvukInterface(int koji)
    {
        GetComponents<AudioSource>()[koji].Play();
    }

    public void PustiZvuk(int koji)
    {
        GetComponents<AudioSource>()[koji].Play();
    }
}
