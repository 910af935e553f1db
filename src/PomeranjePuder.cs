/*
 * Drags the single object named exactly "CetkaPuder" with the same press, hold and release flow as
 * the other brushes. While held, it follows the pointer, drives the animator's shadow parameters
 * and its own tilt, and keeps TexturePainter.puderAktivan on. Release clears the flag and puts the
 * object back. This script plays no looped sound and handles no arrow clicks.
 */
using UnityEngine;

public class PomeranjePuder : MonoBehaviour
{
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
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            PozicijaMisPocetna = Input.mousePosition;
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            // This is an exact name match, unlike the substring checks of the other brush scripts.
            if (rez3dKamera == "CetkaPuder")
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
            float clampedX = Mathf.Clamp((mojaPozicija.x) * 150, -1, 1);
            // The upper limit here is 1.2 instead of 1. Example: y -0.126 gives 1.2.
            float clampedY = Mathf.Clamp((mojaPozicija.y * 50) + 7.5f, -1, 1.2f);
            zechicaAnimator.SetFloat("pozicijaXSenka", clampedX);
            zechicaAnimator.SetFloat("pozicijaYSenka", clampedY);
            float clampedRotacija = Mathf.Clamp((mojaPozicija.x) * 400, -90, 90);
            cetkaJedna.transform.rotation = Quaternion.Euler(0f, 0f, clampedRotacija);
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
            if (poceoCetka)
            {
                poceoCetka = false;
                ZavrshioJeHranu();
            }
        }
    }

    void PoceoJeHranu()
    {
        Debug.Log("PoceoJePuder");
        // Finds the object by the hit name, so the name must be unique in the scene.
        cetkaJedna = GameObject.Find(rez3dKamera).transform;
        pocetnaPozCetka = cetkaJedna.position;
        // Raycasts skip the held object until ZavrshioJeHranu turns the collider back on.
        cetkaJedna.GetComponent<BoxCollider>().enabled = false;
        TexturePainter.puderAktivan = true;
    }

    void ZavrshioJeHranu()
    {
        Debug.Log("ZavrsioJePuder");
        TexturePainter.puderAktivan = false;
        cetkaJedna.position = pocetnaPozCetka;
        // The resting orientation differs from the other brushes. It is set again here because
        // dragging overwrote the rotation.
        cetkaJedna.transform.rotation = Quaternion.Euler(54.74f, 291.17f, 0f);
        cetkaJedna.GetComponent<BoxCollider>().enabled = true;
        // Resets the same animator parameters as the shadow brush to their resting values of 0 and
        // -1.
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
