/*
 * Holds four room energy values for the tutorial and shows them on the room buttons. Coroutines
 * raise a room's value in steps after an action; for the living room and kitchen they then unlock
 * the next room's button through KontrolaProtokaKrozEkraneTut. Update eases each button's
 * displayed value toward its target every frame, and the bathroom bar shows energy plus teeth
 * cleanliness. Full sleep energy sends a wake-up message to the bedroom object.
 */
using UnityEngine;
using System.Collections;

public class KontrolaEnergijaTut : MonoBehaviour
{
    public KontrolaProtokaKrozEkraneTut otvoriSobu;
    public DugmeSoba dnevnaDugme;
    public DugmeSoba kuhinjaDugme;
    public DugmeSoba kupatiloDugme;
    public DugmeSoba spavacaDugme;
    /// <summary>
    /// Set by Mazenje and never cleared here, so petting starts the living-room fill only once.
    /// </summary>
    bool poceoMazenje;
    /// <summary>
    /// Fraction of the remaining gap that Update's Lerp covers each frame.
    /// </summary>
    float brzinaLerpa = 0.1f;
    /// <summary>
    /// Displayed values start at -1, away from any target, so Update eases the bars from there on
    /// the first frames.
    /// </summary>
    private float trenutnaVrednostDnevna = -1;
    private float trenutnaVrednostKuhinja = -1;
    private float trenutnaVrednostKupatilo = -1;
    private float trenutnaVrednostSpavaca = -1;
    private int trenutnaVrednostCistoceZuba = 25;
    /// <summary>
    /// Stays true until Start runs, which keeps OnApplicationPause from logging before then.
    /// </summary>
    private bool palimIgru = true;

    int energijaDnevnaSoba = 100;
    int energijaKuhinjaSoba = 100;
    int energijaKupatiloSoba = 20;
    int energijaSpavacaSoba = 100;

    /// <summary>
    /// Overrides the field initializers: every room starts at 10 and teeth at 0, and the buttons
    /// are set straight to these values before Update's easing begins.
    /// </summary>
    void Awake()
    {
        energijaDnevnaSoba = 10;
        energijaKuhinjaSoba = 10;
        energijaKupatiloSoba = 10;
        energijaSpavacaSoba = 10;
        trenutnaVrednostCistoceZuba = 0;
        dnevnaDugme.PodesiProgress(energijaDnevnaSoba);
        kuhinjaDugme.PodesiProgress(energijaKuhinjaSoba);
        kupatiloDugme.PodesiProgress(energijaKupatiloSoba + trenutnaVrednostCistoceZuba);
        spavacaDugme.PodesiProgress(energijaSpavacaSoba);
    }

    void Start()
    {
        palimIgru = false;
    }

    public void Mazenje()
    {
        if (!poceoMazenje)
        {
            poceoMazenje = true;
            StartCoroutine("DodajEnergijuDnevnaza3sec");
        }
    }
    IEnumerator DodajEnergijuDnevnaza3sec()
    {
        // From 10 the gap is 90, and each of the four steps adds 90 / 4 = 22 by integer division.
        // That gives 98 after 2 s, so the value is then set to exactly 100.
        int razlika = 100 - energijaDnevnaSoba;
        for (int i = 0; i < 4; i++)
        {
            energijaDnevnaSoba += razlika / 4;
            ProveriEnergijuDnevna();
            yield return new WaitForSeconds(0.5f);
        }
        energijaDnevnaSoba = 100;
        ProveriEnergijuDnevna();
        yield return new WaitForSeconds(1.0f);
        // Unlocks the kitchen one second after the bar is full.
        otvoriSobu.UpaliDugmeKuhinja();
    }

    public float VratiEnergijuDnevna()
    {
        return energijaDnevnaSoba;
    }

    public void PojeoHranuTut()
    {
        StartCoroutine("DodajEnergijuKuhinjaza1sec");
    }

    IEnumerator DodajEnergijuKuhinjaza1sec()
    {
        int razlika = 100 - energijaKuhinjaSoba;
        // The kitchen jumps to 100 after 1.5 s, and the bathroom button unlocks 1 s later.
        yield return new WaitForSeconds(1.5f);
        energijaKuhinjaSoba = 100;
        ProveriEnergijuKuhinja();
        yield return new WaitForSeconds(1.0f);
        otvoriSobu.UpaliDugmeKupatilo();
    }

