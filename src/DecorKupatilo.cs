/*
 * Keeps a catalog of decor categories, each holding elements with unlock, purchase, seen and
 * selection flags, and applies a chosen element to the scene. Zid, Pod and Tepih categories swap
 * textures, tiling and tint on shared materials; Lavaboi and Kade categories show one element's
 * objects and hide the others. ViewElement previews an element and marks it current, and
 * SetElement also marks it active; the many "current element" queries read currentCategoryIndex
 * together with the element flagged current. Flags are saved to PlayerPrefs per category: OnEnable
 * loads them, SetOnEnd writes them back, and GetActiveData restores the chosen element and colors
 * for category 4. Timed unlocks wait in listForUnlocking, and Update checks them about once per
 * second, marking each as bought once its deadline has passed.
 */
using Malee;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A MonoBehaviour, so OnEnable, Update and OnApplicationPause are called by Unity; every other
/// method runs only when other scripts call it.
/// </summary>
public class DecorKupatilo : MonoBehaviour {
    /// <summary>
    /// Gets its texture, tiling and tint whenever a Zid element is viewed; ZidoviKlonjaMat always
    /// receives the same values right after it.
    /// </summary>
    public Material ZidoviMat;
    public Material ZidoviKlonjaMat;
    [Space(5)]
    public Material PodMat;
    /// <summary>
    /// Paired with PodMat; both are written by Pod elements and also by Zid elements, which carry
    /// their own floor texture settings.
    /// </summary>
    public Material PodKlonjaMat;
    [Space(5)]
    public Material TepihMat;
    /// <summary>
    /// Set by ViewElement to the category it last showed and read through getCurrentCategoryIndex;
    /// it is not saved, so it starts at 0 until an element is viewed.
    /// </summary>
    private int currentCategoryIndex;
    [Space(10)]
    public Category[] catArray;
    /// <summary>
    /// The texture name is an element's numeric ID appended to the prefix, so ID 7 loads the
    /// resource "MenjanjeSoba/PaterniZidKupatilo/7" through Resources.Load.
    /// </summary>
    private string pathToResourcesZidovi = "MenjanjeSoba/PaterniZidKupatilo/";
    /// <summary>
    /// Used both for Pod elements' materialID and for the Pod_Mat_ID that a Zid element carries.
    /// </summary>
    private string pathToResourcesPodovi = "MenjanjeSoba/PlociceKupatilo/";
    /// <summary>
    /// Used both for Tepih elements' materialID and for the Tepih_Mat_ID that a Zid element
    /// carries.
    /// </summary>
    private string pathToResourcesTepisi = "MenjanjeSoba/PaterniTepisiKupatilo/";
    /// <summary>
    /// One palette shared by every element; all color indices in this class, current or default,
    /// index palette.list and must stay below its length.
    /// </summary>
    public ColoringPalette palette;

    /// <summary>
    /// Shown only while CountNewElements-style counting finds at least one new element; hidden when
    /// the count is zero.
    /// </summary>
    public GameObject MainDressUpBadge;
    /// <summary>
    /// Receives the same count as text, even when it is 0 and the badge is hidden.
    /// </summary>
    public TextMesh newElementsCountBadge;

    [Serializable]
    public class Category {
        public string categoryName;
        public Type categoryType;
        [Reorderable]
        public ElementList elements;
        public bool colorableSimple;
        public int paletteIndex;

        /// <summary>
        /// Lavaboi and Kade work by toggling GameObjects, while Zid, Pod and Tepih work by changing
        /// materials.
        /// </summary>
        public enum Type {
            Lavaboi,
            Kade,
            Zid,
            Pod,
            Tepih
        }
    }
    [Serializable]
    public class ElementList : ReorderableArray<Element> { }
    [Serializable]
    public class Element {
        public string elementName;
        public bool unlocked;
        public bool bought;
        /// <summary>
        /// Saved per category under "BathroomSeen" plus the category index; ViewElement sets it
        /// only once the element is reachable by level and either Lokovano or bought.
        /// </summary>
        public bool seen;
        public bool boolNew;
        /// <summary>
        /// SetActiveProp keeps at most one active element per category; ResetElements re-shows
        /// every active element.
        /// </summary>
        public bool active;
        /// <summary>
        /// ViewElement clears this on every element of the category and then sets it on the one
        /// shown, so a category has at most one current element.
        /// </summary>
        public bool current;
        public bool premium;
        /// <summary>
        /// The way the element is obtained; it selects the chest, daily, stones, install and
        /// sticker checks and decides what SetItemsUnlocked grants.
        /// </summary>
        public Konstante.DayType tipOtklj;
        /// <summary>
        /// Compared against Konstante.level; a value of 0 is handled apart from level unlocks, so
        /// such elements count as new or selectable only once bought.
        /// </summary>
        public int unlockAtLvl;
        public int price;
        // Za skroz izmenjene objekte
        public bool materialChange;
        public Material mat;
        /// <summary>
        /// Numeric texture name appended to the category's resource path in
        /// ChangeMaterialForCategory.
        /// </summary>
        public int materialID;
        /// <summary>
        /// Tiling for that texture, applied as mainTextureScale.
        /// </summary>
        public MaterialProps materialElements;
        // Za jednostavne Objekte kao npr stvari u sobi
        public bool simpleObjects;
        /// <summary>
        /// Shown for Lavaboi and Kade elements; it must not be null for any element in such a
        /// category, because ViewElement hides every element's Object1.
        /// </summary>
        public GameObject Object1;
        /// <summary>
        /// Optional second object; ViewElement checks it for null before toggling it.
        /// </summary>
        public GameObject Object2;

        /// <summary>
        /// When true, viewing the element tints the material with currentColorIndex; otherwise Zid,
        /// Pod and Tepih are reset to white.
        /// </summary>
        public bool colorable;
        /// <summary>
        /// Saved under "colorActiveBathC{category}E{element}" by setCurrentColorIndex.
        /// </summary>
        public int currentColorIndex;
        /// <summary>
        /// Fallback color used by GetActiveData when no saved color exists.
        /// </summary>
        public int defaultColorIndex;

        /// <summary>
        /// Index into the item and size arrays passed to ChangeLanguage, and into dressLocalization
        /// for names.
        /// </summary>
        public int localizationIndex;
        public float localizationSize = 1;

