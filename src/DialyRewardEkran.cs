using UnityEngine;

/// <summary>
/// The daily reward screen: shows the open day's cards in holderKarte, and a tap on "PokupiDugme"
/// claims the day and closes the screen.
/// </summary>
public class DialyRewardEkran : MonoBehaviour
{
    public KontrolaDnevnihNagrada kontrolaDnevnihNagrada;
    public Transform holderKarte;
    // A card view, with PodesiKartu.
    public GameObject kartaPrefab;
    public Camera HudCamera;

    private bool kartePodesene = false;
    private string rez2dKamera;

    void OnEnable()
    {
        PodesiKarte();
    }

    /// <summary>
    /// The cards are built once per day: after the day changes the holder is emptied and this is
    /// cleared, so the next opening builds the new day's cards.
    /// </summary>
    public void ResetujStanja()
    {
        kartePodesene = false;
    }

    void PodesiKarte()
    {
        int kojiDan = PlayerPrefs.GetInt("kojiDanUsao", -1);
        if (kartePodesene || kojiDan < 0)
            return;
        kartePodesene = true;
        for (int i = 0; i < kontrolaDnevnihNagrada.MaxBrojKarata(kojiDan); i++)
        {
            ElementiDnevihZadataka elementi = kontrolaDnevnihNagrada.VratiElementeDnevnihZadataka(kojiDan, i);
            GameObject karta = (GameObject)Instantiate(kartaPrefab);
            karta.name = "Karta" + i.ToString();
            karta.transform.SetParent(holderKarte, false);
            PodesiKartu podesi = karta.GetComponent<PodesiKartu>();
            if (elementi.tipKarte == (int)KontrolaDnevnihNagrada.TipKarte.Novcic || elementi.tipKarte == (int)KontrolaDnevnihNagrada.TipKarte.Dijmanat)
            {
                podesi.PodesiNovcicIliDijamant(elementi.tipKarte == (int)KontrolaDnevnihNagrada.TipKarte.Novcic);
                podesi.PodesiDobitak(elementi.dobitak);
            }
            else if (elementi.tipKarte == (int)KontrolaDnevnihNagrada.TipKarte.Item)
            {
                podesi.PodesiIkonicuItem(elementi.ikonicaItema);
            }
            else if (elementi.tipKarte == (int)KontrolaDnevnihNagrada.TipKarte.Igracka)
            {
                podesi.PodesiIgracku();
                podesi.PodesiDobitak(elementi.dobitak);
            }
            else
            {
                podesi.PodesiIkonicuHrane(elementi.ikonicaHrana);
            }
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (rez2dKamera == RaycastFunct2DCamera(Input.mousePosition) && rez2dKamera == "PokupiDugme")
            {
                kontrolaDnevnihNagrada.PokupiNagradu();
                kontrolaDnevnihNagrada.PodesiSlajderKadZavrsisSaKartama();
                gameObject.SetActive(false);
            }
        }
    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
