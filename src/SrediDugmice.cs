/*
 * Lays out the DugmiciDole buttons each time the object is enabled. Entries 1 to 3 are shown or
 * hidden depending on whether the PlayerPrefs keys ImaInstagram, ImaTwitter and ImaFacebook exist,
 * the active entries are gathered in order into nizDugmica, and each gets the centre of an
 * equal-width slot across a horizontal band while keeping its y and z.
 */
using UnityEngine;

public class SrediDugmice : MonoBehaviour
{
    private int brojDugmica;
    public Transform[] DugmiciDole;
    private Transform[] nizDugmica;
    public Camera HudCamera;
    void PodesiDugmice()
    {
        float xPocetnaPozicija, xKrajnjaPozicija;
        if (Screen.width > Screen.height)
        {
            // Landscape uses a centred band as wide as the screen is tall, e.g. 1920 by 1080 spans
            // pixels 420 to 1500; portrait uses the full width.
            xPocetnaPozicija = HudCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2 - Screen.height / 2, 0, 0)).x;
            xKrajnjaPozicija = HudCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2 + Screen.height / 2, 0, 0)).x;
        }
        else
        {
            xPocetnaPozicija = HudCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
            xKrajnjaPozicija = HudCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
        }

        // Example: 4 buttons over a band 8 units wide give a step of 2 and centres at start + 1,
        // 3, 5 and 7.
        float pomeraj = (xKrajnjaPozicija - xPocetnaPozicija) / nizDugmica.Length;
        for (int i = 0; i < nizDugmica.Length; i++)
        {
            nizDugmica[i].transform.position = new Vector3(xPocetnaPozicija + pomeraj / 2 + i * pomeraj, nizDugmica[i].transform.position.y, nizDugmica[i].transform.position.z);
        }
    }

    void DodajDugmiceUNiz()
    {
        // The array is sized from brojDugmica, so that count must equal the number of active
        // DugmiciDole entries for every slot to be filled without overrunning.
        nizDugmica = new Transform[brojDugmica];
        int brojacNiza = 0;
        for (int i = 0; i < DugmiciDole.Length; i++)
        {
            if (DugmiciDole[i].gameObject.activeInHierarchy)
            {
                nizDugmica[brojacNiza] = DugmiciDole[i];
                brojacNiza++;
            }
        }
        this.PodesiDugmice();
    }

    void OnEnable()
    {
        brojDugmica = 0;
        if (PlayerPrefs.HasKey("ImaInstagram"))
        {
            brojDugmica++;
            DugmiciDole[1].gameObject.SetActive(true);
        }
        else
        {
            DugmiciDole[1].gameObject.SetActive(false);
        }
        if (PlayerPrefs.HasKey("ImaTwitter"))
        {
            brojDugmica++;
            DugmiciDole[2].gameObject.SetActive(true);
        }
        else
        {
            DugmiciDole[2].gameObject.SetActive(false);
        }

        if (PlayerPrefs.HasKey("ImaFacebook"))
        {
            brojDugmica++;
            DugmiciDole[3].gameObject.SetActive(true);
        }
        else
        {
            DugmiciDole[3].gameObject.SetActive(false);
        }
        // Adds the two entries that are not toggled here; DugmiciDole needs at least four elements
        // for the indices above.
        brojDugmica += 2;
        DodajDugmiceUNiz();
    }
}
