/*
 * Scrolls a column of buttons vertically by drag and tells a tap from a drag, passing taps on
 * buttons to a StickersMultiples or StickersAlbumMain on the same object. Update runs all input as
 * a state machine over bool_prst_dole (pressed) and bool_prst_gore (released and coasting). A
 * press on a child of parent_od_dugmica or on pozadina_za_kliktanje starts a gesture, and moving
 * past granica_za_klik turns it into a drag that the list follows. On release the list coasts with
 * a decaying speed, snaps its rest target onto a grid spaced korak apart and is pulled back inside
 * levo_kraj..desno_kraj.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Slajder_I_Kliker_Gore_Dole_Shop : MonoBehaviour
{
    /// <summary>
    /// Static, so one value is shared by every instance and can be read from other classes; it is
    /// true from a press that hits until release or disable.
    /// </summary>
    public static bool bool_prst_dole = false;

    public Transform objekat_koji_se_pomera; //transform od objekta koji se pomera vertikalno
    public Transform parent_od_dugmica;   //Dugmici koji su zapravo kliker da se ne poklapaju
    public Transform pozadina_za_kliktanje;

    private bool pustena_animacija_dugmeta = false;
    private Transform transform_koji_se_animira;

    /// <summary>
    /// Becomes true once the rest target has been snapped onto the korak grid, so the snap runs at
    /// most once until the next drag release sets it back to false.
    /// </summary>
    private bool prosao_kroz_petlju;

    /// <summary>
    /// Grid spacing for rest positions; the y of objekat_koji_se_pomera rests between levo_kraj,
    /// fixed at 0, and desno_kraj, taken from granica_.
    /// </summary>
    private float korak;
    private float levo_kraj;
    private float desno_kraj;

    private float razlika_po_x;    //Razlika u poziciji miša koju je on pomerio 
    private float razlika_po_y;    //Razlika u poziciji miša koju je on pomerio da bi se znalo koliko pomeri objekta

    private float brzina_kretanja;  //Brzina animacije
    private bool bool_prst_gore;   //Da li je prst podignut, ili je spušten
    private bool potencijalni_klik; //Da li je tap objekta držan previše dugo (ako je, to nije klik)
    private Vector3 pocetna_pozicija_misa;  //Pozicija klika na objekat
    private Vector3 trenutna_pozicija_misa; //Pozicija misa u ovom trenutku
    private Vector3 pocetna_pozicija_objekta_koji_se_pomera;    //Pozicija objekta koji se pomera na početku, na dodiru
    private Vector3 trenutna_pozicija_objekta_koji_se_pomera;   //Objekat koji se pomera po vertikali
    private Vector3 krajnja_pozicija_objekta_koji_se_pomera;    //Pozicija na koju staje objekat nakon što se pusti klik
    private Vector3 temp_pozicija_misa;
    private Vector3 granica_pozicije;   //Granična pozicija
    private float granicna_brzina = 2;    //Graničnja brzina, da bi objekat stao
    private bool prethodno_isao_na_desno = true;    //Ukoliko je brzina 0 u momentu smanjivanja, ostali deo to odlučuje

    /// <summary>
    /// Pointer travel in world units, on either axis, beyond which a press stops being a tap and
    /// becomes a drag.
    /// </summary>
    private float granica_za_klik = 0.3f;

    public float granica_;

    void OnEnable()
    {
        Setuj_Vrednosti(30);
    }

    void Setuj_Vrednosti(int broj_elemenata)
    {
        korak = 2.44f;   //Broj rastojanje između svakog dobugeta
        levo_kraj = 0;
        desno_kraj = granica_;
        // Runs on every enable, so the list restarts at y = levo_kraj, and all three cached
        // positions are synced to it so a later drag or coast does not start from old values.
        objekat_koji_se_pomera.localPosition = new Vector3(objekat_koji_se_pomera.localPosition.x, levo_kraj, objekat_koji_se_pomera.localPosition.z);

        trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
        pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
        krajnja_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
    }

    void OnDisable()
    {
        // Drops a gesture cut off by disabling; bool_prst_gore true makes the coasting branch the
        // first to run after the next enable.
        bool_prst_dole = false;
        bool_prst_gore = true;
    }

    private void Prst_Dole_Na_Dugme(int indeks)
    {
    }

    private void Prst_Gore_Dugme()
    {
    }

    public void Dugme_Selektovano(int indeks)    //Na klik na svako dugme
    {
    }

    public void Deselektuj_Sve_Dugmice()
    {
    }

    void Klik_na_dole_na_dugme(Transform dugme)
    {
        transform_koji_se_animira = dugme;
    }

    /// <summary>
    /// Only the first of the two components found gets the index; if neither is on this object the
    /// tap does nothing.
    /// </summary>
    void Kliknuto_Dugme(int indeks_dugmeta)
    {
        if (transform.GetComponent<StickersMultiples>() != null)
        {
            transform.GetComponent<StickersMultiples>().ClickedDuplicate(indeks_dugmeta);
        }
        else if (transform.GetComponent<StickersAlbumMain>() != null)
        {
            transform.GetComponent<StickersAlbumMain>().ClickedButton(indeks_dugmeta);
        }
    }

    void Kliknuto_OK()
    {
    }

    void Kliknuto_Back()
    {
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                // Runs childCount + 1 times: indices below childCount test each button, and the
                // extra last pass tests the background.
                for (int i = 0; i < (parent_od_dugmica.childCount + 1); i++)
                {
                    if (i < parent_od_dugmica.childCount)
                    {
                        if (hit.transform == parent_od_dugmica.GetChild(i))
                        {                          
                            // A tap is armed only when the list is not coasting; otherwise
                            // potencijalni_klik keeps its earlier value. Either way the press
                            // records the pointer and object start positions that the drag branch
                            // measures from.
                            if (bool_prst_gore == false)
                            {
                                potencijalni_klik = true;
                                Prst_Dole_Na_Dugme(i);
                            }

                            bool_prst_dole = true;
                            bool_prst_gore = false;
                            pocetna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition); ; //Početna pozicija klika miša
                            trenutna_pozicija_misa = pocetna_pozicija_misa;   //Izjednačavanje početne i trenutne, jer je nebitno koja je trenutna u prvom kadru
                            trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
                            pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
                            razlika_po_x = 0;
                            razlika_po_y = 0;
                        }
                    }
                    else
                    {
                        if ((hit.transform == pozadina_za_kliktanje))
                        {                          
                            if (bool_prst_gore == false)
                            {
                                potencijalni_klik = true;
                            }

                            bool_prst_dole = true;
                            bool_prst_gore = false;
                            pocetna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition); ; //Početna pozicija klika miša
                            trenutna_pozicija_misa = pocetna_pozicija_misa;   //Izjednačavanje početne i trenutne, jer je nebitno koja je trenutna u prvom kadru
                            trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
                            pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
                            razlika_po_x = 0;
                            razlika_po_y = 0;
                        }
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            Prst_Gore_Dugme();
                      
            if (pustena_animacija_dugmeta)
            {
                transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0f;
                transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
                pustena_animacija_dugmeta = false;
            }

            // Tap release: the ray is cast again, and only a button under the pointer at release
            // gets Kliknuto_Dugme, so a release over the background selects nothing.
            if ((bool_prst_dole == true) && (potencijalni_klik == true))
            {
                bool_prst_dole = false;
                bool_prst_gore = true;

                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;

                if (Physics.Raycast(ray, out hit))
                {
                    for (int i = 0; i < (parent_od_dugmica.childCount); i++)
                    {
                        if (i < parent_od_dugmica.childCount)
                        {
                            if (hit.transform == parent_od_dugmica.GetChild(i))
                            {
                                Kliknuto_Dugme(i);
                            }
                        }
                    }
                }

            }
            else if (bool_prst_dole == true)
            {
                prosao_kroz_petlju = false;
                // Fling speed is 0.05 times the gap by which the lerped object still trails the
                // drag target, divided by deltaTime. Example: target 5.0, object 4.8, deltaTime
                // 0.016 gives 0.05 * 0.2 / 0.016 = 0.625.
                brzina_kretanja = (0.05f * (trenutna_pozicija_objekta_koji_se_pomera.y - objekat_koji_se_pomera.localPosition.y) / Time.deltaTime);
                bool_prst_dole = false;
                bool_prst_gore = true;

                // Released past an end: the target becomes that end and the speed ±0.1 pointing
                // back inside, already under the 0.15 stop threshold, so the grid snap is skipped
                // and the object just eases back.
                if (objekat_koji_se_pomera.localPosition.y < levo_kraj)
                {
                    krajnja_pozicija_objekta_koji_se_pomera.y = levo_kraj;
                    brzina_kretanja = 0.1f;
                }
                else if (objekat_koji_se_pomera.localPosition.y > desno_kraj)
                {
                    krajnja_pozicija_objekta_koji_se_pomera.y = desno_kraj;
                    brzina_kretanja = -0.1f;
                }
                else
                {
                    // Inside the range the rest target is thrown ahead by the speed itself, used
                    // as a distance in y.
                    krajnja_pozicija_objekta_koji_se_pomera.y = objekat_koji_se_pomera.localPosition.y + brzina_kretanja;
                }

                //Ažuriraj prethodno_išao_na_desno
                if (brzina_kretanja > 0)
                {
                    // The slow snap below uses this direction when the speed is exactly 0; a zero
                    // speed leaves the earlier direction in place.
                    prethodno_isao_na_desno = false;
                }
                else if (brzina_kretanja < 0)
                {
                    prethodno_isao_na_desno = true;
                }
            }
        }
        else if (bool_prst_dole)
        {
            //Računa razlike u koordinatama miša između dva sukcesivna frejma
            trenutna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition); ;
            // Offsets are measured from the press position, not from the previous frame, so the
            // list tracks the total pointer travel.
            razlika_po_x = trenutna_pozicija_misa.x - pocetna_pozicija_misa.x;
            razlika_po_y = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;

            if (potencijalni_klik)
            {
                if ((razlika_po_x > granica_za_klik || razlika_po_x < -granica_za_klik) || (razlika_po_y > granica_za_klik || razlika_po_y < -granica_za_klik))
                {
                    potencijalni_klik = false;
                    Prst_Gore_Dugme();
                }
            }

            if (!potencijalni_klik)
            {
                //Promeni poziciju pomerajućeg dugmeta na novu vrednost za proizvoljan Y
                trenutna_pozicija_objekta_koji_se_pomera.y = razlika_po_y + pocetna_pozicija_objekta_koji_se_pomera.y;
                // The drag target is the start y plus the pointer travel; more than 1.25 past an
                // end it is set to 1 past that end. Example with levo_kraj 0: a target of -1.6
                // becomes -1, while -1.2 is kept.
                if (trenutna_pozicija_objekta_koji_se_pomera.y < levo_kraj - (1.25f))
                {
                    trenutna_pozicija_objekta_koji_se_pomera.y = levo_kraj - (1f);
                }
                if (trenutna_pozicija_objekta_koji_se_pomera.y > desno_kraj + (1.25f))
                {
                    trenutna_pozicija_objekta_koji_se_pomera.y = desno_kraj + (1f);
                }

                //lerp izmedju pocetnog kretanja prst na ekran i pozicije tog trenutka sa odredjenim brojem
                objekat_koji_se_pomera.localPosition = Vector3.Lerp(objekat_koji_se_pomera.localPosition, trenutna_pozicija_objekta_koji_se_pomera, 0.2f);
            }


        }
        else if (bool_prst_gore == true)    //******LERPOVANJE BROJA POSLE OTPUŠTANJA MIŠA******
        {
            // While coasting the speed loses 10% per frame and the object closes 17% of its gap to
            // the rest target.
            brzina_kretanja = Mathf.Lerp(brzina_kretanja, 0, 0.1f);
            objekat_koji_se_pomera.localPosition = Vector3.Lerp(objekat_koji_se_pomera.localPosition, krajnja_pozicija_objekta_koji_se_pomera, 0.17f);

            // The snap needs a speed under granicna_brzina (2), no snap since the last drag
            // release and a target strictly between the ends; a target exactly on an end goes
            // straight to the stop check.
            if (Mathf.Abs(brzina_kretanja) < granicna_brzina && prosao_kroz_petlju == false && krajnja_pozicija_objekta_koji_se_pomera.y > levo_kraj && krajnja_pozicija_objekta_koji_se_pomera.y < desno_kraj)
            {
                if (Mathf.Abs(brzina_kretanja) > 0.2f)
                {
                    int i_petlja = 0;
                    if (brzina_kretanja > 0)
                    {
                        // Moving up: finds the first grid point levo_kraj + i * korak at or above
                        // the target. Example: target 5.0 with korak 2.44 gives i = 3 and 7.32.
                        // Near desno_kraj this can land past it, and the end checks below pull it
                        // back.
                        for (; krajnja_pozicija_objekta_koji_se_pomera.y > (levo_kraj + (i_petlja * korak)); i_petlja++)
                        {

                        }

                        krajnja_pozicija_objekta_koji_se_pomera.y = i_petlja * korak + levo_kraj;

                        prosao_kroz_petlju = true;
                    }
                    else if (brzina_kretanja < 0)
                    {
                        // Moving down: steps down from desno_kraj by korak to the first point at
                        // or below the target.
                        for (; krajnja_pozicija_objekta_koji_se_pomera.y < (desno_kraj - (i_petlja * korak)); i_petlja++)
                        {

                        }

                        krajnja_pozicija_objekta_koji_se_pomera.y = desno_kraj - (i_petlja * korak);

                        prosao_kroz_petlju = true;
                    }
                }
                else
                {
                    // Slow release (|speed| at most 0.2): the speed is set to ±1.5, signed by the
                    // speed or, when it is exactly 0, by prethodno_isao_na_desno. At 10% decay,
                    // 1.5 takes 22 frames to fall under the 0.15 stop threshold (1.5 * 0.9^22 ≈
                    // 0.148).
                    int i_petlja = 0;
                    if (brzina_kretanja > 0 || (brzina_kretanja == 0 && prethodno_isao_na_desno == false))
                    {
                        brzina_kretanja = 1.5f;
                        for (; krajnja_pozicija_objekta_koji_se_pomera.y > (levo_kraj + (i_petlja * korak)); i_petlja++)
                        {

                        }

                        krajnja_pozicija_objekta_koji_se_pomera.y = i_petlja * korak + levo_kraj;

                        prosao_kroz_petlju = true;
                    }
                    else if (brzina_kretanja < 0 || (brzina_kretanja == 0 && prethodno_isao_na_desno == true))
                    {
                        brzina_kretanja = -1.5f;
                        for (; krajnja_pozicija_objekta_koji_se_pomera.y < (desno_kraj - (i_petlja * korak)); i_petlja++)
                        {

                        }

                        krajnja_pozicija_objekta_koji_se_pomera.y = desno_kraj - (i_petlja * korak);

                        prosao_kroz_petlju = true;
                    }
                }
            }
            else if (Mathf.Abs(brzina_kretanja) < 0.15f)
            {
                if (objekat_koji_se_pomera.localPosition.y < levo_kraj - 0.001f)
                {
                    krajnja_pozicija_objekta_koji_se_pomera.y = levo_kraj;
                }
                else if (objekat_koji_se_pomera.localPosition.y > desno_kraj + 0.001f)
                {
                    krajnja_pozicija_objekta_koji_se_pomera.y = desno_kraj;
                }
                else
                {
                    brzina_kretanja = 0;
                    bool_prst_gore = false;

                    if (objekat_koji_se_pomera.localPosition != krajnja_pozicija_objekta_koji_se_pomera)
                    {
                        objekat_koji_se_pomera.localPosition = krajnja_pozicija_objekta_koji_se_pomera;   //Mora tu po zahtevu programa čisto za proveru
                    }

                }
            }

            // Hard limit: more than 2 units past an end, the object is placed exactly 2 past it,
            // with x and z from trenutna_pozicija_objekta_koji_se_pomera, and aimed at that end.
            if (objekat_koji_se_pomera.localPosition.y > desno_kraj + 2)
            {
                trenutna_pozicija_objekta_koji_se_pomera.y = desno_kraj + 2;
                objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
                krajnja_pozicija_objekta_koji_se_pomera.y = desno_kraj;
            }
            else if (objekat_koji_se_pomera.localPosition.y < levo_kraj - 2)
            {
                trenutna_pozicija_objekta_koji_se_pomera.y = levo_kraj - 2;
                objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
                krajnja_pozicija_objekta_koji_se_pomera.y = levo_kraj;
            }
        }
    }
}
