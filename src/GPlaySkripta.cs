using UnityEngine;

public class GPlaySkripta : MonoBehaviour
{

    // Achievement progress on the games service; the service's part is a plain stand-in that logs.
    public void PodesiProgress(int korak, int kojiAchievement)
    {
        Debug.Log("GooglePlay achievement " + kojiAchievement + " progress +" + korak);
    }

    public void OtkljucajAch(int kojiAchievement)
    {
        Debug.Log("GooglePlay achievement " + kojiAchievement + " unlocked");
    }

    // The games service's cloud save: a plain in-memory stand-in holding one saved game.
    public static string sacuvanoNaOblaku;

    public void SettingsProvera()
    {
        Konstante.imaSaveGame = sacuvanoNaOblaku != null;
    }

    // Sign-in with the games service (its stand-in accepts at once), then the save it was asked for.
    public void LogujSe(bool paSnimi)
    {
        Konstante.prijavljenNaGoogle = true;
        if (paSnimi)
            _SaveToCloud();
    }

    public void _SaveToCloud()
    {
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
        if (sacuvanoNaOblaku != null)
            SaveLoadControll.UcitajZapis(sacuvanoNaOblaku);
    }
}
