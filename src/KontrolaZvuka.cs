using UnityEngine;

public class KontrolaZvuka : MonoBehaviour
{

    public void PustiZvuk(int i) { GetComponents<AudioSource>()[i].Play(); }
}
