using UnityEngine;

public class DressCharacter : MonoBehaviour
{
    public void SetOnEnd()
    {
        PlayerPrefs.Save();
    }

    /// <summary>
    /// One category of the character's elements (0 eyes, 1 fur, 2 costume, 3 outfit, 4 glasses,
    /// 5 hair), with the reward or chest that unlocks each element.
    /// </summary>
    [System.Serializable]
    public class KategorijaElemenata
    {
        public GameObject[] elementi;
        public Konstante.DayType[] tipOtklj;
    }

    public KategorijaElemenata[] kategorije;

    // Names of the items that are not worn (patterns and the like), shown on the chest cards.
    public string[] imenaOstalihElemenata;

    public void DisableAllEllements()
    {
        for (int i = 0; i < kategorije.Length; i++)
            for (int j = 0; j < kategorije[i].elementi.Length; j++)
                kategorije[i].elementi[j].SetActive(false);
    }

    /// <summary>
    /// Shows the character wearing only this one element.
    /// </summary>
    public void PrikaziSamoJedanElement(int kategorija, int element)
    {
        DisableAllEllements();
        kategorije[kategorija].elementi[element].SetActive(true);
    }

    public string GetElementName(int kategorija, int element)
    {
        return kategorije[kategorija].elementi[element].name;
    }

    public string VratiImeJednogElementa(int element)
    {
        return imenaOstalihElemenata[element];
    }

    /// <summary>
    /// Marks the elements that this reward or chest brings as bought, under "kupljenElement"
    /// + category + "_" + element.
    /// </summary>
    public void SetItemsUnlocked(Konstante.DayType kojiDan)
    {
        for (int i = 0; i < kategorije.Length; i++)
            for (int j = 0; j < kategorije[i].tipOtklj.Length; j++)
                if (kategorije[i].tipOtklj[j] == kojiDan)
                    PlayerPrefs.SetString("kupljenElement" + i + "_" + j, "aaa");
    }

    public void PodesiOci(int element) { PostaviElement(0, element); }

    public void PodesiKrzna(int element) { PostaviElement(1, element); }

    public void PodesiKostime(int element) { PostaviElement(2, element); }

    public void PodesiOutFite(int element) { PostaviElement(3, element); }

    public void PodesiNaocare(int element) { PostaviElement(4, element); }

    public void PodesiKose(int element) { PostaviElement(5, element); }

    // Shows one element of the category and hides the others of it.
    void PostaviElement(int kategorija, int element)
    {
        for (int j = 0; j < kategorije[kategorija].elementi.Length; j++)
            kategorije[kategorija].elementi[j].SetActive(j == element);
    }

    /// <summary>
    /// The worn elements follow the body's belly blend shape (PodesavanjeModela.PodesiNivoTrudnoce).
    /// </summary>
    public void PodesiBlendShapeove()
    {
        foreach (SkinnedMeshRenderer element in GetComponentsInChildren<SkinnedMeshRenderer>(true))
            element.SetBlendShapeWeight(0, Konstante.BellyBlendShapeWeight);
    }
}
