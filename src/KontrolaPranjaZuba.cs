using UnityEngine;

/// <summary>
/// The tooth-brushing game: a press held over a dirt spot brushes it away (turns it off); the teeth
/// are clean once every spot is off.
/// </summary>
public class KontrolaPranjaZuba : MonoBehaviour
{
    public GameObject[] prljavstine;
    public GameObject cistiZubi;
    public KontrolaZvuka kojiZvuk;
    public int zvukCistiZubi;
    public Camera MainCamera;
    public KontrolaAnimacija_PranjeZuba animacije;
    bool poceo;

    void Update()
    {
        RaycastHit hit;
        if (Input.GetMouseButton(0) && Physics.Raycast(MainCamera.ScreenPointToRay(Input.mousePosition), out hit))
        {
            for (int i = 0; i < prljavstine.Length; i++)
            {
                if (prljavstine[i] == hit.transform.gameObject)
                {
                    prljavstine[i].SetActive(false);
                    // The first spot starts the brushing animation, the last one ends it.
                    if (!poceo)
                    {
                        poceo = true;
                        animacije.PoceoPranjeZuba();
                    }
                    if (DaLiJeZavrsioPranjeZuba())
                    {
                        animacije.OpraoZube();
                    }
                }
            }
        }
    }

    public bool DaLiJeZavrsioPranjeZuba()
    {
        for (int i = 0; i < prljavstine.Length; i++)
        {
            if (prljavstine[i].activeSelf)
            {
                return false;
            }
        }
        return true;
    }

    public void PrikaziDaSuCistiZubiIPustiZvuk()
    {
        cistiZubi.SetActive(true);
        kojiZvuk.PustiZvuk(zvukCistiZubi);
    }
}