    public void Pishkio()
    {
        StartCoroutine("PovecavajPostpeneo");
    }
    IEnumerator PovecavajPostpeneo()
    {
        // From 10, four steps of 90 / 5 = 18, one second apart, reach 82; the value then jumps to
        // 100, and no room is unlocked afterwards.
        int razlika = 100 - energijaKupatiloSoba;
        for (int i = 0; i < 4; i++)
        {
            energijaKupatiloSoba += razlika / 5;
            ProveriEnergijuKupatilo();
            yield return new WaitForSeconds(1.0f);
        }
        energijaKupatiloSoba = 100;
        ProveriEnergijuKupatilo();
    }

    public void SpavaTut()
    {
        // Filling sleep at once meets the check's threshold, which wakes the avatar.
        energijaSpavacaSoba = 100;
        ProveriEnergijuSpavanje();
    }
    IEnumerator PovecavajPostpeneoSpavanjeTUT()
    {
        // From 10, each step adds 90 / 6 = 15, 2.9 s apart, reaching 100 on the sixth step; the
        // check on that step is what wakes the avatar.
        int razlika = 100 - energijaSpavacaSoba;
        for (int i = 0; i < 6; i++)
        {
            energijaSpavacaSoba += razlika / 6;
            ProveriEnergijuSpavanje();
            yield return new WaitForSeconds(2.9f);
        }
        energijaSpavacaSoba = 100;
    }

	void ProveriEnergijuDnevna(){
	}
	void ProveriEnergijuKuhinja(){
	}
	void ProveriEnergijuKupatilo(){
	}
	void ProveriEnergijuSpavanje(){
        // Fires on every check made at 100, so each call that leaves sleep full sends the message
        // again.
        if (energijaSpavacaSoba >= 100)
        {
            Debug.Log("Probudi Pandu");
            // The bedroom object is looked up by name each time; if it is not in the scene,
            // nothing happens.
            if (GameObject.Find("3SobaSpavaca2d") != null)
            {
                GameObject.Find("3SobaSpavaca2d").SendMessage("ProbudiAvataraKadJeEnergijaPuna");
            }
        }
    }
	void ProveriEnergijuCistoceZuba(){
        Debug.Log("Vrednost Cistoce Zuba " + trenutnaVrednostCistoceZuba);
	}

	void ProveriDnevnuSobu(){
	}

	void ProveriKuhinju(){
		
	}

	void ProveriKupatilo(){
		
	}

	void ProveriSpavacu(){
		
	}

	void ProveriCistocu(){
		
	}

	void ProveriCistocuZuba(){
		
	}


	void Tajmer(){
		
	}

	void SmanjiDnevnuZa1(){
        if(energijaDnevnaSoba > 0)
        {
            energijaDnevnaSoba--;
        }
        ProveriEnergijuDnevna();
        
	}
	
	/// <summary>
	/// Adds 3 per call, clamped at 100, e.g. 98 goes to 101 and is cut back to 100.
	/// </summary>
	void PovecajDnevnuZa1(){
        if (energijaDnevnaSoba < 100)
        {
            energijaDnevnaSoba += 3;
        }
        if (energijaDnevnaSoba >= 100)
        {
            energijaDnevnaSoba = 100;
        }
        ProveriEnergijuDnevna();
	}

	void SmanjiKuhinjuZa1(){
        if(energijaKuhinjaSoba > 0)
        {
            energijaKuhinjaSoba--;
        }
        ProveriEnergijuKuhinja();
	}

	void SmanjiSpavacuZa1(){
        if (energijaSpavacaSoba > 0)
        {
            energijaSpavacaSoba--;
        }
        ProveriEnergijuSpavanje();
	}

    void PovecajSpavacuZa1(){
        if (energijaSpavacaSoba < 100)
        {
            energijaSpavacaSoba++;
        }
        ProveriEnergijuSpavanje();
    }
	
