/*
 * Lets the user drag a shadow brush. A press on an object whose name contains "CetkaSenka" picks
 * it up. While it is held, it follows the pointer, tilts, feeds the character's animator and
 * starts or stops a looped sound by height. Release returns it to where it started. A press and
 * release on the same arrow object without a drag steps the brush row through PodesiCetke. Static
 * flags on TexturePainter select the paint mode while a brush is held.
 */
using UnityEngine;

public class PomeranjeCetke : MonoBehaviour {
    public Animator zechicaAnimator;
    Transform cetkaTransform;
    string rez3dKamera;
    Vector3 PozicijaMisPocetna;
    Vector3 PozicijaMisKrajnja;
    bool poceoCetka;
    Vector3 pocetnaPozCetka;
    Transform cetkaJedna;
    public TexturePainter painter;
    bool prethodnoLevo = true;
    bool jednomPusti;
    public PodesiCetke podesiCetke;

// Use this for initialization
void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            PozicijaMisPocetna = Input.mousePosition;
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            // This is a substring match, so any object whose name contains the text qualifies.
            if (rez3dKamera.Contains("CetkaSenka"))
            {
                painter.UzetaCetka(rez3dKamera);
                PoceoJeHranu();
                poceoCetka = true;
                if (PozicijaMisPocetna.x < 0f)
                {                 
                    prethodnoLevo = false;
                }
                else
                {
                    prethodnoLevo = true;
                }
            }
        }
        if (poceoCetka)
        {
            // The pointer is projected 2.41 units in front of the camera.
            Vector3 mojaPozicija = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2.41f));            
            cetkaJedna.position = mojaPozicija;
            // Example: x 0.004 gives 0.6, and any x of about 0.0067 or more saturates at 1.
            float clampedX = Mathf.Clamp((mojaPozicija.x) * 150, -1, 1);
            // Example: y -0.15 gives 0, y -0.13 gives 1 and y -0.17 gives -1.
            float clampedY = Mathf.Clamp((mojaPozicija.y * 50) + 7.5f, -1, 1);
            zechicaAnimator.SetFloat("pozicijaXSenka", clampedX);
            zechicaAnimator.SetFloat("pozicijaYSenka",clampedY);
            
            // Example: x 0.1 gives a 40 degree tilt. The limit is ±90.
            float clampedRotacija = Mathf.Clamp((mojaPozicija.x) * 400, -90, 90);
            cetkaJedna.transform.rotation = Quaternion.Euler(0f, 0f, clampedRotacija);
            Debug.Log("pozY: " + cetkaJedna.position.y);           
            // jednomPusti makes the sound start once when the brush rises above -0.08 and fade
            // once when it drops below, instead of firing every frame.
            if (cetkaJedna.position.y > -0.08f)
            {
                if(!jednomPusti)
                {
                    jednomPusti = true;
                    PustiZvukJednom();
                }
            }
            else
            {
                if (jednomPusti)
                {
                    jednomPusti = false;
                    ZaustaviZvukJednom();
                }
            }

            if (prethodnoLevo)
            {                
                if (mojaPozicija.x < 0f)
                {
                    prethodnoLevo = false;
                }
            }
            else
            {
                if (mojaPozicija.x >= 0f)
                {
                    prethodnoLevo = true;
                }
            }
        }
    

        if (Input.GetMouseButtonUp(0))
        {
            PozicijaMisKrajnja = Input.mousePosition;
            string rez3dKameraUp = RaycastFunct3DCamera(Input.mousePosition);
            // A release that ends a drag is never treated as a click on an arrow.
            if (poceoCetka)
            {               
                poceoCetka = false;
                ZavrshioJeHranu();
            }
            else
            {
                if (rez3dKameraUp == rez3dKamera)
                {
                    KlikNa3DObjekat(rez3dKameraUp);
                }
            }
        }
    }

    void PustiZvukJednom()
    {
        KontrolaZvuka.kontrolaZvuka.PustiLoop(2);
    }
    void ZaustaviZvukJednom()
    {
        KontrolaZvuka.kontrolaZvuka.FadeOutZvuk(2);
    }

    void KlikNa3DObjekat(string imeObjekta)
    {
        if (imeObjekta == "StrelicaSenkaDesno")
        {
            podesiCetke.PomeriSveDesno();
        }
        else if (imeObjekta == "StrelicaSenkaLevo")
        {
            podesiCetke.PomeriSveLevo();
        }

    }

    void PoceoJeHranu()
    {
        Debug.Log("PoceoJeHranu");
        // Finds an object by the hit name, so brush names must be unique in the scene.
        cetkaJedna = GameObject.Find(rez3dKamera).transform;
        pocetnaPozCetka = cetkaJedna.position;
        // While the brush is held, raycasts can no longer hit it. ZavrshioJeHranu turns the
        // collider back on.
        cetkaJedna.GetComponent<BoxCollider>().enabled = false;
        // Parses the text after the first 10 characters. "CetkaSenka3" gives 3 and uses farbanje,
        // while "CetkaSenka15" uses tribal. A name without a number there throws FormatException.
        int idBro = int.Parse(rez3dKamera.Substring(10));
        if (idBro < 14)
        {
            TexturePainter.farbanjeAktivno = true;
        }
        else
        {
            TexturePainter.tribalAktivno = true;
        }
    }

    void ZavrshioJeHranu()
    {
        KontrolaZvuka.kontrolaZvuka.FadeOutZvuk(2);
        TexturePainter.tribalAktivno = false;
        TexturePainter.farbanjeAktivno = false;
        // Restores the start position, a fixed 23.4 degree tilt and the animator's resting values
        // of 0 and -1.
        cetkaJedna.position = pocetnaPozCetka;
        cetkaJedna.transform.rotation = Quaternion.Euler(0f, 0f, 23.4f);
        cetkaJedna.GetComponent<BoxCollider>().enabled = true;
        zechicaAnimator.SetFloat("pozicijaXSenka", 0);
        zechicaAnimator.SetFloat("pozicijaYSenka", -1);
    }

    string RaycastFunct3DCamera(Vector3 tach)
    {
        Vector3 fwd = tach + (Vector3.forward * 4.71f);
        Ray ray = Camera.main.ScreenPointToRay(fwd);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        else
            return "";
    }
}