        //unlockowanje
        public bool unlockInProgress;
        /// <summary>
        /// Cost of skipping the timer, returned by GetUnlockNowPriceOfCurrentElement.
        /// </summary>
        public int unlockNowPrice;
        /// <summary>
        /// Together with the minutes and seconds below, this gives the timer length added to the
        /// current time in SetCurrentElementUnlockingInProgress.
        /// </summary>
        public int hoursUntilUnlock;
        public int minutesUntilUnlock;
        public int secondsUntilUnlock;
        /// <summary>
        /// The deadline of a running timer, restored from PlayerPrefs by GetUnlockingElements.
        /// </summary>
        public System.DateTime timeOfUnlock;
        //Podovi
        public int Pod_Mat_ID;
        public MaterialProps Pod_Tiling;
        //Tepisi
        public int Tepih_Mat_ID;
        public MaterialProps Tepih_Tiling;
        /// <summary>
        /// These three objects are toggled only for Zid elements, and every element of a Zid
        /// category must have all three set, since ViewElement hides them on each element.
        /// </summary>
        public GameObject Lavabo;
        public GameObject Kada;
        public GameObject KadaTusiranje;
    }
    [Serializable]
    public class MaterialProps {
        public float xTiling;
        public float yTiling;
        public string pathToResource;
    }
    [Serializable]
    public class ColoringPalette {
        public string name;
        public Color[] list;
    }

    /// <summary>
    /// Maps the current element's unlock type to a number: Chest1 gives 1, Chest2 gives 2, and any
    /// other type, chest or not, gives 3.
    /// </summary>
    public int VratiTipKovcega() {
        int kat = getCurrentCategoryIndex();
        int ind = getCurrentElementIndex(kat);

        if (catArray[kat].elements[ind].tipOtklj == Konstante.DayType.Chest1) {
            return 1;
        }
        else if (catArray[kat].elements[ind].tipOtklj == Konstante.DayType.Chest2) {
            return 2;
        }
        else {
            return 3;
        }
    }

    /// <summary>
    /// Sums the per-category counts; with counts [2,0,1,0,3] it returns 6.
    /// </summary>
    public int CountNewElements() {
        List<int> indeksi = GetCategoryIndecesAndElementsNumberForUnseenElements();

        int count = 0;
        for (int i = 0; i < indeksi.Count; i++) {
            count += indeksi[i];
        }
        return count;
    }

    /// <summary>
    /// Uses the same sum as CountNewElements and shows or hides the main badge by it.
    /// </summary>
    public void SetNewElementsBadgeMainInterface() {
        List<int> indeksi = GetCategoryIndecesAndElementsNumberForUnseenElements();
        int count = 0;
        for (int i = 0; i < indeksi.Count; i++) {
            count += indeksi[i];
        }

        if (count == 0) {
            MainDressUpBadge.SetActive(false);
        }
        else {
            MainDressUpBadge.SetActive(true);
        }
        newElementsCountBadge.text = count.ToString();
    }

    /// <summary>
    /// Returns one count per category of unseen elements that qualify as new: either the level is
    /// reached and unlockAtLvl is above 1, or unlockAtLvl is 0 and the element is bought. At level
    /// 3, unseen elements with unlockAtLvl 2, 1 and 0-but-bought give a count of 2, because level 1
    /// elements are left out.
    /// </summary>
    public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements() {
        List<int> indices = new List<int>();

        // Pre-fills one zero per category so that indices[j] can be assigned below.
        for (int i = 0; i < catArray.Length; i++) {
            indices.Add(0);
        }

        for (int j = 0; j < catArray.Length; j++) {
            int brojacPoKategoriji = 0;
            for (int f = 0; f < catArray[j].elements.Length; f++) {
                if (catArray[j].elements[f].seen == false && Konstante.level >= catArray[j].elements[f].unlockAtLvl && catArray[j].elements[f].unlockAtLvl > 1) {
                    brojacPoKategoriji++;
                }
                else if (catArray[j].elements[f].unlockAtLvl == 0 && catArray[j].elements[f].seen == false && catArray[j].elements[f].bought == true) {
                    brojacPoKategoriji++;
                }
            }
            indices[j] = brojacPoKategoriji;
        }

        return indices;
    }

    /// <summary>
    /// Counts the elements of a category that are either seen or would count as new. Unlike the
    /// new-element rule, unlockAtLvl 1 is included here (&gt;= 1). At level 3, unlockAtLvl values
    /// [1 unseen, 2 seen, 5 unseen, 0 unbought] give 2.
    /// </summary>
    public int BrojAktvnihElemenata(int kategorija) {
        int broj = 0;
        for (int i = 0; i < catArray[kategorija].elements.Length; i++) {
            if (catArray[kategorija].elements[i].seen == false && Konstante.level >= catArray[kategorija].elements[i].unlockAtLvl && catArray[kategorija].elements[i].unlockAtLvl >= 1) {
                broj++;
            }
            else if (catArray[kategorija].elements[i].unlockAtLvl == 0 && catArray[kategorija].elements[i].seen == false && catArray[kategorija].elements[i].bought == true) {
                broj++;
            }
            else if (catArray[kategorija].elements[i].seen == true) {
                broj++;
            }
        }
        return broj;
    } 
    /// <summary>
    /// Returns the positions of elements whose boolNew flag is set; this flag is separate from the
    /// seen-based rule.
    /// </summary>
    public List<int> getNewElements(int categoryIndex) {
        List<int> NewElementsIndeces = new List<int>();
        for (int elementIndex = 0; elementIndex < catArray[categoryIndex].elements.Length; elementIndex++) {
            if (catArray[categoryIndex].elements[elementIndex].boolNew) {
                NewElementsIndeces.Add(elementIndex);
            }
        }
        return NewElementsIndeces;
    }
    /// <summary>
    /// Applies the same rule as GetCategoryIndecesAndElementsNumberForUnseenElements, but returns
    /// the positions instead of a count.
    /// </summary>
    public List<int> getUnseenElements(int categoryIndex) {
        List<int> UnseenElementsIndeces = new List<int>();
        for (int elementIndex = 0; elementIndex < catArray[categoryIndex].elements.Length; elementIndex++) {
            if (catArray[categoryIndex].elements[elementIndex].seen == false && Konstante.level >= catArray[categoryIndex].elements[elementIndex].unlockAtLvl && catArray[categoryIndex].elements[elementIndex].unlockAtLvl > 1) {
                UnseenElementsIndeces.Add(elementIndex);
            }
            else if (catArray[categoryIndex].elements[elementIndex].unlockAtLvl == 0 && catArray[categoryIndex].elements[elementIndex].seen == false && catArray[categoryIndex].elements[elementIndex].bought == true) {
                UnseenElementsIndeces.Add(elementIndex);
            }
        }
        return UnseenElementsIndeces;
    }
    public int getElementPrice(int categoryIndex, int elementIndex) {
        return catArray[categoryIndex].elements[elementIndex].price;
    }
    /// <summary>
    /// Only sets the unlocked flag; it does not touch bought and saves nothing.
    /// </summary>
    public void UnlockElement(int categoryIndex, int elementIndex) {
        catArray[categoryIndex].elements[elementIndex].unlocked = true;
    }

