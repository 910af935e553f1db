using UnityEngine;

public class KontrolaZvuka : MonoBehaviour
{

    public static KontrolaZvuka kontrolaZvuka;

    public AudioSource[] zvuci;

    public void PustiZvuk(int zvuk) { if (zvuci[zvuk] != null) zvuci[zvuk].Play(); }

    public void PustiZvukInterface(int zvuk) { if (zvuci[zvuk] != null) zvuci[zvuk].PlayOneShot(zvuci[zvuk].clip); }

    public void PustiLoop(int zvuk) { if (zvuci[zvuk] != null) { zvuci[zvuk].loop = true; zvuci[zvuk].Play(); } }

    public void ZaustaviJedanZvuk(int zvuk) { if (zvuci[zvuk] != null) zvuci[zvuk].Stop(); }

    public void ZaustaviSveZvuke() { foreach (AudioSource z in zvuci) if (z != null) z.Stop(); }
}
