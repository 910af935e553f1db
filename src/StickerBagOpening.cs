/*
 * Runs the opening of a sticker bag. On enable it picks the bag texture from purchase counts in
 * PlayerPrefs, hides the sticker slots and, after 2 seconds, allows opening. The next mouse
 * release calls OpenStickersBag, which has StickersMain initialize the album and starts
 * AnimationsInGotInATrade. That coroutine reveals each sticker flagged newestSticker, fills
 * stickerPositions in list order, numbers the revealed stickers for their Animators, then starts
 * TurnOnPositions. OnDisable shows the pages again and cancels a pending unlock.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class StickerBagOpening : MonoBehaviour
{
    public Transform StickersGotInABagParent;
    public Transform StickersMain;

    public GameObject[] stickerPositions;

    public GameObject mainInterface;

    public Animator kartaCelaAnim;
    public Animator kartaSaMakazeAnim;

    public GameObject kolajderZaClose;

    public GameObject efekatPar;
    public GameObject pagesGame;

    public Material kesicaMat;

    public GameObject rukaOtvaranje;

    private bool mozeOtvaranje;

    public GameObject tapAnywhereObject;

    /// <summary>
    /// Spends one bag from the PlayerPrefs counts. Blue bags are the total minus purple and gold
    /// and are used first, lowering only the total; then purple, then gold, each also lowering its
    /// own count. Example: total 3, purple 1, gold 1 gives blue, then purple, then gold over three
    /// openings. With no bags nothing is written and texture 0 is used.
    /// </summary>
    private void PodesiMaterijalKesice()
    {
        int indeks = 0;

        int brojKE = PlayerPrefs.GetInt("brojKesicaIzShopa", 0);
        int brojKEP = PlayerPrefs.GetInt("brojKesicaIzShopaPurple", 0);
        int brojKEG = PlayerPrefs.GetInt("brojKesicaIzShopaGold", 0);

        int brojKEB = brojKE - (brojKEP + brojKEG);

        Debug.Log("Plave: " + brojKEB);
        Debug.Log("Purpple: " + brojKEP);
        Debug.Log("Gold: " + brojKEG);

        if (brojKE > 0)
        {            
            if (brojKEB > 0)
            {
                indeks = 0;
            }
            else if (brojKEP > 0)
            {
                indeks = 1;
                brojKEP--;

                PlayerPrefs.SetInt("brojKesicaIzShopaPurple", brojKEP);
            }
            else if (brojKEG > 0)
            {
                indeks = 2;
                brojKEG--;

                PlayerPrefs.SetInt("brojKesicaIzShopaGold", brojKEG);
            }

            brojKE--;
            PlayerPrefs.SetInt("brojKesicaIzShopa", brojKE);
        }
        else
        {
            indeks = 0;
        }

        // Loads Resources/Kesice/<indeks> into kesicaMat, which changes the texture of every
        // renderer sharing that material.
        kesicaMat.mainTexture = Resources.Load("Kesice/" + indeks.ToString()) as Texture2D;
    }

    void OnEnable()
    {
        PodesiMaterijalKesice();

        for (int i = 0; i < StickersGotInABagParent.childCount; i++)
        {
            StickersGotInABagParent.GetChild(i).gameObject.SetActive(false);
        }

        pagesGame.SetActive(false);
        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(5, 0.2f);

        for (int i = 0; i < stickerPositions.Length; i++)
        {
            stickerPositions[i].SetActive(false);
        }
        // Releases in the first 2 seconds are ignored, since mozeOtvaranje stays false until
        // OmoguciOtvaranje runs.
        Invoke("OmoguciOtvaranje", 2f);
    }

    void OnDisable()
    {
        efekatPar.SetActive(false);
        pagesGame.SetActive(true);

        // Stops an OmoguciOtvaranje still pending from the last enable.
        CancelInvoke("OmoguciOtvaranje");
        kolajderZaClose.SetActive(false);
        tapAnywhereObject.SetActive(false);
        mozeOtvaranje = false;
    }

    public void OmoguciOtvaranje()
    {
        // The hand hint appears only the first time ever; the stored string only marks that the
        // key exists.
        if (!PlayerPrefs.HasKey("PrikazaoRukuOtvaranje"))
        {
            rukaOtvaranje.SetActive(true);
            PlayerPrefs.SetString("PrikazaoRukuOtvaranje", "aaa");
        }

        mozeOtvaranje = true;
    }

    public void OpenStickersBag()
    {
        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(7, 1f);
        kartaSaMakazeAnim.SetTrigger("Odseci");
        rukaOtvaranje.SetActive(false);
        // Runs before the coroutine starts, so the coroutine reads StickersList as that call
        // leaves it.
        StickersMain.GetComponent<StickersMain>().InitializeAlbum(true);
        PlayAnimationsInGotInATrade();
    }

    public void PlayAnimationsInGotInATrade()
    {
        // Restarting by name keeps a single run of the sequence and also stops a TurnOnPositions
        // still waiting from an earlier run.
        StopCoroutine("AnimationsInGotInATrade");
        StartCoroutine("AnimationsInGotInATrade");
        StopCoroutine("TurnOnPositions");
    }

    IEnumerator TurnOnPositions()
    {
        // Expects at least four entries in stickerPositions; they appear 0.5 s after the reveal
        // ends.
        yield return new WaitForSeconds(.5f);
        stickerPositions[0].SetActive(true);
        stickerPositions[1].SetActive(true);
        stickerPositions[2].SetActive(true);
        stickerPositions[3].SetActive(true);
        yield return null;
    }

    IEnumerator AnimationsInGotInATrade()
    {
        kartaCelaAnim.SetTrigger("otvaraSe");
        yield return new WaitForSeconds(1.5f);
        kartaCelaAnim.SetTrigger("odlaziBre");
        efekatPar.SetActive(true);

        int counterPositions = 0;

        for (int i = 0; i < StickersMain.GetComponent<StickersMain>().StickersList.Count; i++)
        {
            if (StickersMain.GetComponent<StickersMain>().StickersList[i].newestSticker)
            {
                bool first = false;
                // first is true only the first time this list index is ever revealed, because the
                // key is written here.
                if (!PlayerPrefs.HasKey("StickerPlaced" + i.ToString()))
                {
                    first = true;
                    PlayerPrefs.SetString("StickerPlaced" + i.ToString(), "aaa");
                }
                // Slots fill in list order, one per new sticker, so there must be no more new
                // stickers than entries in stickerPositions.
                stickerPositions[counterPositions].GetComponent<OpenedStickerPositions>().SetPosition(StickersMain.GetComponent<StickersMain>().StickersList[i].Type, StickersMain.GetComponent<StickersMain>().StickersList[i].StickerName, first);
                counterPositions++;

                // Child i of StickersGotInABagParent matches list entry i; new ones are shown and
                // moved to (0, -0.1, -3).
                StickersGotInABagParent.GetChild(i).gameObject.SetActive(true);                              
                StickersGotInABagParent.GetChild(i).transform.localPosition = new Vector3(0, -0.1f, -3);
            }
            else
            {
                StickersGotInABagParent.GetChild(i).gameObject.SetActive(false);
            }            
        }

        for (int i = StickersMain.GetComponent<StickersMain>().StickersList.Count; i < StickersGotInABagParent.childCount; i++)
        {
            StickersGotInABagParent.GetChild(i).gameObject.SetActive(false);
        }

        int paramValue = 1;

        // Numbers active children 1, 2, 3 in child order for the Animator param. Example: new
        // stickers at indices 4, 9 and 17 get 1, 2 and 3.
        for (int i = 0; i < StickersGotInABagParent.childCount; i++)
        {
            if (StickersGotInABagParent.GetChild(i).gameObject.activeInHierarchy)
            {
                StickersGotInABagParent.GetChild(i).GetComponent<Animator>().SetInteger("param", paramValue);

                paramValue++;
            }
        }

        tapAnywhereObject.SetActive(true);

        kolajderZaClose.SetActive(true);
        StartCoroutine("TurnOnPositions");
        yield return null;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonUp(0) && mozeOtvaranje)
        {
            mozeOtvaranje = false;
            OpenStickersBag();
        }
    }

    public void PodesiStickereIzKesice()
    {
        // Needs an object named Script with StickersMain. Only children that have more than one
        // child are changed: the first child's sprite becomes the image of list entry i, or null
        // past the end of the list.
        GameObject scriptTemp = GameObject.Find("Script");
        if (scriptTemp.GetComponent<StickersMain>() != null)
        {
            StickersMain temp = scriptTemp.GetComponent<StickersMain>();
            for (int i = 0; i < StickersGotInABagParent.childCount; i++)
            {
                if (StickersGotInABagParent.GetChild(i).childCount > 1)
                {
                    if (i < temp.StickersList.Count)
                    {
                        StickersGotInABagParent.GetChild(i).GetChild(0).GetComponent<SpriteRenderer>().sprite = temp.StickersList[i].stickerImage;
                    }
                    else
                    {
                        StickersGotInABagParent.GetChild(i).GetChild(0).GetComponent<SpriteRenderer>().sprite = null;
                    }
                }
            }
        }
    }
}
