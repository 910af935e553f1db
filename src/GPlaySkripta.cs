using UnityEngine;

/// <summary>
/// The bridge to the games service, on the object "GooglePlay": achievements and cloud save. The
/// service's part goes to the phone stand-in, Telefon, as "GooglePlay:" and the request, e.g.
/// "GooglePlay:PodesiProgress:0:1" or "GooglePlay:AutoSave".
/// </summary>
public class GPlaySkripta : MonoBehaviour
{
    static void Zatrazi(string zahtev)
    {
        Telefon.Zatrazi("GooglePlay:" + zahtev);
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
    /// Cloud save: the progress kept in PlayerPrefs is written out, kept in the game's own save
    /// (slot 1) and handed to the service.
    /// </summary>
    public void AutoSave()
    {
        PlayerPrefs.Save();
        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").GetComponent<SaveLoadControll>().SaveGame(1);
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
