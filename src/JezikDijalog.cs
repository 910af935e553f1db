/*
 * Language picker dialog that blocks input-field clicks and marks a dialog as open while enabled,
 * and highlights the flag of the language saved under the "jezik" PlayerPrefs key. Mouse press and
 * release on HUD colliders become clicks; a flag click saves the new language name, moves the
 * marker and asks the settings screen to refresh. The close button or Escape shuts all dialogs.
 * Flag i stands for ImenaLok[i], so both arrays share one order.
 */
using System;
using UnityEngine;

public class JezikDijalog : MonoBehaviour
{
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public KontrolaZvuka kontrolaZvuka;

    public Camera HudCamera;
    private string rez2dKamera;

    public Transform Obelezivac;

    public GameObject[] zastaveDrzava;

    public Color Providna;
    public Color Neprovidna;

    public SettingsScreenController settingsScreenController;
  
    

    /// <summary>
    /// Names written to PlayerPrefs; the index here is the flag index and the number in flag button
    /// names.
    /// </summary>
    private string[] ImenaLok = new string[]
    {
        "Engleski",
        "Francuski",
        "Spanski",
        "Ruski",
        "Portugalski",
        "Nemacki",
        "Arapski",
        "Holandski",
        "Turski",
        "Danski",
        "Italijanski",
        "Vijetnamski",
        "Malezijski",
        "Indonezanski",
        "Tajlandski",
        "Poljski",
        "Srpski",
        "Hrvatski",
        "Kineski",
        "Norveski",
        "Svedski",
        "Japanski",
        "Ceski",
        "Koreanski",
        "Madjarski",
        "Rumunski"
    };

    /// <summary>
    /// Name of the highlighted language; a click on the same flag is ignored by comparing against
    /// it.
    /// </summary>
    private string prethodniJezik = string.Empty;

    public static int brojJezika = 0;

    void OnEnable()
    {
        kontrolaProtoka.ZabraniKlikNaInputField(true);
        ProveriJezik();
        Konstante.dialogActive = true;
    }

    private void OnDisable()
    {
        kontrolaProtoka.ZabraniKlikNaInputField(false);
        Konstante.dialogActive = false;
    }

    /// <summary>
    /// If the saved name matches no entry, kojiJezik stays -1, every flag turns transparent and the
    /// marker stays where it was. Both loops index ImenaLok up to zastaveDrzava.Length, so there
    /// must not be more flags than names.
    /// </summary>
    void ProveriJezik()
    {
        String trenutni = PlayerPrefs.GetString("jezik", "Engleski");
        int kojiJezik = -1;
        for (int i = 0; i < zastaveDrzava.Length; i++)
        {
            if (ImenaLok[i] == trenutni)
            {
                kojiJezik = i;
                prethodniJezik = ImenaLok[i];
            }
        }

        for (int i = 0; i < zastaveDrzava.Length; i++)
        {
            if (i == kojiJezik)
            {
                zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Neprovidna;
                Obelezivac.transform.parent = zastaveDrzava[i].transform;
                Obelezivac.position = zastaveDrzava[i].transform.position;
            }
            else
            {
                zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Providna;
            }
        }
    }

    /// <summary>
    /// Unlike ProveriJezik, this only moves the marker's position and does not reparent it.
    /// </summary>
    void PromeniJezik(int jezikBroj)
    {
        for (int i = 0; i < zastaveDrzava.Length; i++)
        {
            if (i == jezikBroj)
            {
                zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Neprovidna;
                Obelezivac.position = zastaveDrzava[i].transform.position;
            }
            else
            {
                zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Providna;
            }
        }
        PlayerPrefs.SetString("jezik", ImenaLok[jezikBroj]);
        Debug.Log("Menja jezik na: "+ImenaLok[jezikBroj]);
        settingsScreenController.OsveziPosleLoad();
    }

    void Update()
    {
        // Ignored while a native interstitial is shown; with Konstante.Chartboost set, it only
        // forwards "SkloniChartboost" to an object named Komunikacija, if one exists, instead of
        // closing dialogs.
        if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.prikazanNativeInterstitial)
        {
            if (Konstante.Chartboost == true)
            {
                if (GameObject.Find("Komunikacija")!=null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");    
                }
            }
            else
            {

                kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
            }
        }

        // Ovo se koristi za klik, postoji kao i za Android
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string mis2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            // A click counts only when press and release hit the same object name, so dragging off
            // a button cancels it. If both rays miss, both names are empty and KlikNa2DObjekat
            // matches no branch.
            if (rez2dKamera == mis2dKamera)
            {
                KlikNa2DObjekat(mis2dKamera);
            }

            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }
    
    void KlikNa2DObjekat(String imeObjekta)
    {
        if (imeObjekta.Contains("JezikDugme"))
        {
            kontrolaZvuka.PustiZvukInterface(0);
            // "JezikDugme" is 10 characters, so the rest of the name is the language index:
            // "JezikDugme3" gives 3, which is "Ruski". The name must start with that prefix and
            // end in a number, or Substring or int.Parse throws.
            String broj = imeObjekta.Substring(10);
            int pomocniBroj = int.Parse(broj);
            Debug.Log("Prethodni Jezik je "+ prethodniJezik);
            Debug.Log("Kliknuti Jezik je "+ ImenaLok[pomocniBroj]);
            if (ImenaLok[pomocniBroj] != prethodniJezik)
            {
               prethodniJezik = ImenaLok[pomocniBroj];
                PromeniJezik(pomocniBroj);
            }
        }else
        if (imeObjekta == "xDugme")
        {
            kontrolaZvuka.PustiZvukInterface(0);
            kontrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
        }       
    }
    
    String pom = string.Empty;

    /// <summary>
    /// on 0 remembers the name in pom and presses its Animator; any other value releases the object
    /// remembered from the last press. GameObject.Find only finds active objects, and missing
    /// objects or animators are skipped.
    /// </summary>
    void AnimacijaDugmeta(String arg,int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom)!=null &&GameObject.Find(pom).GetComponent<Animator>()!=null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    /// <summary>
    /// Returns the name of the first collider hit by a 3D physics ray from the HUD camera within 30
    /// units, or an empty string when nothing is hit.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit2d;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit2d, 30.0f))
        {
            return (hit2d.transform.name);
        }
        else
        {
            return string.Empty;
        }

    }
}
