/*
 * Plays a highlight effect on request: Zasijaj restores the pose recorded in Start, then Update
 * grows the scale toward 1.2 times the start scale, blinks the first child on and off, and shrinks
 * back to the start scale. The phases are chained through the flags raste, sijairotira and vraca,
 * and zasijavanje gates all of them. ZavrsiZasijavanje clears every flag and restores the pose, so
 * it also cuts the effect short. The object needs at least one child.
 */
using UnityEngine;
public class ZasijavanjeElemenata : MonoBehaviour
{
    bool sijairotira, vraca;
    float tSijanje;
    
    Vector3 startPosition = new Vector3(0,0,0);
    Vector3 startScale = new Vector3(0,0,0);
    Quaternion startRotation;

    Vector3 zasijPosition = new Vector3(0f, 0f, 0f);
    Vector3 zasijScale = new Vector3(0f,0f,0f);

    bool raste= true;
    float brzinaRasta = 2f;
    float trajanjeZasijavanja = 0.6f;
    float tempT;

    bool zasijavanje;

    void Start()
    {             
        // SetToStart restores these values, so a call to Zasijaj before Start would use the zero
        // defaults.
        startPosition = transform.localPosition;
        startScale = transform.localScale;
        startRotation = transform.localRotation;
        zasijPosition = new Vector3(startPosition.x, startPosition.y + 0.2f, startPosition.z);
        zasijScale = startScale * 1.2f;
        transform.GetChild(0).gameObject.SetActive(false);
    }

    void Update()
    {
        if(zasijavanje)
        {
            if(raste)
            {
                // Snaps to the target within 0.01; from scale (1,1,1) to (1.2,1.2,1.2) the
                // distance is about 0.35, so growth at 2 per second takes about 0.17 seconds.
                if (Vector3.Magnitude(transform.localScale - zasijScale) < 0.01f)
                {
                    transform.localScale = zasijScale;
                    raste = false;
                    sijairotira = true;
                    // Zero lets the first blink step fire on the next frame.
                    tSijanje = 0f;
                }
                else
                {
                    transform.localScale = Vector3.MoveTowards(transform.localScale, zasijScale, brzinaRasta * Time.deltaTime);
                }
            }

            else if (sijairotira)
            {
                // Two timed steps: the first shows the child, and the one 0.6 seconds later hides
                // it and starts shrinking, so the glow lasts about 0.6 seconds.
                if (tSijanje < Time.time)
                {
                    tSijanje = Time.time + trajanjeZasijavanja;
                    if (!transform.GetChild(0).gameObject.activeInHierarchy)
                    {
                        transform.GetChild(0).gameObject.SetActive(true);
                    }
                    else
                    {
                        transform.GetChild(0).gameObject.SetActive(false);
                        sijairotira = false;                        
                        vraca = true;
                    }
                }
            }
            else if (vraca)
            {
                if (Vector3.Magnitude(transform.localScale - startScale) < 0.01f)
                {
                    // Finishing snaps the scale exactly back to the start scale and clears all
                    // flags.
                    ZavrsiZasijavanje();
                }
                else
                {
                    transform.localScale = Vector3.MoveTowards(transform.localScale, startScale, brzinaRasta * Time.deltaTime);
                }
            }
        }        
    }
   
    public void Zasijaj()
    {
        SetToStart();
        zasijavanje = true;
        raste = true;
        sijairotira = false;
        vraca = false;
        
    }

    void SetToStart()
    {
        transform.localPosition = startPosition;
        transform.localScale = startScale;
        transform.localRotation = startRotation;
        transform.GetChild(0).gameObject.SetActive(false);
    }

    public void ZavrsiZasijavanje()
    {
        zasijavanje = false;
        raste = false;
        sijairotira = false;
        vraca = false;
        SetToStart();
    }

}
