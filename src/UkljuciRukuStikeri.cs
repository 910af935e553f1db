/*
 * Shows ruka on enable only when rukaZaSobuZaPregled is not active, the StickersTutorialCompleted
 * key is absent and NeotvoreniStikeri is above zero. While lvlUpNovi is active, ruka is hidden
 * every frame; once lvlUpNovi closes, the check runs again.
 */
using UnityEngine;

public class UkljuciRukuStikeri : MonoBehaviour
{

    public GameObject ruka;
    public GameObject rukaZaSobuZaPregled;
    public GameObject lvlUpNovi;

    bool aktiviranLvlUp;

    // Use this for initialization
    void OnEnable()
    {
        AktivirajRukuStikeri();
    }

    void AktivirajRukuStikeri()
    {
        // The flag is reset before the early return, so Update re-runs this check only once after
        // lvlUpNovi closes.
        aktiviranLvlUp = false;
        if (rukaZaSobuZaPregled.activeInHierarchy)
        { return; }
        int neotvoreniStikeri = PlayerPrefs.GetInt("NeotvoreniStikeri", 0);
        if (!PlayerPrefs.HasKey("StickersTutorialCompleted") && neotvoreniStikeri > 0)
        {
            ruka.SetActive(true);
        }
        else
        {
            ruka.SetActive(false);
        }
    }

    void DeaktivirajRukuStikeri()
    {
        ruka.SetActive(false);
    }

    void Update()
    {
        if (lvlUpNovi.activeInHierarchy)
        {
            aktiviranLvlUp = true;
            DeaktivirajRukuStikeri();
        }else if(aktiviranLvlUp && !lvlUpNovi.activeInHierarchy){
            AktivirajRukuStikeri();
        }
    }
}
