using System.IO;
using UnityEngine;

/// <summary>
/// On the Komunikacija object: saves the progress to a numbered slot file (playerInfo1.dat, playerInfo2.dat, ...)
/// with the labels the save and load screens show, and loads a slot back.
/// </summary>
public class SaveLoadControll : MonoBehaviour
{
    public void SaveGame(int slot)
    {
        File.WriteAllText(Application.persistentDataPath + "/playerInfo" + slot + ".dat", ZapisIgre());
        PlayerPrefs.SetString("imeUredjaja" + slot, SystemInfo.deviceName);
        PlayerPrefs.SetString("VremeCuvanja" + slot, SaveGameEkran.vremeCuvanja);
        PlayerPrefs.SetString("TrenutniLevelZaLoadSave" + slot, Konstante.level.ToString());
        PlayerPrefs.SetString("brojKoinaZaLoadSave" + slot, Konstante.brojKoina.ToString());
        PlayerPrefs.SetString("brojDijamanataZaLoadSave" + slot, Konstante.brojDijamanata.ToString());
        PlayerPrefs.Save();

        SaveGameEkran ekran = FindObjectOfType<SaveGameEkran>();
        if (ekran != null)
            ekran.OsveziEkran();
    }

    public void LoadGame(int slot)
    {
        UcitajZapis(File.ReadAllText(Application.persistentDataPath + "/playerInfo" + slot + ".dat"));
    }

    // The progress a save keeps: level, coins and diamonds, one a line.
    public static string ZapisIgre()
    {
        return Konstante.level + "\n" + Konstante.brojKoina + "\n" + Konstante.brojDijamanata;
    }

    public static void UcitajZapis(string zapis)
    {
        string[] vrednosti = zapis.Split('\n');
        Konstante.level = int.Parse(vrednosti[0]);
        Konstante.brojKoina = int.Parse(vrednosti[1]);
        Konstante.brojDijamanata = int.Parse(vrednosti[2]);
        PlayerPrefs.SetInt("level", Konstante.level);
        PlayerPrefs.SetInt("brojKoina", Konstante.brojKoina);
        PlayerPrefs.SetInt("brojDijamanata", Konstante.brojDijamanata);
        PlayerPrefs.Save();
    }
}
