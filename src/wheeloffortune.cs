/*
 * Spins a fortune wheel through an Animator whose speed is raised to a cap, lowered after a stop
 * click until it reaches zero, and then hands the result to tocakSrece. Enabling the object resets
 * the animator and starts a coroutine that sets okreciTocak after 0.1 s, so FixedUpdate begins
 * accelerating. Input comes from mouse raycasts through HudCamera: a click counts only when the
 * press and the release hit objects with the same name, and that name chooses the action. Two
 * light animations mirror the wheel state, and their playback speed follows the wheel speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class wheeloffortune : MonoBehaviour
{
    public float vremeZaustavljanja = 3f;
    public float brzina = 10f;
    public float ubrzanje = 200f;
    /// <summary>
    /// True means accelerating; a stop click sets it false to start slowing, and only OnEnable sets
    /// it true again.
    /// </summary>
    private bool vrtiTocak = true;
    public Camera HudCamera;
    private string rez2dKamera;
    private string pom = string.Empty;

    public Animator animTocka;

    public tocakSrece tocak;
    /// <summary>
    /// True from the end of PokreniTocak until ZaustaviTocak; the buttons check it to tell spinning
    /// from stopped.
    /// </summary>
    bool okreciTocak = false;

    float vreme = 0;
    float resetBrzina = 0;
    public Transform strelica;


    public Animation lampiceGore;
    public Animation lampiceDole;

    void OnEnable()
    {
        vrtiTocak = true;
        ResetujStanjeTocka();
        // State 1 is replaced almost at once by state 2, because StartCoroutine runs PokreniTocak
        // up to its first yield immediately.
        LampiceAnimacija(1);
        StartCoroutine("PokreniTocak");
        KontrolaZvuka.kontrolaZvuka.PustiLoop(138);
    }

    void LampiceAnimacija(int stanje)
    {
        // All six clips are stopped first so only the requested state plays; any other stanje
        // leaves the lights stopped.
        lampiceGore.Stop("LampiceTocakSeNeOkrece");
        lampiceDole.Stop("LampiceTocakSeNeOkrece");
        lampiceGore.Stop("LampiceTocakSeOkrece");
        lampiceDole.Stop("LampiceTocakSeOkrece");
        lampiceGore.Stop("LampiceKadTrebaKolektuje");
        lampiceDole.Stop("LampiceKadTrebaKolektuje2");
        if (stanje == 1) //stanje lampica kad se tocak okrece
        {
            lampiceGore.Play("LampiceTocakSeOkrece");
            lampiceDole.Play("LampiceTocakSeOkrece");
        }
        else if (stanje == 2)//stanje lampica kad se tocak Ne okrece
        {
            lampiceGore.Play("LampiceTocakSeNeOkrece");
            lampiceDole.Play("LampiceTocakSeNeOkrece");
        }
        else if (stanje == 3) //animacija kad je dobijeno nesto i totak je stao
        {
            lampiceGore.Play("LampiceKadTrebaKolektuje");
            lampiceDole.Play("LampiceKadTrebaKolektuje2");
        }
    }


    public void PodesiVremeZaustavljanja(float vreme)
    {
        vremeZaustavljanja = vreme;
    }

    void FixedUpdate()
    {
        if (okreciTocak)
        {
            if (!vrtiTocak)
            {

                // Slowing runs at a fifth of the acceleration rate: with the defaults and a 0.02 s
                // step that is 200 × 0.02 × 10 / 5 = 8 per step, so from the cap of 10 the speed
                // drops to 2 and then below zero on the next step.
                animTocka.speed -= (ubrzanje * Time.deltaTime) * brzina / 5f;

                // The light clip slows in proportion to the wheel speed and snaps back to 1 once
                // it reaches zero or below.
                if (lampiceGore["LampiceTocakSeNeOkrece"].speed > 0)
                {
                    lampiceGore["LampiceTocakSeNeOkrece"].speed -= animTocka.speed / 2500f;
                    lampiceDole["LampiceTocakSeNeOkrece"].speed -= animTocka.speed / 2500f;
                }
                else
                {
                    lampiceGore["LampiceTocakSeNeOkrece"].speed = 1f;
                    lampiceDole["LampiceTocakSeNeOkrece"].speed = 1f;
                }

                if (animTocka.speed <= 0)
                {
                    ZaustaviTocak();
                }
            }//vrti tocak = true vrtiTocak pocni puna brzina
            else
            {

                // With the defaults and a 0.02 s step, the speed goes from 1 to 41 on the first
                // step and is clamped to 10 on the next.
                if (animTocka.speed < 10f)
                {
                    animTocka.speed += (ubrzanje * Time.deltaTime) * brzina;
                }
                else
                {
                    animTocka.speed = 10f;
                }
                // The light clip speeds up by a thousandth of the wheel speed on each step until
                // it passes 2.4.
                if (lampiceGore["LampiceTocakSeNeOkrece"].speed <= 2.4f)
                {
                    lampiceGore["LampiceTocakSeNeOkrece"].speed += animTocka.speed / 1000f;
                    lampiceDole["LampiceTocakSeNeOkrece"].speed += animTocka.speed / 1000f;
                }
            }
            vreme += Time.deltaTime;
        }
    }





    void Update()
    {
        // The pressed object's name is kept so the release can be compared with it and that
        // button's press animation can be undone.
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == rez)
            {
                KlikNa2DObjekat(rez);
            }

            AnimacijaDugmeta(rez2dKamera, 1);
        }

        // Space rerolls the field prizes without spinning the wheel.
        if (Input.GetKeyUp(KeyCode.Space))
        {
            tocak.ResetujPoljaZaPonovnoOkretanje();
        }
    }


        

    void ProveriVideoReklame()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("sss");
        }
    }

    public void OdgledaoJeVideo()
    {
        tocak.OdgledaoJeVideo();
    }

    void KlikNa2DObjekat(string arg)
    {
        // Watch works only while the wheel is stopped and ads are available; without the
        // Komunikacija object the video counts as watched at once, which resets the screen through
        // tocakSrece.
        if (arg.Contains("WatchDugme"))
        {
            if (!okreciTocak)
            {
                if (Konstante.imaVideoReklame)
                {
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("tocakSrece");
                    }
                    else
                    {
                        OdgledaoJeVideo();
                    }
                }
            }
        }
        else if (arg.Contains("CloseDugme"))
        {//X
            // Collecting must come before exiting, because IzadjiIzEkrana does nothing until
            // SakupiNagradu has unlocked it.
            if (!okreciTocak)
            {
                KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
                tocak.SakupiNagradu();
                tocak.IzadjiIzEkrana();
            }
            else
            {
                //u toku okretanja, klik na X = STOP[OBRNI TOCAK]
                if ((okreciTocak == true) && (vrtiTocak == true))
                {
                    // While spinning, the close button acts as stop, but only during acceleration;
                    // once the wheel is slowing, further clicks do nothing.
                    KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
                    vrtiTocak = false;
                    tocak.KliknuoStop();
                    KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(138);
                    KontrolaZvuka.kontrolaZvuka.PustiZvuk(139);
                }
            }
        }
        else if (arg.Contains("StopDugme"))
        {
            // The click sound plays even when the stop itself is ignored.
            KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
            // Only an accelerating wheel can be stopped, so repeated clicks during the slowdown
            // have no effect.
            if ((okreciTocak == true) && (vrtiTocak == true))
            {
                vrtiTocak = false; // postavljam da ne pali ped kliknuo stop
                tocak.KliknuoStop();
                KontrolaZvuka.kontrolaZvuka.ZaustaviJedanZvuk(138);
                KontrolaZvuka.kontrolaZvuka.PustiZvuk(139);
            }
        }
        else if (arg.Contains("CollectDugme"))
        {
            // Collecting is ignored while the wheel is spinning.
            if (!okreciTocak)
            {
                tocak.SakupiNagradu();
            }
        }
    }

    IEnumerator PokreniTocak()
    {
        LampiceAnimacija(2);//tocak se ne okrece (lampice)
        vreme = 0f;
        // The bool is cleared before the short wait and set after it, so the Animator sees it go
        // from false to true.
        animTocka.speed = 1f;
        animTocka.SetBool("pokreniTocak", false);
        yield return new WaitForSeconds(0.1f);
        animTocka.enabled = true;
        animTocka.SetBool("pokreniTocak", true);
        okreciTocak = true;
    }

    void ZaustaviTocak()
    {
        okreciTocak = false;
        // The animator is disabled before StaoJeTocak reads the pivot's z angle to pick the prize,
        // and the arrow is set back to zero rotation.
        animTocka.enabled = false;
        strelica.localEulerAngles = new Vector3(0, 0, 0);
        tocak.StaoJeTocak();
        LampiceAnimacija(3);//(lampice)
    }

    void ResetujStanjeTocka()
    {
        vreme = 0;
        // The animator is re-enabled here because ZaustaviTocak disables it at the end of each
        // spin.
        animTocka.enabled = true;
        animTocka.speed = 1f;
        animTocka.SetBool("pokreniTocak", false);
    }




    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Only hits within 30 units count; the method returns the hit transform's name, or an
        // empty string on a miss.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }

    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // pom keeps the pressed name, and the release branch ignores arg and uses pom, so the
            // button that was pressed is the one released even if the pointer has moved.
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }

}
