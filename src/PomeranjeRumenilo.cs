/*
 * Drags a blush brush, picked by a name containing "CetkaRumenilo". While held, it follows the
 * pointer, tilts, drives the animator's pozicijaXRumenilo and toggles a looped sound by height.
 * TexturePainter.farbanjeAktivno stays on for the whole drag. Release puts the brush back and
 * resets the animator. A press and release on the same arrow object without a drag shifts the
 * brush row through PodesiCetke.
 */
using UnityEngine;

public class PomeranjeRumenilo : MonoBehaviour {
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
            if (rez3dKamera.Contains("CetkaRumenilo"))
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
            Vector3 mojaPozicija = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2.41f));            
            cetkaJedna.position = mojaPozicija;
            // This value is not clamped. Example: x 0 gives 0.5, x 0.025 gives 1 and x -0.025
            // gives 0. Values beyond these reach the animator unchanged.
            zechicaAnimator.SetFloat("pozicijaXRumenilo", (mojaPozicija.x * 20) + 0.5f);
            // Example: x 0.1 gives a 40 degree tilt. The limit is ±90.
            float clamped = Mathf.Clamp((mojaPozicija.x) * 400, -90, 90);
            cetkaJedna.transform.rotation = Quaternion.Euler(0f,0f, clamped);
            Debug.Log("pozY: " + cetkaJedna.position.y);

            
            // The sound threshold here is -0.09. jednomPusti lets each crossing start or fade the
            // sound only once.
            if (cetkaJedna.position.y > -0.09f)
            {
                if (!jednomPusti)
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
            // A release that ends a drag is never treated as an arrow click.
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
        if (imeObjekta == "StrelicaRumeniloDesno")
        {
            podesiCetke.PomeriSveDesno();
        }
        else if (imeObjekta == "StrelicaRumeniloLevo")
        {
            podesiCetke.PomeriSveLevo();
        }

    }

    void PoceoJeHranu()
    {
        Debug.Log("PoceoJeHranu");
        // Finds the object by the hit name, so the name must be unique in the scene.
        cetkaJedna = GameObject.Find(rez3dKamera).transform;
        pocetnaPozCetka = cetkaJedna.position;
        cetkaJedna.GetComponent<BoxCollider>().enabled = false;        
        // Every blush brush uses the same paint mode. There is no number parsing as in the shadow
        // script.
        TexturePainter.farbanjeAktivno = true;
    }

    void ZavrshioJeHranu()
    {
        KontrolaZvuka.kontrolaZvuka.FadeOutZvuk(2);
        TexturePainter.farbanjeAktivno = false;
        // Restores the start position, the collider and the fixed 23.4 degree resting tilt.
        cetkaJedna.position = pocetnaPozCetka;
        cetkaJedna.transform.rotation = Quaternion.Euler(0f, 0f, 23.4f);
        cetkaJedna.GetComponent<BoxCollider>().enabled = true;
        // A value of 0.5 is what the drag formula gives at x 0.
        zechicaAnimator.SetFloat("pozicijaXRumenilo", 0.5f);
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