	// Update is called once per frame
	void Update ()
    {
		// Keys A, S and F add 5 to the living room, kitchen and sleep values.
		if(Input.GetKeyUp(KeyCode.A)){
            DodajEnergijuDnevna(5);
		}

		if(Input.GetKeyUp(KeyCode.S)){
            DodajEnergijuKuhinja(5);
		}

		if(Input.GetKeyUp(KeyCode.F)){
            DodajEnergijuSpavanje(5);
		}

        /*
        ***Lerpovanje 
        */
        //**dnevna soba
        if (Mathf.Abs(trenutnaVrednostDnevna - energijaDnevnaSoba) > 0.01f)
        {
            // Each frame covers 10% of the gap, e.g. from -1 toward 10 the first frame gives 0.1.
            // Updates stop once the bar is within 0.01 of its target, so a settled bar is no
            // longer touched.
            trenutnaVrednostDnevna = Mathf.Lerp(trenutnaVrednostDnevna, energijaDnevnaSoba, brzinaLerpa);
            dnevnaDugme.PodesiProgress(trenutnaVrednostDnevna);
        }
        //** kuchnja
        if (Mathf.Abs(trenutnaVrednostKuhinja - energijaKuhinjaSoba) > 0.01f)
        {
            trenutnaVrednostKuhinja = Mathf.Lerp(trenutnaVrednostKuhinja, energijaKuhinjaSoba, brzinaLerpa);
            kuhinjaDugme.PodesiProgress(trenutnaVrednostKuhinja);
        }
        //**kupatilo
        if (Mathf.Abs(trenutnaVrednostKupatilo - (energijaKupatiloSoba + trenutnaVrednostCistoceZuba)) > 0.01f)
        {
            // The bathroom target is energy plus teeth cleanliness, so full energy with brushed
            // teeth gives 125.
            trenutnaVrednostKupatilo = Mathf.Lerp(trenutnaVrednostKupatilo, (energijaKupatiloSoba + trenutnaVrednostCistoceZuba), brzinaLerpa);
            kupatiloDugme.PodesiProgress(trenutnaVrednostKupatilo);
        }
        //**spavaca
        if (Mathf.Abs(trenutnaVrednostSpavaca - energijaSpavacaSoba) > 0.01f)
        {
            trenutnaVrednostSpavaca = Mathf.Lerp(trenutnaVrednostSpavaca, energijaSpavacaSoba, brzinaLerpa);
            spavacaDugme.PodesiProgress(trenutnaVrednostSpavaca);
        }

    }

    public void DodajEnergijuDnevna(int en)
    {
        energijaDnevnaSoba += en;
        if (energijaDnevnaSoba > 100)
        {
            energijaDnevnaSoba = 100;
        }
        ProveriEnergijuDnevna();
    }

    public void DodajEnergijuKuhinja(int en)
    {
        energijaKuhinjaSoba += en;
        if(energijaKuhinjaSoba > 100)
        {
            energijaKuhinjaSoba = 100;
        }
        ProveriEnergijuKuhinja();
    }

    public void OpraniZubi()
    {
        // Only changes the bathroom bar's target; nothing in this class lowers it again.
        trenutnaVrednostCistoceZuba = 25;
    }
    public void DodajEnergijuSpavanje(int en)
    {
        Debug.Log("dodaje " + en);
        energijaSpavacaSoba += en;
        if (energijaSpavacaSoba > 100)
        {
            energijaSpavacaSoba = 100;
        }
        ProveriEnergijuSpavanje();
    }
    public void SmanjiEnergijuSpavanje(int en)
    {
        // Clamps at 0; the check that follows acts only at 100.
        energijaSpavacaSoba -= en;
        if(energijaSpavacaSoba < 0)
        {
            energijaSpavacaSoba = 0;
        }
        ProveriEnergijuSpavanje();
    }

    public void PopioPotionEnergijaSpavanje()
    {
        // Potions set the room straight to 100; the sleep one also wakes the avatar through the
        // check.
        energijaSpavacaSoba = 100;
        ProveriEnergijuSpavanje();
    }

    public void PopioPotionHungry()
    {
        energijaKuhinjaSoba = 100;
        ProveriEnergijuKuhinja();
    }

    void OnApplicationPause(bool paused)
    {
        if (!palimIgru)
        {
            if (paused)
                Debug.Log("Ide na pauzu");
            else
                Debug.Log("Vraca se sa pauze");
        }
    }
}
