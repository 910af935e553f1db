/*
 * Drags a lipstick, picked by a name containing "CetkaRuz", and records which one was taken in
 * aktivanKarmin. While held, it follows the pointer, tilts, drives the animator's pozicijaYRuz
 * from its height and toggles a looped sound. TexturePainter.farbanjeAktivno stays on for the
 * whole drag. Release restores the lipstick and resets the animator. A press and release on the
 * same arrow object without a drag shifts the lipstick row through PodesiCetke.
 */
using UnityEngine;

public class PomeranjeRuz : MonoBehaviour {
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
    string aktivanKarmin="";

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
            if (rez3dKamera.Contains("CetkaRuz"))
            {
                aktivanKarmin = rez3dKamera;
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
            // Example: y -0.211 gives about 0, y 0.033 gives about 2, and y -0.455 or lower clamps
            // to -2.
            float clampedY = Mathf.Clamp((mojaPozicija.y) * (8.1967f)+1.729f, -2, 2);
            zechicaAnimator.SetFloat("pozicijaYRuz", clampedY);
            // Example: x 0.1 gives a 40 degree tilt. The limit is ±90.
            float clamped = Mathf.Clamp((mojaPozicija.x) * 400, -90, 90);
            cetkaJedna.transform.rotation = Quaternion.Euler(0f,0f, clamped);            
            // The sound threshold here is -0.12. jednomPusti lets each crossing start or fade the
            // sound only once.
            if (cetkaJedna.position.y > -0.12f)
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
        if (imeObjekta == "StrelicaRuzDesno")
        {
            podesiCetke.PomeriSveDesno();
        }
        else if (imeObjekta == "StrelicaRuzLevo")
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
        // Raycasts skip the held lipstick until release turns the collider back on.
        cetkaJedna.GetComponent<BoxCollider>().enabled = false;        
        TexturePainter.farbanjeAktivno = true;
    }

    void ZavrshioJeHranu()
    {
        KontrolaZvuka.kontrolaZvuka.FadeOutZvuk(2);
        TexturePainter.farbanjeAktivno = false;
        cetkaJedna.position = pocetnaPozCetka;
        // Lipsticks rest with no tilt, unlike the 23.4 degrees used for the shadow and blush
        // brushes.
        cetkaJedna.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        cetkaJedna.GetComponent<BoxCollider>().enabled = true;
        // A value of 0 is about what the drag formula gives at y -0.211.
        zechicaAnimator.SetFloat("pozicijaYRuz", 0f);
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
