using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Local notifications. When the game is left, one is scheduled for the moment each need would
/// fall below 10 (bored, hungry, needs the toilet); coming back clears them. The phone's part is a
/// plain stand-in: zakazane holds what the phone would show and after how many seconds.
/// </summary>
public class KontrolaNotifikacija : MonoBehaviour
{
    public KontrolaEnergija kontrolaEnergija;
    public static List<KeyValuePair<string, int>> zakazane = new List<KeyValuePair<string, int>>();

    public void ZakaziSveNotifikacije()
    {
        ObrishiStareNotifikacije();
        if (!Konstante.moguNotifikacije || !Konstante.notifDozvojene)
        {
            return;
        }
        Zakazi("Your pet is bored", kontrolaEnergija.VratiEnergijuDnevna(), kontrolaEnergija.VratiSekundeSmanjenjeDnevna());
        Zakazi("Your pet is hungry", kontrolaEnergija.VratiEnergijuKuhinja(), kontrolaEnergija.VratiSekundeSmanjenjeKuhinja());
        Zakazi("Your pet needs the toilet", kontrolaEnergija.VratiEnergijuKupatilo(), kontrolaEnergija.VratiSekundeSmanjenjeKupatilo());
    }

    void Zakazi(string tekst, int energija, int sekundeZaSmanjenje)
    {
        zakazane.Add(new KeyValuePair<string, int>(tekst, Mathf.Max(0, energija - 9) * sekundeZaSmanjenje));
    }

    public void ObrishiStareNotifikacije()
    {
        zakazane.Clear();
    }
}
