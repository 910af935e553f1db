using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The bridge to the games service, on the object "GooglePlay": achievements and cloud save. The
/// service's part is a plain stand-in that records each request, in order, and logs it.
/// </summary>
public class GPlaySkripta : MonoBehaviour
{
    private static List<string> zahtevi;

    /// <summary>
    /// What was asked of the games service, e.g. "PodesiProgress:0:1" or "AutoSave".
    /// </summary>
    public static List<string> Zahtevi
    {
        get
        {
            if (zahtevi == null) zahtevi = new List<string>();
            return zahtevi;
        }
    }

    static void Zatrazi(string zahtev)
    {
        Zahtevi.Add(zahtev);
        Debug.Log("GooglePlay: " + zahtev);
    }

    /// <summary>
    /// Adds korak steps to the incremental achievement kojiAchievement.
    /// </summary>
    public void PodesiProgress(int korak, int kojiAchievement)
    {
        Zatrazi("PodesiProgress:" + kojiAchievement + ":" + korak);
    }

    public void OtkljucajAch(int kojiAchievement)
    {
        Zatrazi("OtkljucajAch:" + kojiAchievement);
    }

    /// <summary>
    /// Cloud save: the progress kept in PlayerPrefs is written out and handed to the service.
    /// </summary>
    public void AutoSave()
    {
        PlayerPrefs.Save();
        Zatrazi("AutoSave");
    }

    /// <summary>
    /// The service's cloud save: the stand-in keeps one saved game in memory.
    /// </summary>
    public static string sacuvanoNaOblaku;

    public void SettingsProvera()
    {
        Konstante.imaSaveGame = sacuvanoNaOblaku != null;
    }

    /// <summary>
    /// Sign-in with the service (its stand-in accepts at once), then the save it was asked for.
    /// </summary>
    public void LogujSe(bool paSnimi)
    {
        Zatrazi("LogujSe");
        Konstante.prijavljenNaGoogle = true;
        if (paSnimi)
            _SaveToCloud();
    }

    public void _SaveToCloud()
    {
        Zatrazi("_SaveToCloud");
        sacuvanoNaOblaku = SaveLoadControll.ZapisIgre();
        Konstante.imaSaveGame = true;
        SaveLoadDijalog dijalog = FindObjectOfType<SaveLoadDijalog>();
        if (dijalog != null)
        {
            dijalog.OsveziPosleSnimanja();
            dijalog.SkloniLoader();
        }
    }

    public void _LoadFromCloud()
    {
        Zatrazi("_LoadFromCloud");
        if (sacuvanoNaOblaku != null)
            SaveLoadControll.UcitajZapis(sacuvanoNaOblaku);
    }
}
