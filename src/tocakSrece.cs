/*
 * Runs the prize side of a fortune wheel. It fills each wheel field with a random coin or diamond
 * prize, reads which field the spin stopped on, credits that prize, and keeps exactly one button
 * from sviDugmici visible for the current step. The spinning component reports stop clicks, the
 * wheel stopping, collecting, exiting and finished videos through the public methods. Enabling the
 * object or finishing a video resets the screen and rerolls every field.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class tocakSrece : MonoBehaviour
{
  

    public KontrolaProtokaKrozEkrane kotrolaProtoka;
    public CoinsKontroler kontrolaNovcica;
    public Transform[] polja;
    public Transform[] holderNagrada;
    public GameObject nagrade;
    public GameObject nagradJackPot;
    public wheeloffortune tocak;


    int kojeDeteUpaliti = 0;
    int dobitakKoini = 0;
    int dobitakDijamanti = 0;
    bool dobijaKoine;
    bool dobijaDijamante;
    bool dobijaJackPot = false;

    int dobitnoPolje = 0;
    int redniBrojDobitneNagrade;


    int dobitnaKolicinaKoina = 0;
    int dobitnaKolicinaDijamanata = 0;

    /// <summary>
    /// Set only by SakupiNagradu and cleared on reset, so exit is refused until the prize has been
    /// collected.
    /// </summary>
    bool mozeDaIzadje = false;

    //0- okreni, 1-stop, 2 mozda osvojio 3 video 4 odlucuje o video reklami
    public GameObject[] sviDugmici;

    public Transform pivotTocak;
    int poljePoRedu = 0;

    public void PustiZvukOkidanje()
    {
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(3);
    }

    void OnEnable()
    {
        ResetujSve();
    }

    public void IzadjiIzEkrana()
    {
        if (mozeDaIzadje)
        {
            kotrolaProtoka.UpaliPrethodnuSobu();
        }
    }

    public void KliknuoStop()
    {
        PodesiDugmice(1);
    }

    public void ZvukZaPokazivac()
    {
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(3);
    }

    public void OdgledaoJeVideo()
    {
        ResetujSve();
    }

    /// <summary>
    /// The pivot is hidden while the fields are refilled and only the spin button is left on;
    /// turning it back on re-runs OnEnable of the components on that object.
    /// </summary>
    void ResetujSve()
    {
        kotrolaProtoka.UgasiSveDijalogeBezPustanjeAnimcije();
        mozeDaIzadje = false;
        KontrolaZvuka.kontrolaZvuka.ZaustaviSveZvuke();
        pivotTocak.gameObject.SetActive(false);
        nagrade.SetActive(false);
        nagradJackPot.SetActive(false);
        PodesiPolja();
        PodesiDugmice(0);
        pivotTocak.gameObject.SetActive(true);
    }


    void ProveriVideoReklame()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("sss");
        }

        // The flag is read right after the request above and picks the video button (3) or button
        // 4.
        if (Konstante.imaVideoReklame)
        {
            ProverioVideoReklame(true);
        }
        else
        {
            ProverioVideoReklame(false);
        }
    }
    void ProverioVideoReklame(bool imaVideo)
    {
        if (imaVideo)
        {
            PodesiDugmice(3);
        }
        else
        {
            PodesiDugmice(4);
        }
    }


    /// <summary>
    /// Only the button whose index equals stanje stays active; a stanje outside the array hides all
    /// of them.
    /// </summary>
    void PodesiDugmice(int stanje)
    {
        for (int a = 0; a < sviDugmici.Length; a++)
        {
            if (stanje == a)
            {
                sviDugmici[a].SetActive(true);
            }
            else
            {
                sviDugmici[a].SetActive(false);
            }
        }
    }



    int OdrediNagradu()
    {
        // The z angle is truncated to whole degrees and split into 45° slices, giving 0 to 7; for
        // example, 100° gives 100 / 45 = 2.
        int rot = (int)pivotTocak.localEulerAngles.z;
        int rez = rot / 45;
        Debug.Log("polje na koje je stao je: " + rez);
        return rez;
    }

    public void StaoJeTocak()
    {
        KontrolaZvuka.kontrolaZvuka.PustiZvuk(36);
        PodesiDugmice(2);
        UgasiSveNagrade();
        // The slice index picks the field directly, so polja must be in the same order as the 45°
        // slices.
        redniBrojDobitneNagrade = OdrediNagradu();
        PodesavanjePoljaNaTocku.TipPoljaNagrade tipNagrade = polja[redniBrojDobitneNagrade].GetComponent<PodesavanjePoljaNaTocku>().VratiTipNagrade();
        int kolicinaNagrade = polja[redniBrojDobitneNagrade].GetComponent<PodesavanjePoljaNaTocku>().VratiKolicinuNagrade();
        // Child 1 of the chosen holder shows the amount: holder 0 is for coins and holder 1 is for
        // diamonds.
        if (tipNagrade == PodesavanjePoljaNaTocku.TipPoljaNagrade.Koini)
        {
            holderNagrada[0].GetChild(1).GetComponent<TextMesh>().text = kolicinaNagrade.ToString();
            holderNagrada[0].gameObject.SetActive(true);
            // Coins and diamonds are credited here, when the wheel stops, so collecting later only
            // changes the buttons and unlocks exit.
            kontrolaNovcica.PovecajBrojKoina(kolicinaNagrade);
        }
        else if (tipNagrade == PodesavanjePoljaNaTocku.TipPoljaNagrade.Dijamanti)
        {
            holderNagrada[1].GetChild(1).GetComponent<TextMesh>().text = kolicinaNagrade.ToString();
            holderNagrada[1].gameObject.SetActive(true);
            kontrolaNovcica.PovecajBrojDijamanata(kolicinaNagrade);
        }

        nagrade.SetActive(true);

    }
    public void SakupiNagradu()
    {
        // Exit is unlocked before the ad check, so the close button can leave afterwards.
        mozeDaIzadje = true;
        KontrolaZvuka.kontrolaZvuka.PustiZvuk(44);

        //provera da li ima video reklame
        ProveriVideoReklame();
    }

    public void ResetujPoljaZaPonovnoOkretanje()
    {
        PodesiPolja();
    }


    void PodesiPolja()
    {
        Debug.Log("Dobitno Polje je : " + dobitnoPolje);
        // This is reset before the loop because VratiKojeDeteUpaliti reads it; each call sees how
        // many fields are already done.
        poljePoRedu = 0;
        for (int a = 0; a < polja.Length; a++)
        {
            int kojeDete = VratiKojeDeteUpaliti();
            poljePoRedu++;

            // With the pattern in VratiKojeDeteUpaliti, fields 0, 1, 3, 4 and 6 get coins, and
            // fields 2, 5, 7 and any later ones get diamonds.
            if (kojeDete == 0)//koini
            {
                int kolicinaNagrade = VratiDobitakKoini();
                polja[a].GetComponent<PodesavanjePoljaNaTocku>().PodesiStanjePolja(PodesavanjePoljaNaTocku.TipPoljaNagrade.Koini, kolicinaNagrade);
            }
            else
            {
                int kolicinaNagrade = VratiDobitakDijamanti();
                polja[a].GetComponent<PodesavanjePoljaNaTocku>().PodesiStanjePolja(PodesavanjePoljaNaTocku.TipPoljaNagrade.Dijamanti, kolicinaNagrade);
            }


        }
    }


    void UgasiSveNagrade()
    {
        for (int a = 0; a < holderNagrada.Length; a++)
        {
            holderNagrada[a].gameObject.SetActive(false);
        }
    }


    int VratiDobitakKoini()
    {
        // Integer Random.Range excludes its upper bound, so nesto is 0 to 99 and the amount is 100
        // to 199 on either branch.
        int nesto = UnityEngine.Random.Range(0, 100);
        if (nesto <= 80)
        {
            dobitakKoini = UnityEngine.Random.Range(100, 200);// 100,200
        }
        else
        {
            dobitakKoini = UnityEngine.Random.Range(100, 200);
        }
        return dobitakKoini;
    }

    int VratiDobitakDijamanti()
    {
        // 81 of the 100 rolls (0 to 80) give 1 to 7 diamonds; the rest give 3 to 9.
        int nesto = UnityEngine.Random.Range(0, 100);
        if (nesto <= 80)
        {
            dobitakDijamanti = UnityEngine.Random.Range(1, 8);

        }
        else
        {
            dobitakDijamanti = UnityEngine.Random.Range(3, 10);
        }
        return dobitakDijamanti;
    }

    int VratiKojeDeteUpaliti()
    {
        // poljePoRedu equals the current field's index, because PodesiPolja increments it only
        // after this call.
        if (poljePoRedu == 0 || poljePoRedu == 1 || poljePoRedu == 3 || poljePoRedu == 4 || poljePoRedu == 6)
        {
            kojeDeteUpaliti = 0; //koini
        }
        else
        {
            kojeDeteUpaliti = 1;// dijamanti

        }
        return kojeDeteUpaliti;
    }


}
