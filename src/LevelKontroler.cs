using UnityEngine;

/// <summary>
/// The pet's XP and level. Points fill the XP bar; a full bar raises the level and shows a level-up
/// screen, and the next rise waits until that screen is tapped (OmoguciPovecanjeLevela). Level and
/// points are kept in PlayerPrefs ("level", "poeniLevel") and the level in Konstante.level.
/// </summary>
public class LevelKontroler : MonoBehaviour
{
    public ChargeControll xpBar;
    public TextMesh levelTekst;

    // 2LevelUpEkran (a new level), 17LevelUpEkranRaste (a new level at which the pet grows) and the
    // screen of the last level.
    public GameObject levelUpEkran;
    public GameObject levelUpEkranRaste;
    public GameObject levelUpEkranMax;

    // Points needed for the next level: poeniZaLevel times the current level.
    public int poeniZaLevel = 100;
    // Levels at which the pet grows one size (velicinaModela 1 to 6).
    public int[] leveliRasta = new int[] { 5, 10, 15, 20, 25 };

    bool mozePovecanjeLevela = true;

    /// <summary>
    /// The first visit after the tutorial's last step (NameYourPat) brings the level-up.
    /// </summary>
    void Start()
    {
        if (Konstante.omoguciLevelUpPosleTutorijala)
        {
            Konstante.omoguciLevelUpPosleTutorijala = false;
            PovecavaLevelPosleTutoriala();
        }
    }

    public void PovecajPoene(int poeni)
    {
        int ukupno = PlayerPrefs.GetInt("poeniLevel", 0) + poeni;
        xpBar.PointsAdded(poeni);
        if (mozePovecanjeLevela && Konstante.level < Konstante.maksimalniLevel && ukupno >= PotrebnoPoena())
        {
            ukupno -= PotrebnoPoena();
            PlayerPrefs.SetInt("poeniLevel", ukupno);
            PovecajLevel();
        }
        else
        {
            PlayerPrefs.SetInt("poeniLevel", ukupno);
        }
        PodesiPrikaz();
    }

    /// <summary>
    /// Raises the level at once, whatever the points (after the tutorial, and the test button).
    /// </summary>
    public void PovecavaLevelPosleTutoriala()
    {
        PlayerPrefs.SetInt("poeniLevel", 0);
        PovecajLevel();
        PodesiPrikaz();
    }

    public void OmoguciPovecanjeLevela()
    {
        mozePovecanjeLevela = true;
    }

    int PotrebnoPoena()
    {
        return poeniZaLevel * Konstante.level;
    }

    void PovecajLevel()
    {
        Konstante.level++;
        PlayerPrefs.SetInt("level", Konstante.level);
        mozePovecanjeLevela = false;
        if (Konstante.level >= Konstante.maksimalniLevel)
        {
            levelUpEkranMax.SetActive(true);
        }
        else if (System.Array.IndexOf(leveliRasta, Konstante.level) >= 0)
        {
            PlayerPrefs.SetInt("velicinaModela", PlayerPrefs.GetInt("velicinaModela", 1) + 1);
            levelUpEkranRaste.SetActive(true);
        }
        else
        {
            levelUpEkran.SetActive(true);
        }
    }

    void PodesiPrikaz()
    {
        xpBar.SetProgress(Mathf.Min(1f, (float)PlayerPrefs.GetInt("poeniLevel", 0) / PotrebnoPoena()));
        levelTekst.text = Konstante.level.ToString();
    }

    /// <summary>
    /// KontrolaEnergija's Awake loads the saved level and shows it with the saved points, before it
    /// pays any for the time away.
    /// </summary>
    public void UcitajNaAwakeIzEnergijaKontrolera()
    {
        Konstante.level = PlayerPrefs.GetInt("level", 1);
        PodesiPrikaz();
    }
}