    /// <summary>
    /// ViewElement must run first: it applies the visuals and moves current, and SetActiveProp then
    /// records the same element as active.
    /// </summary>
    public void SetElement(int categoryIndex, int elementIndex) {
        ViewElement(categoryIndex, elementIndex);
        SetActiveProp(categoryIndex, elementIndex);
    }
    /// <summary>
    /// Clears active on every element before setting it on the chosen one, which keeps a single
    /// active element per category.
    /// </summary>
    public void SetActiveProp(int categoryIndex, int elementIndex) {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
            catArray[categoryIndex].elements[i].active = false;
        }
        catArray[categoryIndex].elements[elementIndex].active = true;
    }
    /// <summary>
    /// Re-shows each category's active element, for example after a preview. ViewElement leaves
    /// currentCategoryIndex at the last category that had an active element.
    /// </summary>
    public void ResetElements() {
        for (int i = 0; i < catArray.Length; i++) {
            for (int j = 0; j < catArray[i].elements.Length; j++) {
                if (catArray[i].elements[j].active) {
                    ViewElement(i, j);
                }
            }
        }
    }
    /// <summary>
    /// Re-shows active elements in every category except one; ViewElement overwrites
    /// currentCategoryIndex, so the saved value is put back at the end.
    /// </summary>
    public void ResetOtherElements(int exceptThisCat) {
        int savedCategoryIndex = currentCategoryIndex;
        for (int i = 0; i < catArray.Length; i++) {
            if (i != exceptThisCat) {
                for (int j = 0; j < catArray[i].elements.Length; j++) {
                    if (catArray[i].elements[j].active) {
                        ViewElement(i, j);
                    }
                }
            }
        }
        currentCategoryIndex = savedCategoryIndex;
    }

    public void ViewElement(int categoryIndex, int elementIndex) {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
            if (i == elementIndex) {
                // A Zid element changes its own material and also the floor, carpet and three
                // linked objects, so it replaces what earlier Pod or Tepih selections put on those
                // materials.
                if (catArray[categoryIndex].categoryType == Category.Type.Zid) {
                    ChangeMaterialForCategory(categoryIndex, elementIndex);
                    if (catArray[categoryIndex].elements[elementIndex].colorable == true) {
                        ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));
                    }
                    else {
                        ColorElementToWhite(categoryIndex, elementIndex);
                    }

                    // Hides the linked objects of every element in the category and then shows the
                    // chosen element's three.
                    for (int k = 0; k < catArray[categoryIndex].elements.Length; k++) {
                        catArray[categoryIndex].elements[k].Lavabo.SetActive(false);
                        catArray[categoryIndex].elements[k].Kada.SetActive(false);
                        catArray[categoryIndex].elements[k].KadaTusiranje.SetActive(false);
                    }
                    catArray[categoryIndex].elements[elementIndex].Lavabo.SetActive(true);
                    catArray[categoryIndex].elements[elementIndex].Kada.SetActive(true);
                    catArray[categoryIndex].elements[elementIndex].KadaTusiranje.SetActive(true);

                    // The floor texture comes from Pod_Mat_ID, for example ID 3 loads
                    // "MenjanjeSoba/PlociceKupatilo/3"; a missing resource gives null through the
                    // as-cast.
                    PodMat.mainTexture = Resources.Load(pathToResourcesPodovi + catArray[categoryIndex].elements[elementIndex].Pod_Mat_ID.ToString()) as Texture2D;
                    PodMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].Pod_Tiling.xTiling, catArray[categoryIndex].elements[elementIndex].Pod_Tiling.yTiling);

                    PodKlonjaMat.mainTexture = Resources.Load(pathToResourcesPodovi + catArray[categoryIndex].elements[elementIndex].Pod_Mat_ID.ToString()) as Texture2D;
                    PodKlonjaMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].Pod_Tiling.xTiling, catArray[categoryIndex].elements[elementIndex].Pod_Tiling.yTiling);

                    TepihMat.mainTexture = Resources.Load(pathToResourcesTepisi + catArray[categoryIndex].elements[elementIndex].Tepih_Mat_ID.ToString()) as Texture2D;
                    TepihMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].Tepih_Tiling.yTiling, catArray[categoryIndex].elements[elementIndex].Tepih_Tiling.yTiling);
                }

                // Zid is neither Kade nor Lavaboi, so a Zid element also passes through the else
                // branch below after the block above.
                if (catArray[categoryIndex].categoryType == Category.Type.Kade || catArray[categoryIndex].categoryType == Category.Type.Lavaboi) {
                    // Turns off Object1, and Object2 where it exists, on every element, so only
                    // the chosen element's objects stay visible.
                    for (int p = 0; p < catArray[categoryIndex].elements.Length; p++) {
                        catArray[categoryIndex].elements[p].Object1.SetActive(false);
                        if (catArray[categoryIndex].elements[p].Object2 != null) {
                            catArray[categoryIndex].elements[p].Object2.SetActive(false);
                        }
                    }
                    catArray[categoryIndex].elements[elementIndex].Object1.SetActive(true);
                    if (catArray[categoryIndex].elements[elementIndex].Object2 != null) {
                        catArray[categoryIndex].elements[elementIndex].Object2.SetActive(true);
                    }
                    // ColorElement only handles Zid, Pod and Tepih, so this call changes no
                    // material for Lavaboi or Kade.
                    if (catArray[categoryIndex].elements[elementIndex].colorable == true) {
                        ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));
                    }
                }
                else {
                    // Handles Pod, Tepih and Zid: it loads the category texture and either tints
                    // it or resets it to white.
                    ChangeMaterialForCategory(categoryIndex, elementIndex);
                    if (catArray[categoryIndex].elements[elementIndex].colorable == true) {
                        ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));
                    }
                    else {
                        ColorElementToWhite(categoryIndex, elementIndex);
                    }
                }               

                // This is where the "current element" queries get their category from.
                currentCategoryIndex = categoryIndex;

                // Marks the element seen only when the level is reached and it is either Lokovano
                // or bought. An element with unlockAtLvl 0 passes the level check at any level of
                // 0 or more, so buying it is enough.
                if (catArray[categoryIndex].elements[i].seen == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl) {
                    if (catArray[categoryIndex].elements[i].tipOtklj == Konstante.DayType.Lokovano || catArray[categoryIndex].elements[i].bought == true) {
                        catArray[categoryIndex].elements[i].seen = true;
                    }
                }
            }
            // Runs for every element, so the current flag is cleared on all of them before being
            // set on the chosen one.
            catArray[categoryIndex].elements[i].current = false;
        }
        catArray[categoryIndex].elements[elementIndex].current = true;

        // Releases textures that no material references anymore after the swaps above.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Sets the tint of the category's materials to palette.list[palletteColorIndex]; the index
    /// must be inside the palette, and Lavaboi or Kade categories are left unchanged.
    /// </summary>
    public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex)
    {
        if (catArray[categoryIndex].categoryType == Category.Type.Zid) {
            ZidoviMat.color = palette.list[palletteColorIndex];
            ZidoviKlonjaMat.color = palette.list[palletteColorIndex];
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Pod) {
            PodMat.color = palette.list[palletteColorIndex];
            PodKlonjaMat.color = palette.list[palletteColorIndex];
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Tepih) {
            TepihMat.color = palette.list[palletteColorIndex];
        }
    }
    /// <summary>
    /// Returns false no matter which element is current.
    /// </summary>
    public bool ReturnIsColorableElement() {
        return false;
    }

    /// <summary>
    /// Resets the category's materials to opaque white, which the shown code uses for elements that
    /// are not colorable.
    /// </summary>
    public void ColorElementToWhite(int categoryIndex, int elementIndex) {
        if (catArray[categoryIndex].categoryType == Category.Type.Zid) {
            ZidoviMat.color = new Color32(255,255,255,255);
            ZidoviKlonjaMat.color = new Color32(255, 255,255, 255);
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Pod) {
            PodMat.color = new Color32(255, 255, 255, 255);
            PodKlonjaMat.color = new Color32(255, 255, 255, 255);
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Tepih) {
            TepihMat.color = new Color32(255, 255, 255, 255);
        }
    }

    /// <summary>
    /// Loads the element's texture by materialID from the category's resource folder and applies
    /// the tiling from materialElements. Lavaboi and Kade match no branch and change nothing.
    /// </summary>
    private void ChangeMaterialForCategory(int categoryIndex, int elementIndex) {
        if (catArray[categoryIndex].categoryType == Category.Type.Zid) {
            ZidoviMat.mainTexture = Resources.Load(pathToResourcesZidovi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            ZidoviMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);

            ZidoviKlonjaMat.mainTexture = Resources.Load(pathToResourcesZidovi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            ZidoviKlonjaMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
        }

        else if (catArray[categoryIndex].categoryType == Category.Type.Pod) {
            PodMat.mainTexture = Resources.Load(pathToResourcesPodovi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            PodMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);

            PodKlonjaMat.mainTexture = Resources.Load(pathToResourcesPodovi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            PodKlonjaMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
        }

        else if (catArray[categoryIndex].categoryType == Category.Type.Tepih) {
            TepihMat.mainTexture = Resources.Load(pathToResourcesTepisi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            TepihMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.yTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
        }
    }

    public int getCurrentCategoryIndex() {
        return currentCategoryIndex;
    }

    /// <summary>
    /// Read by GetActiveData as the fallback when PlayerPrefs has no saved color.
    /// </summary>
    public int getDefaultColorIndex(int categoryIndex, int elementIndex)
    {
        return catArray[categoryIndex].elements[elementIndex].defaultColorIndex;
    }
    public int getCurrentColorIndex(int categoryIndex, int elementIndex)
    {
        return catArray[categoryIndex].elements[elementIndex].currentColorIndex;
    }
    /// <summary>
    /// Updates memory and PlayerPrefs together; category 4, element 2, color 5 stores 5 under
    /// "colorActiveBathC4E2". The value is written to disk only on a later PlayerPrefs.Save.
    /// </summary>
    public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex)
    {
        catArray[categoryIndex].elements[elementIndex].currentColorIndex = colorIndex;
        PlayerPrefs.SetInt("colorActiveBathC" + categoryIndex.ToString() + "E" + elementIndex.ToString(), colorIndex);
    }

    /// <summary>
    /// Each of these three returns the length of the one shared palette and ignores its argument.
    /// </summary>
    public int getColorPaletteLengthForCurrentElement(int elementIndex)
    {
        return palette.list.Length;
    }
    public int getColorPaletteLengthForNextElement(int categoryIndex)
    {
        return palette.list.Length;
    }
    public int getColorPaletteLengthForPreviousElement(int categoryIndex)
    {
        return palette.list.Length;
    }

    /// <summary>
    /// True for unlock types that come from chests, sticker collections, installs or daily rewards
    /// rather than from level. ViewNextElement and ViewPrevElement use it in their last fallback
    /// search.
    /// </summary>
    private bool IsElementGetNotOnLevel(int cat, int index) {
        if ((catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest1) ||
            (catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest2) ||
            (catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest3) ||
            (catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection1) ||
            (catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection2) ||
            (catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection3) ||
            (catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection4) ||
            (catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection5) ||
            (catArray[cat].elements[index].tipOtklj == Konstante.DayType.InstallGame1) ||
            (catArray[cat].elements[index].tipOtklj == Konstante.DayType.InstallGame2) ||
            (catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day5) ||
            (catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day10) ||
            (catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day15) ||
            (catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day20) ||
            (catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day25) ||
            (catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day30)
            ) {
            return true;
        }
        else {
            return false;
        }
    }
    /// <summary>
    /// Wraps past the end to 0. When no element is current, getCurrentElementIndex returns 1000, so
    /// 1001 is above the last index and the result is 0.
    /// </summary>
    public int getNextElementIndex(int categoryIndex) {
        int nextIndex = getCurrentElementIndex(categoryIndex) + 1;
        if (nextIndex > catArray[categoryIndex].elements.Length - 1) {
            nextIndex = 0;
        }
        if (nextIndex < 0) {
            nextIndex = catArray[categoryIndex].elements.Length - 1;
        }
        return nextIndex;
    }
    /// <summary>
    /// Wraps below 0 to the last index; with no current element, 999 is above the last index and
    /// the result becomes 0.
    /// </summary>
    public int getPreviousElementIndex(int categoryIndex) {
        int previousIndex = getCurrentElementIndex(categoryIndex) - 1;
        if (previousIndex < 0) {
            previousIndex = catArray[categoryIndex].elements.Length - 1;
        }
        if (previousIndex > catArray[categoryIndex].elements.Length - 1) {
            previousIndex = 0;
        }
        return previousIndex;
    }
    /// <summary>
    /// Returns a new array holding the whole shared palette; the element arguments do not change
    /// the result.
    /// </summary>
    public Color[] getColorsForElement(int categoryIndex, int elementIndex) {
        Color[] array = new Color[getColorPaletteLengthForCurrentElement(elementIndex)];
        for (int i = 0; i < getColorPaletteLengthForCurrentElement(elementIndex); i++) {
            array[i] = palette.list[i];
        }
        return array;
    }

    /// <summary>
    /// Shows the first element flagged boolNew and clears that flag, so each call moves on to the
    /// next one; nothing happens when none is flagged.
    /// </summary>
    public void ViewNextNewElement(int categoryIndex) {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
            if (catArray[categoryIndex].elements[i].boolNew == true) {
                catArray[categoryIndex].elements[i].boolNew = false;
                ViewElement(categoryIndex, i);
                break;
            }
        }
    }

    /// <summary>
    /// Shows the first element that matches the new-element rule used for the badge counts; nothing
    /// happens when none matches.
    /// </summary>
    public void ViewNextUnseenElement(int categoryIndex) {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
            if (catArray[categoryIndex].elements[i].seen == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1) {
                ViewElement(categoryIndex, i);
                break;
            }
            else if (catArray[categoryIndex].elements[i].unlockAtLvl == 0 && catArray[categoryIndex].elements[i].seen == false && catArray[categoryIndex].elements[i].bought == true) {
                ViewElement(categoryIndex, i);
                break;
            }
        }
    }

    public void ViewNextElement(int categoryIndex) {
        int currentIndex = getCurrentElementIndex(categoryIndex);
        int nextIndex = getCurrentElementIndex(categoryIndex) + 1;

        if (nextIndex > catArray[categoryIndex].elements.Length - 1) {
            nextIndex = 0;
        }
        if (nextIndex < 0) {
            nextIndex = catArray[categoryIndex].elements.Length - 1;
        }

        // The first locked element after a reachable current one is shown, so a level-locked
        // element can still be previewed.
        if (catArray[categoryIndex].elements[nextIndex].unlockAtLvl > Konstante.level && catArray[categoryIndex].elements[getCurrentElementIndex(categoryIndex)].unlockAtLvl <= Konstante.level) {
            ViewElement(categoryIndex, nextIndex);
            return;
        }
        else {
            // The next element is accepted if it is level-unlocked with a nonzero level, already
            // seen, bought or has a timer running.
            if ((catArray[categoryIndex].elements[nextIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements[nextIndex].unlockAtLvl <= Konstante.level) || 
                catArray[categoryIndex].elements[nextIndex].seen == true || 
                catArray[categoryIndex].elements[nextIndex].bought == true ||
                catArray[categoryIndex].elements[nextIndex].unlockInProgress == true) {
                currentIndex = nextIndex;
            }
            else {
                bool NekiOtkljCekaju = false;
                int brojac = 0;
                // Searches forward only to the end of the list, without wrapping, for the first
                // bought or seen element.
                for(int i = nextIndex; i < catArray[categoryIndex].elements.Length; i++) {
                    if(catArray[categoryIndex].elements[i].bought == true || catArray[categoryIndex].elements[i].seen == true) {
                        brojac = i;
                        NekiOtkljCekaju = true;
                        break;
                    }
                }
                if(!NekiOtkljCekaju) {
                    int brojac2 = 0;
                    // Second try with the wider rule, which also accepts chest, sticker, install
                    // and daily-reward elements. If nothing matches, brojac2 stays 0 and element 0
                    // is shown.
                    for(int i = nextIndex; i < catArray[categoryIndex].elements.Length; i++) {
                        if ((catArray[categoryIndex].elements[i].unlockAtLvl != 0 &&
                            catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level) ||
                            catArray[categoryIndex].elements[i].seen == true ||
                            catArray[categoryIndex].elements[i].bought == true ||
                            catArray[categoryIndex].elements[i].unlockInProgress == true || IsElementGetNotOnLevel(categoryIndex, i)) {
                                brojac2 = i; break;
                        }
                    }
                    nextIndex = brojac2;
                    currentIndex = nextIndex;
                }
                else {
                    nextIndex = brojac;
                    currentIndex = nextIndex;
                }
                
            }
        }

        ViewElement(categoryIndex, currentIndex);
    }

    /// <summary>
    /// Moves backward, keeping two wrapped positions: prevIndex and prev2Index, the one before it.
    /// A reachable previous element is shown right away; otherwise it looks for a locked element
    /// that follows a reachable one. Example at level 2 with unlockAtLvl [1,5,6,7] and current 0:
    /// prev 3 and prev2 2 do not fit, nor do 2 and 1, but 1 and 0 do (5 &gt; 2, 1 &lt;= 2), so
    /// element 1 is shown.
    /// </summary>
    public void ViewPrevElement(int categoryIndex) {
        int currentIndex = getCurrentElementIndex(categoryIndex);
        int prevIndex = getCurrentElementIndex(categoryIndex) - 1;
        if (prevIndex < 0) {
            prevIndex = catArray[categoryIndex].elements.Length - 1;
        }
        if (prevIndex > catArray[categoryIndex].elements.Length - 1) {
            prevIndex = 0;
        }
        int prev2Index = prevIndex - 1;
        if (prev2Index < 0) {
            prev2Index = catArray[categoryIndex].elements.Length - 1;
        }
        if (prev2Index > catArray[categoryIndex].elements.Length - 1) {
            prev2Index = 0;
        }

        if (catArray[categoryIndex].elements[prevIndex].unlockAtLvl <= Konstante.level) {
            ViewElement(categoryIndex, prevIndex);
            return;
        }
        else {
            int brojacPomocnogLoopa = 0;
            if (catArray[categoryIndex].elements[prevIndex].unlockAtLvl > Konstante.level && catArray[categoryIndex].elements[prev2Index].unlockAtLvl <= Konstante.level) {
                ViewElement(categoryIndex, prevIndex);
                return;
            }
            else {
                // Steps both positions back together, wrapping below 0, for at most Length-1 steps
                // so the walk ends even when no pair fits.
                while (brojacPomocnogLoopa < catArray[categoryIndex].elements.Length - 1) {
                    brojacPomocnogLoopa++;
                    prevIndex--;
                    //Ispravimo u slučaju da bude manji od 0 -> postavimo ga kao poslednjeg iz liste.
                    if (prevIndex < 0) {
                        prevIndex = catArray[categoryIndex].elements.Length - 1;
                    }

                    prev2Index--;
                    if (prev2Index < 0) {
                        prev2Index = catArray[categoryIndex].elements.Length - 1;
                    }

                    if (catArray[categoryIndex].elements[prevIndex].unlockAtLvl > Konstante.level && catArray[categoryIndex].elements[prev2Index].unlockAtLvl <= Konstante.level) {
                        ViewElement(categoryIndex, prevIndex);
                        return;
                    }
                }

                // After the loop, the last pair visited is checked once more before the fallback
                // searches.
                if (catArray[categoryIndex].elements[prevIndex].unlockAtLvl > Konstante.level && catArray[categoryIndex].elements[prev2Index].unlockAtLvl <= Konstante.level) {
                    ViewElement(categoryIndex, prevIndex);
                    return;
                }
                else {
                    // The same acceptance rule as in ViewNextElement, applied to where the
                    // backward walk stopped.
                    if ((catArray[categoryIndex].elements[prevIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements[prevIndex].unlockAtLvl <= Konstante.level) ||
                        catArray[categoryIndex].elements[prevIndex].seen == true || catArray[categoryIndex].elements[prevIndex].bought == true ||
                        catArray[categoryIndex].elements[prevIndex].unlockInProgress == true) {
                        currentIndex = prevIndex;
                    }
                    else {
                        bool NekiOtkljCekaju = false;
                        int brojac = 0;
                        // This loop stops before index 0 (i > 0), so element 0 is never picked
                        // here.
                        for (int i = prevIndex; i > 0; i--) {
                            if (catArray[categoryIndex].elements[i].bought == true || catArray[categoryIndex].elements[i].seen == true) {
                                brojac = i;
                                NekiOtkljCekaju = true;
                                break;
                            }
                        }

                        if (!NekiOtkljCekaju) {
                            int brojac2 = 0;
                            // This loop does include index 0; if nothing matches, brojac2 stays 0
                            // and element 0 is shown.
                            for (int i = prevIndex; i >= 0; i--) {
                                if ((catArray[categoryIndex].elements[i].unlockAtLvl != 0 &&
                                    catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level) ||
                                    catArray[categoryIndex].elements[i].seen == true ||
                                    catArray[categoryIndex].elements[i].bought == true ||
                                    catArray[categoryIndex].elements[i].unlockInProgress == true || IsElementGetNotOnLevel(categoryIndex, i)) { brojac2 = i; break; }
                            }
                            prevIndex = brojac2;
                            currentIndex = prevIndex;
                        }
                        else {
                            prevIndex = brojac;
                            currentIndex = prevIndex;
                        }
                        
                    }
                }
            }
        }

        ViewElement(categoryIndex, currentIndex);
    }

    /// <summary>
    /// Grants every element with the given unlock type in all categories and writes the bought
    /// arrays to PlayerPrefs right away; PlayerPrefs.Save is not called here.
    /// </summary>
    public void SetItemsUnlocked(Konstante.DayType kojiDan) {
        for(int i = 0; i < catArray.Length; i++) {
            for(int j = 0; j < catArray[i].elements.Length; j++) {
                if(catArray[i].elements[j].tipOtklj == kojiDan) {
                    catArray[i].elements[j].bought = true;
                }
            }
        }
        SetBoughtElements();
    }

    /// <summary>
    /// Marks everything bought in memory only; it is saved only if SetOnEnd or SetBoughtElements
    /// runs later.
    /// </summary>
    public void UnlockAllElementsForTesting() {
        for(int i = 0; i < catArray.Length; i++) {
            for(int j = 0; j < catArray[i].elements.Length; j++) {
                catArray[i].elements[j].bought = true;
            }
        }
    }

    /// <summary>
    /// Returns 1000 when no element in the category is current, so callers that index with the
    /// result need ViewElement to have run for that category.
    /// </summary>
    public int getCurrentElementIndex(int categoryIndex) {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
            if (catArray[categoryIndex].elements[i].current == true) {
                return i;
            }
        }
        return 1000;
    }
    /// <summary>
    /// Uses the same 1000 result when nothing is active; GetActiveData passes it on as its
    /// fallback.
    /// </summary>
    public int getActiveElementIndex(int categoryIndex) {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
            if (catArray[categoryIndex].elements[i].active == true) {
                return i;
            }
        }
        return 1000;
    }

    /// <summary>
    /// Looks up the localized name through dressLocalization by localizationIndex, not through
    /// elementName.
    /// </summary>
    public string GetElementName(int categoryIndex, int elementIndex) {
        return dressLocalization.VratiMiTekstBezEntera(catArray[categoryIndex].elements[elementIndex].localizationIndex);
    }
    public string GetCurrentElementName() {
        return dressLocalization.VratiMiTekstBezEntera(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].localizationIndex);
    }

    /// <summary>
    /// True only when the element being previewed is also the one applied.
    /// </summary>
    public bool IsCurrentElementSelected() {
        if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].active == true) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns false when the level is reached. Above the level, a premium unbought element also
    /// returns false, while a non-premium unbought element with price 0 or more returns true.
    /// Example: unlockAtLvl 8, level 3, price 100, not premium, not bought gives true.
    /// </summary>
    public bool IsCurrentElementLocked() {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level) {
            return false;
        }
        else if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false) {
            return false;
        }
        else if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price >= 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Returns whether the current element can be applied. For a reached, nonzero level it is false
    /// when premium outside the full game or priced above 0 and unbought, and true otherwise. For
    /// other elements, including unlockAtLvl 0, it is true only when bought.
    /// </summary>
    public bool IsCurrentElementSelect() {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0) {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium == true && Konstante.fullGame == false) {
                return false;
            }
            else if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false) {
                return false;
            }
            return true;
        }
        else {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == true) { return true; }
        }return false;
    }

    /// <summary>
    /// The premium flag is not consulted; any unbought element from Chest1, Chest2 or Chest3
    /// counts.
    /// </summary>
    public bool IsCurrentElementPremium() {
        if (
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest1 ||
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest2 ||
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest3) {
                if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false) {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// True for an unbought element whose unlock type is one of the Day5 to Day30 rewards.
    /// </summary>
    public bool IsCurrentElementForDialyBonus() {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day5 ||
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day10 ||
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day15 ||
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day20 ||
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day25 ||
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day30) {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false) {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// True for an unbought element whose unlock type is ColecctStones.
    /// </summary>
    public bool IsCurrentElementForStones() {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.ColecctStones &&
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false) {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Needs all four: a price above 0, not bought, a nonzero unlock level and that level reached.
    /// </summary>
    public bool IsCurrentElementBuyable() {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 &&
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false &&
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0 &&
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Starts a timer for the current element: the deadline is now plus the element's hours,
    /// minutes and seconds, so 1 h 30 min at 12:00 gives 13:30. The deadline is saved as
    /// DateTime.ToBinary text; the unlockInProgress flag reaches PlayerPrefs only through
    /// SetUnlockingElements in SetOnEnd.
    /// </summary>
    public void SetCurrentElementUnlockingInProgress() {
        System.DateTime toUnlockLater = System.DateTime.Now.AddHours(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].hoursUntilUnlock).AddMinutes(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].minutesUntilUnlock).AddSeconds(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].secondsUntilUnlock);

        PlayerPrefs.SetString("unlockingKupatiloTimeC" + getCurrentCategoryIndex().ToString() + "E" + getCurrentElementIndex(getCurrentCategoryIndex()).ToString(), toUnlockLater.ToBinary().ToString());
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockInProgress = true;
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].timeOfUnlock = toUnlockLater;

        // Adding the entry lets Update start polling this deadline.
        listForUnlocking.Add(new structForUnlocking(getCurrentCategoryIndex(), getCurrentElementIndex(getCurrentCategoryIndex()), toUnlockLater));
    }

    public void SetCurrentElementBought() {
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought = true;
    }

    /// <summary>
    /// Above the level, each missing level adds 500 and the total is capped at 5000. Price 300 with
    /// unlockAtLvl 7 at level 4 gives 3*500+300 = 1800; at level 1 with unlockAtLvl 12 it gives
    /// 5800, which is capped to 5000.
    /// </summary>
    public int getCurrentElementPrice() {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level) {
            return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
        }
        else {
            int basePrice = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
            int lvlTreba = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
            int diff = lvlTreba - Konstante.level;
            int totalPrice = (diff * 500) + basePrice;
            if (totalPrice > 5000) {
                totalPrice = 5000;
            }
            return totalPrice;
        }
    }

    public int getCurrentElementUnlockLvl() {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
    }

    /// <summary>
    /// Saves category 4's current element as the active one, plus a color for each of its elements,
    /// and then flushes PlayerPrefs.
    /// </summary>
    private void SetActiveData() {
        PlayerPrefs.SetInt("bathActive4", getCurrentElementIndex(4));

        int category = 4;
        for (int j = 0; j < catArray[category].elements.Length; j++) {
            PlayerPrefs.SetInt("colorActiveBathC4E" + j.ToString(), getCurrentColorIndex(category, j));
        }

        PlayerPrefs.Save();
    }
    /// <summary>
    /// Restores seen flags from one array per category, for example "BathroomSeen2" for category 2,
    /// asking for the category's current element count.
    /// </summary>
    public void GetNotSeenObj() {
        for (int j = 0; j < catArray.Length; j++) {
            bool[] array = PlayerPrefsX.GetBoolArray("BathroomSeen" + j.ToString(), false, catArray[j].elements.Length);
            for (int i = 0; i < catArray[j].elements.Length; i++) {
                catArray[j].elements[i].seen = array[i];
            }
        }
    }
    /// <summary>
    /// Writes the seen flags in the same layout that GetNotSeenObj reads; a change in element count
    /// or order shifts which element each saved flag belongs to.
    /// </summary>
    public void SetNotSeenObj() {
        for (int j = 0; j < catArray.Length; j++) {
            bool[] array = new bool[catArray[j].elements.Length];
            for (int i = 0; i < catArray[j].elements.Length; i++) {
                array[i] = catArray[j].elements[i].seen;
            }
            PlayerPrefsX.SetBoolArray("BathroomSeen" + j.ToString(), array);
        }
    }

    /// <summary>
    /// Bought flags are saved under "boughtBathroom" plus the category index, one bool per element
    /// position.
    /// </summary>
    private void SetBoughtElements() {
        for (int j = 0; j < catArray.Length; j++) {
            bool[] array = new bool[catArray[j].elements.Length];
            for (int i = 0; i < catArray[j].elements.Length; i++) {
                array[i] = catArray[j].elements[i].bought;
            }
            PlayerPrefsX.SetBoolArray("boughtBathroom" + j.ToString(), array);
        }
    }

    /// <summary>
    /// Overwrites every element's bought flag with the saved value, so in-memory purchases made
    /// before this call are replaced.
    /// </summary>
    private void GetBoughtElements() {
        for (int j = 0; j < catArray.Length; j++) {
            bool[] array = PlayerPrefsX.GetBoolArray("boughtBathroom" + j.ToString(), false, catArray[j].elements.Length);
            for (int i = 0; i < catArray[j].elements.Length; i++) {
                catArray[j].elements[i].bought = array[i];
            }
        }
    }

    /// <summary>
    /// Saves which elements have a running timer; the deadlines themselves are stored per element
    /// by SetCurrentElementUnlockingInProgress.
    /// </summary>
    private void SetUnlockingElements() {
        for (int j = 0; j < catArray.Length; j++) {
            bool[] array = new bool[catArray[j].elements.Length];
            for (int i = 0; i < catArray[j].elements.Length; i++) {
                array[i] = catArray[j].elements[i].unlockInProgress;
            }
            PlayerPrefsX.SetBoolArray("unlockingKupatiloBoolArrayByCat" + j.ToString(), array);
        }
    }

    /// <summary>
    /// Pending timed unlocks. SetCurrentElementUnlockingInProgress and GetUnlockingElements add
    /// entries, and CheckIfTimePassed and ImmediateUnlockOfCurrentElement remove them.
    /// </summary>
    public List<structForUnlocking> listForUnlocking = new List<structForUnlocking>();

    /// <summary>
    /// Rebuilds the pending list from saved data, clearing it first so that enabling again does not
    /// add duplicates.
    /// </summary>
    private void GetUnlockingElements() {
        listForUnlocking.Clear();
        for (int j = 0; j < catArray.Length; j++) {
            bool[] array = PlayerPrefsX.GetBoolArray("unlockingKupatiloBoolArrayByCat" + j.ToString(), false, catArray[j].elements.Length);
            for (int i = 0; i < catArray[j].elements.Length; i++) {
                catArray[j].elements[i].unlockInProgress = array[i];
                if (catArray[j].elements[i].unlockInProgress == true) {
                    // If no deadline was saved, the current time is used as the default.
                    long temp = Convert.ToInt64(PlayerPrefs.GetString("unlockingKupatiloTimeC" + j.ToString() + "E" + i.ToString(), System.DateTime.Now.ToBinary().ToString()));

                    System.DateTime fromBinary = System.DateTime.FromBinary(temp);
                    catArray[j].elements[i].timeOfUnlock = fromBinary;

                    // A deadline that has already passed grants the element right away in memory;
                    // it is written to disk by the next SetOnEnd.
                    if (System.DateTime.Compare(fromBinary, System.DateTime.Now) < 0) {
                        catArray[j].elements[i].bought = true;
                        catArray[j].elements[i].unlockInProgress = false;
                    }
                    else {
                        listForUnlocking.Add(new structForUnlocking(j, i, fromBinary));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes the flags to the Unity log as one space-separated line.
    /// </summary>
    private void PrintBoolArray(bool[] array) {
        string stringArr = string.Empty;

        for (int i = 0; i < array.Length; i++) {
            stringArr = stringArr + " " + array[i].ToString();
        }
        Debug.Log("array je : " + stringArr);
    }
    /// <summary>
    /// Polls at most once per second: t is pushed one second past Time.time after each check, and
    /// since t starts at 0 the first check runs on the first frame with pending entries.
    /// </summary>
    private void Update() {
        if (listForUnlocking.Count > 0 && t < Time.time) {
            t = Time.time + 1;
            CheckIfTimePassed();
        }
    }
    float t;

    private bool start = true;

    public bool ExecuteInThisScene = true;

    /// <summary>
    /// Walks the list from the end so that RemoveAt does not skip the entry after a removed one;
    /// expired entries become bought and stop unlocking, in memory only.
    /// </summary>
    private void CheckIfTimePassed() {
        for (int i = listForUnlocking.Count - 1; i > -1; i--) {
            if (System.DateTime.Compare(listForUnlocking[i].timeOfUnlock, System.DateTime.Now) < 0) {
                Debug.Log("proslo je odredjeno vreme u logic skripti");
                catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].bought = true;
                catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].unlockInProgress = false;

                listForUnlocking.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Links a category and element position to its unlock deadline; entries go stale if catArray
    /// is reordered while a timer runs.
    /// </summary>
    public class structForUnlocking {
        public int categoryIndex;
        public int elementIndex;
        public DateTime timeOfUnlock;
        public structForUnlocking(int catIndex, int elIndex, DateTime toUnlock) {
            categoryIndex = catIndex;
            elementIndex = elIndex;
            timeOfUnlock = toUnlock;
        }
    }

    public int GetUnlockNowPriceOfCurrentElement() {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockNowPrice;
    }
    public bool IsCurrentElementUnlockingAtTheMoment() {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockInProgress == true) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the stored deadline while unlocking, and the current time otherwise, which reads as
    /// no time left.
    /// </summary>
    public System.DateTime GetUnlockTimeOfCurrentElement() {
        if (IsCurrentElementUnlockingAtTheMoment()) {
            return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].timeOfUnlock;
        }
        return System.DateTime.Now;
    }

    /// <summary>
    /// Returns the full timer length, for example 2, 15, 0 gives 2:15:00; while no timer runs it
    /// returns a zero TimeSpan.
    /// </summary>
    public System.TimeSpan GetTotalUnlockTimeOfCurrentElement() {
        if (IsCurrentElementUnlockingAtTheMoment()) {
            System.TimeSpan totalTime = new System.TimeSpan(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].hoursUntilUnlock,
                                                            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].minutesUntilUnlock,
                                                            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].secondsUntilUnlock);
            return totalTime;
        }
        return new System.TimeSpan();//empty value
    }

    /// <summary>
    /// Finishes the current element's timer at once by granting it and removing its list entry; if
    /// the element has no entry, nothing changes.
    /// </summary>
    public void ImmediateUnlockOfCurrentElement() {
        for (int i = listForUnlocking.Count - 1; i > -1; i--) {
            if (getCurrentCategoryIndex() == listForUnlocking[i].categoryIndex && getCurrentElementIndex(getCurrentCategoryIndex()) == listForUnlocking[i].elementIndex) {
                Debug.Log("kupljen unlock");
                catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].bought = true;
                catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].unlockInProgress = false;

                listForUnlocking.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// The order matters: bought flags must load before GetUnlockingElements, which may set bought
    /// for expired timers, and the install check runs last so the grants it saves start from the
    /// loaded flags.
    /// </summary>
    private void OnEnable() {
        GetNotSeenObj();
        GetBoughtElements();
        GetUnlockingElements();
        CheckIfExternalGamesInstalled();
    }

    /// <summary>
    /// Does nothing when there is no "Komunikacija" object in the scene; the first and second
    /// entries of Konstante.paketiEksternihIgara grant InstallGame1 and InstallGame2 elements.
    /// </summary>
    private void CheckIfExternalGamesInstalled() {
        if (GameObject.Find("Komunikacija") != null) {
            if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(Konstante.paketiEksternihIgara[0])) {
                SetItemsUnlocked(Konstante.DayType.InstallGame1);
            }
            if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(Konstante.paketiEksternihIgara[1])) {
                SetItemsUnlocked(Konstante.DayType.InstallGame2);
            }
        }
    }

    /// <summary>
    /// True for an unbought element whose unlock type is InstallGame1 or InstallGame2.
    /// </summary>
    public bool IsCurrentElementForInstallGame() {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame1 ||
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame2) {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Writes the seen, bought and unlocking arrays and then flushes PlayerPrefs to disk.
    /// </summary>
    public void SetOnEnd() {
        SetNotSeenObj();
        SetBoughtElements();
        SetUnlockingElements();

        PlayerPrefs.Save();
    }
    

    /// <summary>
    /// Only category 4 is handled: its current element is saved as the active one, applied with
    /// SetElement and has its color index saved; categories 0 to 3 do nothing.
    /// </summary>
    public void SetActiveDataForCategory(int categoryIndex) {
        switch (categoryIndex) {
            case 0:
                break;
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                PlayerPrefs.SetInt("bathActive4", getCurrentElementIndex(4));
                SetElement(categoryIndex, getCurrentElementIndex(4));
                PlayerPrefs.SetInt("colorActiveBathC4E" + getCurrentElementIndex(4).ToString(), getCurrentColorIndex(4, getCurrentElementIndex(4)));
                break;
        }
    }

    /// <summary>
    /// Restores category 4: each element gets its saved color, or its default one, and colorable
    /// elements are tinted. The saved active element, or getActiveElementIndex as the fallback, is
    /// then applied and the badge refreshed. setCurrentColorIndex also writes each color back, for
    /// example under "colorActiveBathC4E3".
    /// </summary>
    public void GetActiveData() {
        int category = 4;
        for (int j = 0; j < catArray[category].elements.Length; j++) {
            int defaultIndex = getDefaultColorIndex(category, j);
            setCurrentColorIndex(category, j, PlayerPrefs.GetInt("colorActiveBathC4E" + j.ToString(), defaultIndex));

            if (catArray[category].elements[j].colorable == true)
                ColorElement(category, j, getCurrentColorIndex(category, j));
        }
        SetElement(4, PlayerPrefs.GetInt("bathActive4", getActiveElementIndex(4)));
        SetNewElementsBadgeMainInterface();
    }
    private void OnApplicationPause(bool paused) {
    }

    /// <summary>
    /// Supplies the localized names returned by GetElementName and GetCurrentElementName.
    /// </summary>
    public DressUpLocalization dressLocalization;
    /// <summary>
    /// Copies each element's name and name size from the arrays by localizationIndex; both arrays
    /// must be longer than the largest index used.
    /// </summary>
    public void ChangeLanguage(string[] items, float[] size) {
        for(int i = 0; i < catArray.Length; i++) {
            for(int j = 0; j < catArray[i].elements.Length; j++) {
                catArray[i].elements[j].elementName = items[catArray[i].elements[j].localizationIndex];
                catArray[i].elements[j].localizationSize = size[catArray[i].elements[j].localizationIndex];
            }
        }
    }

    public void SetElementNames() {
    }

    /// <summary>
    /// Positions 0 to 3 map one to one, and any other value, negative ones included, returns
    /// ZidoviKupatilo.
    /// </summary>
    public TypeOfDressElement ReturnGlobalType(int category) {
        if (category == 0) {
            return TypeOfDressElement.Lavaboi;
        }
        else if(category == 1) {
            return TypeOfDressElement.Kade;
        }
        else if (category == 2) {
            return TypeOfDressElement.PodoviKupatilo;
        }
        else if (category == 3) {
            return TypeOfDressElement.TepisiKupatilo;
        }
        else {
            return TypeOfDressElement.ZidoviKupatilo;
        }
    }

    /// <summary>
    /// Collects only category 4 elements whose unlockAtLvl equals the given level exactly, each as
    /// a LevelElement with its name index, name size and global type.
    /// </summary>
    public List<LevelElement> ReturnElementsOnLevel(int level) {
        List<LevelElement> listToReturn = new List<LevelElement>();
        for (int i = 0; i < catArray.Length; i++) {
            for (int j = 0; j < catArray[i].elements.Length; j++) {
                if (catArray[i].elements[j].unlockAtLvl == level && i == 4) {
                    LevelElement structToAdd = new LevelElement();
                    structToAdd.level = level;
                    structToAdd.nameOfElementIndex = catArray[i].elements[j].localizationIndex;
                    structToAdd.sizeOfName = catArray[i].elements[j].localizationSize;
                    structToAdd.typeOfElement = ReturnGlobalType(i);
                    listToReturn.Add(structToAdd);
                }
            }
        }
        return listToReturn;
    }
}
