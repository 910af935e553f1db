/*
 * Runs a living-room decoration picker. Categories of elements for consoles, walls, floors and
 * carpets each hold per-element flags, and choosing an element swaps the texture, tiling and tint
 * on three shared materials loaded from Resources. OnEnable restores the seen, bought and
 * timed-unlock state from PlayerPrefs and PlayerPrefsX, and SetOnEnd writes it back. The
 * navigation and selection methods all end in ViewElement, which sets the per-category current
 * flag and currentCategoryIndex; the many "current element" queries read these, so ViewElement
 * must have run on a category before those queries touch it. Pending timed unlocks sit in
 * listForUnlocking, and Update polls them about once a second.
 */
using UnityEngine;
using System.Collections.Generic;
using Malee;
using System;

public class DecorDnevna : MonoBehaviour
{
    /// <summary>
    /// The wall material. Edits go to this Material object directly, so every renderer that shares
    /// it changes at once.
    /// </summary>
    public Material ZidoviMat;
    [Space(5)]
    public Material PodMat;
    [Space(5)]
    public Material TepihMat;
    /// <summary>
    /// Only ViewElement sets this, and ResetOtherElements puts it back afterwards. It stays 0 until
    /// the first view, and every "current element" method reads it through getCurrentCategoryIndex.
    /// </summary>
    private int currentCategoryIndex;
    [Space(10)]
    public Category[] catArray;
    /// <summary>
    /// One palette serves every element in every category. The palette-length methods return its
    /// full length whatever their argument.
    /// </summary>
    public ColoringPalette palette;
    /// <summary>
    /// Shown only while at least one element counts as unseen.
    /// </summary>
    public GameObject MainDressUpBadge;
    public TextMesh newElementsCountBadge;
    public DressUpLocalization dressLocalization;
    /// <summary>
    /// The Time.time at which Update may poll the timed unlocks next.
    /// </summary>
    private float t;
    /// <summary>
    /// Each texture lives under this folder, named by its numeric ID. For example, materialID 7
    /// loads "MenjanjeSoba/ZidoviDnevna/7".
    /// </summary>
    private string pathToResourcesZidovi = "MenjanjeSoba/ZidoviDnevna/";
    /// <summary>
    /// This folder is shared. Pod-category elements use it through materialID, and wall elements
    /// use it through Pod_Mat_ID.
    /// </summary>
    private string pathToResourcesPodovi = "MenjanjeSoba/PaterniPodoviZajednicki/";
    private string pathToResourcesTepisi = "MenjanjeSoba/PaterniTepisiDnevna/";
    /// <summary>
    /// Holds the timed unlocks that are still pending. SetCurrentElementUnlockingInProgress and
    /// GetUnlockingElements fill it, and CheckIfTimePassed and ImmediateUnlockOfCurrentElement
    /// drain it.
    /// </summary>
    public List<structForUnlocking> listForUnlocking = new List<structForUnlocking>();
    private bool start = true;
    public bool ExecuteInThisScene = true;
    
    /// <summary>
    /// Malee's ReorderableArray lets the inspector reorder elements. The code here reads it through
    /// Length and the indexer, like a plain array.
    /// </summary>
    [System.Serializable]
    public class ElementList : ReorderableArray<Element>
    {
    }

    [System.Serializable]
    public class Category
    {
        /// <summary>
        /// ChangeMaterialForCategory, ColorElement and ColorElementToWhite have no branch for
        /// KonzolaGames, so viewing such an element changes no material.
        /// </summary>
        public enum Type
        {
            KonzolaGames,
            Zid,
            Pod,
            Tepih
        }
        public string categoryName;
        /// <summary>
        /// Decides which of the three materials ViewElement and the color methods write.
        /// </summary>
        public Type categoryType;
        [Reorderable]
        public ElementList elements;
        public bool colorableSimple;
        public int paletteIndex;
    }

    [System.Serializable]
    public class Element
    {
        public string elementName;
        /// <summary>
        /// UnlockElement sets this flag, but it is not part of what this class saves or loads.
        /// </summary>
        public bool unlocked;
        public bool bought;
        /// <summary>
        /// ViewElement sets this flag, the badge counts read it, and it is saved per category under
        /// "DnevnaSeen" plus the category index.
        /// </summary>
        public bool seen;
        /// <summary>
        /// getNewElements reads this flag, and ViewNextNewElement clears it.
        /// </summary>
        public bool boolNew;
        /// <summary>
        /// Marks the element that is applied. SetActiveProp leaves exactly one active element per
        /// category.
        /// </summary>
        public bool active;
        /// <summary>
        /// Marks the element being previewed. ViewElement leaves exactly one current element per
        /// category.
        /// </summary>
        public bool current;
        public bool premium;
        /// <summary>
        /// Says how the element is obtained: standard, chest, sticker collection, game install,
        /// daily bonus or stones. The Is…For… queries and IsElementGetNotOnLevel test it.
        /// </summary>
        public Konstante.DayType tipOtklj;
        /// <summary>
        /// This value is compared with Konstante.level. A value of 0 means the element is not gated
        /// by level and must be bought or granted, and the unseen counts skip a value of 1.
        /// </summary>
        public int unlockAtLvl;
        /// <summary>
        /// IsCurrentElementLocked treats a price of 0 or more as the gate, while
        /// IsCurrentElementBuyable and IsCurrentElementSelect use a price above 0.
        /// </summary>
        public int price;
        public bool materialChange;
        public Material mat;
        /// <summary>
        /// The numeric file name that ChangeMaterialForCategory appends to the category's Resources
        /// folder.
        /// </summary>
        public int materialID;
        public MaterialProps materialElements;
        public bool simpleObjects;
        /// <summary>
        /// Together with Object2, UpaliOdgovarajucuOgradu toggles this object so that only the
        /// chosen wall element's objects are visible.
        /// </summary>
        public GameObject Object1;
        public GameObject Object2;
        public bool colorable;
        public int defaultColorIndex;
        /// <summary>
        /// An index into palette.list, saved under "colorActiveDnevnaC{category}E{element}".
        /// </summary>
        public int currentColorIndex;
        /// <summary>
        /// An index into dressLocalization texts and into the arrays passed to ChangeLanguage.
        /// </summary>
        public int localizationIndex;
        public bool unlockInProgress;
        public int unlockNowPrice;
        /// <summary>
        /// Hours, minutes and seconds together give the length of a timed unlock, added to the
        /// local clock when one starts.
        /// </summary>
        public int hoursUntilUnlock;
        public int minutesUntilUnlock;
        public int secondsUntilUnlock;
        /// <summary>
        /// A local DateTime that is stored through ToBinary and compared with DateTime.Now.
        /// </summary>
        public DateTime timeOfUnlock;
        /// <summary>
        /// Read only when the element belongs to a Zid category. A wall choice then also sets the
        /// carpet texture, and, through Pod_Mat_ID and Pod_Tiling, the floor texture.
        /// </summary>
        public int Tepih_Mat_ID;
        public MaterialProps Tepih_Tiling;
        public int Pod_Mat_ID;
        public MaterialProps Pod_Tiling;
        public float localizationSize = 1;
    }
    [System.Serializable]
    public class MaterialProps
    {
        public float xTiling;
        public float yTiling;
        public string pathToResource;
    }

    [System.Serializable]
    public class ColoringPalette
    {
        public string name;
        public Color[] list;
    }

    /// <summary>
    /// Maps the previewed element's unlock type to 1 for Chest1, 2 for Chest2 and 3 for every other
    /// type, including types that are not chests.
    /// </summary>
    public int VratiTipKovcega()
    {
        int indexCat = getCurrentCategoryIndex();
        int indexElem = getCurrentElementIndex(indexCat);
        if(catArray[indexCat].elements[indexElem].tipOtklj == Konstante.DayType.Chest1)
        {
            return 1;
        }
        else if (catArray[indexCat].elements[indexElem].tipOtklj == Konstante.DayType.Chest2)
        {
            return 2;
        }
        return 3;
    }

    /// <summary>
    /// Adds up the per-category counts of unseen elements, using the same rule as the badge.
    /// </summary>
    public int CountNewElements ()
    {
        List<int> list1 = GetCategoryIndecesAndElementsNumberForUnseenElements();
        int sumOfElements = 0;
        for(int i = 0; i < list1.Count; i++)
        {
            sumOfElements += list1[i];
        }
        return sumOfElements;
    }

    /// <summary>
    /// The badge hides at a total of 0 and shows otherwise. The text is set to the total either
    /// way.
    /// </summary>
    public void SetNewElementsBadgeMainInterface()
    {
        List<int> list1 = GetCategoryIndecesAndElementsNumberForUnseenElements();
        int sumOfElements = 0;
        for(int i = 0; i < list1.Count; i++)
        {
            sumOfElements += list1[i];
        }
        if(sumOfElements == 0)
        {
            MainDressUpBadge.SetActive(false);
        }
        else
        {
            MainDressUpBadge.SetActive(true);
        }
        newElementsCountBadge.text = sumOfElements.ToString();
    }

    /// <summary>
    /// Returns one count per category, in catArray order. The list is first filled with zeros so
    /// that list1[i] can be assigned. An element counts if it is unseen, its unlockAtLvl is above 1
    /// and the player's level has reached it, or if its unlockAtLvl is 0 and it is unseen and
    /// bought. For example, at level 5 an unseen element with unlockAtLvl 3 counts, one with
    /// unlockAtLvl 1 does not, and a bought, unseen element with unlockAtLvl 0 counts.
    /// </summary>
    public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements()
    {
        List<int> list1 = new List<int>();
        for (int i = 0; i < catArray.Length; i++)
        {
            list1.Add(0);
        }
        for (int i = 0; i < catArray.Length; i++)
        {
            int unseenElements = 0;
            for(int j = 0; j < catArray[i].elements.Length; j++)
            {
                if(!catArray[i].elements[j].seen && Konstante.level >= catArray[i].elements[j].unlockAtLvl && catArray[i].elements[j].unlockAtLvl > 1)
                {
                    unseenElements += 1;
                }
                else if(catArray[i].elements[j].unlockAtLvl == 0 && !catArray[i].elements[j].seen && catArray[i].elements[j].bought)
                {
                    unseenElements += 1;
                }
            }
            list1[i] = unseenElements;
        }
        return list1;
    }

    /// <summary>
    /// Differs from the unseen count in two ways. It accepts unlockAtLvl 1 because it tests "&gt;=
    /// 1", and it also counts every seen element. At level 2, the elements [seen, unseen with lvl
    /// 1, unseen with lvl 4] give 2.
    /// </summary>
    public int BrojAktvnihElemenata(int kategorija)
    {
        int broj = 0;
        for(int i=0; i<catArray[kategorija].elements.Length; i++)
        {
            if(!catArray[kategorija].elements[i].seen && Konstante.level >= catArray[kategorija].elements[i].unlockAtLvl && catArray[kategorija].elements[i].unlockAtLvl >= 1)
            {
                broj += 1;
            }
            else if (catArray[kategorija].elements[i].unlockAtLvl == 0 && !catArray[kategorija].elements[i].seen && catArray[kategorija].elements[i].bought)
            {
                broj += 1;
            }
            else if (catArray[kategorija].elements[i].seen)
            {
                broj += 1;
            }
        }
        return broj;
    }

    /// <summary>
    /// Returns, in ascending order, the indices whose boolNew flag is set.
    /// </summary>
    public List<int> getNewElements(int categoryIndex)
    {
        List<int> indecesOfNewElements = new List<int>();
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (catArray[categoryIndex].elements[i].boolNew)
            {
                indecesOfNewElements.Add(i);
            }
        }
        return indecesOfNewElements;
    }

    /// <summary>
    /// Uses the same test as the per-category unseen count but returns the matching indices instead
    /// of a count.
    /// </summary>
    public List<int> getUnseenElements(int categoryIndex)
    {
        List<int> indecesOfUnseenElements = new List<int>();
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (!catArray[categoryIndex].elements[i].seen && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1)
            {
                indecesOfUnseenElements.Add(i);
            }
            else if(catArray[categoryIndex].elements[i].unlockAtLvl == 0 && !catArray[categoryIndex].elements[i].seen && catArray[categoryIndex].elements[i].bought)
            {
                indecesOfUnseenElements.Add(i);
            }
        }
        return indecesOfUnseenElements;
    }

    public int getElementPrice(int categoryIndex, int elementIndex)
    {
        return catArray[categoryIndex].elements[elementIndex].price;
    }

    public void UnlockElement(int categoryIndex, int elementIndex)
    {
        catArray[categoryIndex].elements[elementIndex].unlocked = true;
    }

    /// <summary>
    /// Previews first, which moves current, loads the materials and may mark the element seen. It
    /// then makes the same element the one active choice.
    /// </summary>
    public void SetElement(int categoryIndex, int elementIndex)
    {
        ViewElement(categoryIndex, elementIndex);
        SetActiveProp(categoryIndex, elementIndex);
    }

    /// <summary>
    /// Clears every active flag in the category before setting one. An out-of-range index therefore
    /// throws after the flags have already been cleared.
    /// </summary>
    public void SetActiveProp(int categoryIndex, int elementIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            catArray[categoryIndex].elements[i].active = false;
        }
        catArray[categoryIndex].elements[elementIndex].active = true;
    }

    /// <summary>
    /// Reapplies each category's active element so the materials match the applied choices after a
    /// preview. As a side effect, current moves back to active, and currentCategoryIndex ends on
    /// the last category that has an active element.
    /// </summary>
    public void ResetElements()
    {
        for(int i = 0; i < catArray.Length; i++)
        {
            for(int j=0; j < catArray[i].elements.Length; j++)
            {
                if(catArray[i].elements[j].active)
                {
                    ViewElement(i, j);
                }
            }
        }
    }

    /// <summary>
    /// Reapplies the active elements of every category except one. ViewElement overwrites
    /// currentCategoryIndex, so the saved value is restored at the end to keep the caller's
    /// category current.
    /// </summary>
    public void ResetOtherElements(int exceptThisCat)
    {
        int savedCategoryIndex = currentCategoryIndex;
        for (int i = 0; i < catArray.Length; i++)
        {
            if(i != exceptThisCat)
            {
                for (int j = 0; j < catArray[i].elements.Length; j++)
                {
                    if (catArray[i].elements[j].active)
                    {
                        ViewElement(i, j);
                    }
                }
            }
        }
        currentCategoryIndex = savedCategoryIndex;
    }
    
    /// <summary>
    /// Turns on Object1 and Object2 for elemIndex and turns them off for every other element in the
    /// category. Null slots are skipped.
    /// </summary>
    public void UpaliOdgovarajucuOgradu(int catIndex, int elemIndex)
    {
        for(int i = 0; i < catArray[catIndex].elements.Length; i++)
        {
            if(i == elemIndex)
            {
                if(catArray[catIndex].elements[i].Object1 != null)
                {
                    catArray[catIndex].elements[i].Object1.SetActive(true);
                }
                if(catArray[catIndex].elements[i].Object2 != null)
                {
                    catArray[catIndex].elements[i].Object2.SetActive(true);
                }
            }
            else
            {
                if (catArray[catIndex].elements[i].Object1 != null)
                {
                    catArray[catIndex].elements[i].Object1.SetActive(false);
                }
                if (catArray[catIndex].elements[i].Object2 != null)
                {
                    catArray[catIndex].elements[i].Object2.SetActive(false);
                }
            }
        }
    }

    //ovu funkciju pozivamo prilikom odabira elementa, kao i prilikom ponovnog pokretanja igre na odgovarajucu poziciju
    public void ViewElement(int categoryIndex, int elementIndex)
    {
        // Only the iteration whose index is elementIndex applies materials, but every iteration
        // clears current. If elementIndex is out of range, nothing is applied and the final
        // current assignment throws.
        for(int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if(i == elementIndex)
            {
                // A wall choice sets the objects, floor, carpet and wall together. Other types
                // change only their own material.
                if(catArray[categoryIndex].categoryType == Category.Type.Zid)
                {
                    UpaliOdgovarajucuOgradu(categoryIndex, elementIndex);
                    // Resources.Load returns null when no asset exists at that path, and the cast
                    // keeps it null, so an unknown ID leaves the material without a texture.
                    PodMat.mainTexture = Resources.Load(pathToResourcesPodovi + catArray[categoryIndex].elements[elementIndex].Pod_Mat_ID.ToString()) as Texture2D;
                    PodMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].Pod_Tiling.xTiling, catArray[categoryIndex].elements[elementIndex].Pod_Tiling.yTiling);
                    TepihMat.mainTexture = Resources.Load(pathToResourcesTepisi + catArray[categoryIndex].elements[elementIndex].Tepih_Mat_ID.ToString()) as Texture2D;
                    // As in ChangeMaterialForCategory, yTiling fills both axes.
                    // Tepih_Tiling.xTiling is not read.
                    TepihMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].Tepih_Tiling.yTiling, catArray[categoryIndex].elements[elementIndex].Tepih_Tiling.yTiling);
                    // Runs after the floor and carpet updates and sets the wall texture, since the
                    // category type here is Zid.
                    ChangeMaterialForCategory(categoryIndex, elementIndex);
                    if(catArray[categoryIndex].elements[elementIndex].colorable)
                    {
                        ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));
                    }
                    else
                    {
                        ColorElementToWhite(categoryIndex, elementIndex);
                    }
                }
                else
                {
                    ChangeMaterialForCategory(categoryIndex, elementIndex);
                    if(catArray[categoryIndex].elements[elementIndex].colorable)
                    {
                        ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));
                    }
                    else
                    {
                        ColorElementToWhite(categoryIndex, elementIndex);
                    }
                }
                // Only this branch updates the shared category index, so it follows the element
                // that was applied.
                currentCategoryIndex = categoryIndex;
                // An element becomes seen only once the level allows it and it is either a
                // StandardOn element or already bought. A chest element that is viewed before it
                // is bought stays unseen, so it keeps counting toward the badge.
                if(!catArray[categoryIndex].elements[i].seen && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl)
                {
                    if(catArray[categoryIndex].elements[i].tipOtklj == Konstante.DayType.StandardOn || catArray[categoryIndex].elements[i].bought)
                    {
                        catArray[categoryIndex].elements[i].seen = true;
                    }
                }
                
            }
            // This clears the chosen element too, which is why the next step sets it again after
            // the loop.
            catArray[categoryIndex].elements[i].current = false;
        }
        // Leaves exactly one current element in the category. getCurrentElementIndex depends on
        // that.
        catArray[categoryIndex].elements[elementIndex].current = true;
        // Releases textures that the materials no longer reference after the swap. This runs on
        // every view.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Sets the tint of the category's material from the shared palette. An index outside
    /// palette.list throws, and the KonzolaGames type is left alone.
    /// </summary>
    public void ColorElement(int categoryIndex,int elementIndex, int palletteColorIndex)
    {
        if(catArray[categoryIndex].categoryType == Category.Type.Zid)
        {
            ZidoviMat.color = palette.list[palletteColorIndex];
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Pod)
        {
            PodMat.color = palette.list[palletteColorIndex];
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Tepih)
        {
            TepihMat.color = palette.list[palletteColorIndex];
        }
    }
    /// <summary>
    /// Returns false whatever element is current.
    /// </summary>
    public bool ReturnIsColorableElement()
    {
        return false;

    }
    /// <summary>
    /// Resets the tint to white for the category's material. Non-colorable elements use it so they
    /// do not keep a tint left by an earlier colorable one.
    /// </summary>
    public void ColorElementToWhite(int categoryIndex,int elementIndex)
    {
        if(catArray[categoryIndex].categoryType == Category.Type.Zid)
        {
            ZidoviMat.color = Color.white;
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Pod)
        {
            PodMat.color = Color.white;
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Tepih)
        {
            TepihMat.color = Color.white;
        }
    }


    /// <summary>
    /// Loads the texture named by materialID from the folder of the category type and sets its
    /// tiling from materialElements.
    /// </summary>
    void ChangeMaterialForCategory(int categoryIndex, int elementIndex)
    {
        if (catArray[categoryIndex].categoryType == Category.Type.Zid)
        {
            ZidoviMat.mainTexture = Resources.Load(pathToResourcesZidovi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            ZidoviMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Pod)
        {
            PodMat.mainTexture = Resources.Load(pathToResourcesPodovi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            PodMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Tepih)
        {
            TepihMat.mainTexture = Resources.Load(pathToResourcesTepisi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            //tepisi su kvadrati, i kvadratne stranice se izvlace iz yTilinga
            TepihMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.yTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
        }
    }
    /// <summary>
    /// Returns the category that ViewElement last applied. It is 0 before any view.
    /// </summary>
    public int getCurrentCategoryIndex()
    {
        return currentCategoryIndex;
    }
    public int getDefaultColorIndex(int categoryIndex, int elementIndex)
    {
        return catArray[categoryIndex].elements[elementIndex].defaultColorIndex;
    }
    public int getCurrentColorIndex(int categoryIndex, int elementIndex)
    {
        return catArray[categoryIndex].elements[elementIndex].currentColorIndex;
    }
    /// <summary>
    /// Writes to PlayerPrefs right away under "colorActiveDnevnaC{category}E{element}", for example
    /// "colorActiveDnevnaC2E5", but does not call PlayerPrefs.Save.
    /// </summary>
    public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex)
    {
        catArray[categoryIndex].elements[elementIndex].currentColorIndex = colorIndex;
        PlayerPrefs.SetInt("colorActiveDnevnaC" + categoryIndex.ToString() + "E" + elementIndex.ToString(), colorIndex);
    }
    /// <summary>
    /// All three palette-length methods ignore their argument and return the length of the single
    /// shared palette.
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
    /// True for the chest, sticker-collection, game-install and daily-bonus (Day5 to Day30) types.
    /// StandardOn and ColecctStones are not included. The fallback scans of ViewNextElement and
    /// ViewPrevElement accept these elements even when the level is too low.
    /// </summary>
    private bool IsElementGetNotOnLevel(int cat, int index)
    {
        if(catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest1
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest2
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest3
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection1
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection2
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection3
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection4
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection5
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.InstallGame1
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.InstallGame2
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day5
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day10
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day15
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day20
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day25
            || catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day30)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Steps forward and wraps. With 5 elements, a current index of 4 gives 5, which wraps to 0.
    /// When no element is current, the 1000 sentinel becomes 1001, which also wraps to 0.
    /// </summary>
    public int getNextElementIndex(int categoryIndex)
    {
        int newIndex = getCurrentElementIndex(categoryIndex) + 1;
        if (newIndex > catArray[categoryIndex].elements.Length - 1)
        {
            newIndex = 0;
        }
        if (newIndex < 0)
        {
            newIndex = catArray[categoryIndex].elements.Length - 1;
        }
        return newIndex;
    }

    /// <summary>
    /// Steps back and wraps. A current index of 0 gives -1, which becomes Length-1. The 1000
    /// sentinel becomes 999, which resets to 0 whenever the category has no more than 999 elements.
    /// </summary>
    public int getPreviousElementIndex(int categoryIndex)
    {
        int newIndex = getCurrentElementIndex(categoryIndex) - 1;
        if (newIndex < 0)
        {
            newIndex = catArray[categoryIndex].elements.Length - 1;
        }
        if (newIndex > catArray[categoryIndex].elements.Length - 1)
        {
            newIndex = 0;
        }
        return newIndex;

    }

    /// <summary>
    /// Returns a new array copied from the shared palette. categoryIndex is not used, and
    /// elementIndex is only passed to the length method.
    /// </summary>
    public Color[] getColorsForElement(int categoryIndex, int elementIndex)
    {
        Color[] colorArray = new Color[getColorPaletteLengthForCurrentElement(elementIndex)];
        for (int i = 0; i < getColorPaletteLengthForCurrentElement(elementIndex); i++)
        {
            colorArray[i] = palette.list[i];
        }
        return colorArray;
    }

    /// <summary>
    /// Views the first element flagged as new and clears its flag. It does nothing when none is
    /// flagged.
    /// </summary>
    public void ViewNextNewElement(int categoryIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (catArray[categoryIndex].elements[i].boolNew)
            {
                catArray[categoryIndex].elements[i].boolNew = false;
                ViewElement(categoryIndex, i);
                return;
            }
        }
    }
    
    /// <summary>
    /// Views the first element that passes the same test as getUnseenElements. It does nothing when
    /// none passes.
    /// </summary>
    public void ViewNextUnseenElement(int categoryIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (!catArray[categoryIndex].elements[i].seen && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1)
            {
                ViewElement(categoryIndex, i);
                return;
            }
            else if(catArray[categoryIndex].elements[i].unlockAtLvl == 0 && !catArray[categoryIndex].elements[i].seen && catArray[categoryIndex].elements[i].bought)
            {
                ViewElement(categoryIndex, i);
                return;
            }
        }
    }

    /// <summary>
    /// Moves the preview forward, skipping elements the player cannot reach. A current element must
    /// exist, because the first test indexes with getCurrentElementIndex and the 1000 sentinel
    /// would throw. For example, at level 3 with unlockAtLvl values [1,2,5,6], going forward from
    /// index 1 stops at 2, the first locked element, which is shown so it can be bought. Going
    /// forward from 2 finds nothing acceptable at 3, so both scans fail and the preview falls back
    /// to index 0.
    /// </summary>
    public void ViewNextElement(int categoryIndex)
    {
        int newIndex = getCurrentElementIndex(categoryIndex);
        int currentIndex = getCurrentElementIndex(categoryIndex) + 1;
        if (currentIndex > catArray[categoryIndex].elements.Length - 1)
        {
            currentIndex = 0;
        }
        if (currentIndex < 0)
        {
            currentIndex = catArray[categoryIndex].elements.Length - 1;
        }
        // The next element is above the player's level while the current one is not, so the next
        // one is the first locked element after the reachable ones and is shown.
        if(catArray[categoryIndex].elements[currentIndex].unlockAtLvl > Konstante.level && catArray[categoryIndex].elements[getCurrentElementIndex(categoryIndex)].unlockAtLvl <= Konstante.level)
        {
            ViewElement(categoryIndex, currentIndex);
            return;
        }
        if ((catArray[categoryIndex].elements[currentIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements[currentIndex].unlockAtLvl <= Konstante.level) ||
            catArray[categoryIndex].elements[currentIndex].seen || catArray[categoryIndex].elements[currentIndex].bought || catArray[categoryIndex].elements[currentIndex].unlockInProgress)
        {
            //dovoljan lvl za otkljucavanje, korisnik vec video ili kupio, nema razloga za cekanje
            newIndex = currentIndex;
        }
        else
        {
            //proverava dali se moze otkljucati sledeci, ako ne desice se da je nivo koji od skinova previsok od leveLXa  pa treba da se ide na pogodan
            bool trenutniProdjen = false;
            // Both forward scans run only up to the end of the array and do not wrap. The first
            // looks for any bought or seen element.
            int index_trenutnog = 0;
            for(int j = currentIndex; j < catArray[categoryIndex].elements.Length; j++)
            {
                if(catArray[categoryIndex].elements[j].bought || catArray[categoryIndex].elements[j].seen)
                {
                    index_trenutnog = j;
                    trenutniProdjen = true;
                    break;
                }
            }
            // No bought or seen element lies ahead, so the second scan also accepts reached
            // level-gated, unlocking and non-level elements.
            if(!trenutniProdjen)
            {
                // Stays 0 when no element matches, so the preview wraps to the start.
                int randomIndex = 0;
                for (int i = currentIndex; i < catArray[categoryIndex].elements.Length; i++)
                {
                    if ( (catArray[categoryIndex].elements[i].unlockAtLvl != 0 &&  catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level) 
                        || (catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].bought 
                        || catArray[categoryIndex].elements[i].unlockInProgress) || IsElementGetNotOnLevel(categoryIndex, i))
                    //ako si dovoljno visok level ili je getNotOnLevel ili je vec otkljucan elem a korisnik doso na njega i levek mu nije dovoljan za otljucavanje
                    {
                        randomIndex = i;
                        break;
                    }
                }
                currentIndex = randomIndex;
                newIndex = currentIndex;
            }
            else
            {
                currentIndex = index_trenutnog;
                newIndex = currentIndex;
            }
        }
        ViewElement(categoryIndex, newIndex);

    }

    /// <summary>
    /// Moves the preview backward. A reachable previous element is shown directly. Otherwise the
    /// method looks for the first element of a locked run, meaning a locked element whose
    /// predecessor is reachable. For example, at level 3 with unlockAtLvl values [1,2,5,6] and
    /// current index 0, the candidate 3 has a locked predecessor, so the loop steps back to 2,
    /// whose predecessor 1 is reachable, and shows 2 instead of the last element.
    /// </summary>
    public void ViewPrevElement(int categoryIndex)
    {
        int newIndex = getCurrentElementIndex(categoryIndex);
        int currentIndex = getCurrentElementIndex(categoryIndex) - 1;
        if (currentIndex < 0)
        {
            currentIndex = catArray[categoryIndex].elements.Length - 1;
        }
        if (currentIndex > catArray[categoryIndex].elements.Length - 1)
        {
            currentIndex = 0;
        }
        // indProslog trails currentIndex by one, with the same wrap, so each test compares an
        // element with the one before it.
        int indProslog = currentIndex - 1;
        if (indProslog < 0)
        {
            indProslog = catArray[categoryIndex].elements.Length - 1;
        }
        if (indProslog > catArray[categoryIndex].elements.Length - 1)
        {
            indProslog = 0;
        }
        // An element with unlockAtLvl 0 also passes this test whenever Konstante.level is at least
        // 0.
        if(catArray[categoryIndex].elements[currentIndex].unlockAtLvl <= Konstante.level)
        {
            ViewElement(categoryIndex, currentIndex);
            return;
        }
        else
        {
            int dodaj = 0;
            if (catArray[categoryIndex].elements[currentIndex].unlockAtLvl > Konstante.level && catArray[categoryIndex].elements[indProslog].unlockAtLvl <= Konstante.level)
            {
                ViewElement(categoryIndex, currentIndex);
                return;
            }
            // Steps both indices back together, at most Length-1 times, and stops at the first
            // locked element whose predecessor is reachable.
            while (dodaj < catArray[categoryIndex].elements.Length - 1)
            {
                dodaj++;
                currentIndex--;
                if (currentIndex < 0)
                {
                    currentIndex = catArray[categoryIndex].elements.Length - 1;
                }
                indProslog--;
                if (indProslog < 0)
                {
                    indProslog = catArray[categoryIndex].elements.Length - 1;
                }
                if (catArray[categoryIndex].elements[currentIndex].unlockAtLvl > Konstante.level && catArray[categoryIndex].elements[indProslog].unlockAtLvl <= Konstante.level)
                {
                    ViewElement(categoryIndex, currentIndex);
                    return;
                }
            }
            // The loop has run out, so the final pair is tested once more before the fallback.
            if (catArray[categoryIndex].elements[currentIndex].unlockAtLvl > Konstante.level && catArray[categoryIndex].elements[indProslog].unlockAtLvl <= Konstante.level)
            {
                ViewElement(categoryIndex, currentIndex);
                return;
            }
            // The fallback uses the same acceptance rule as ViewNextElement but scans toward index
            // 0.
            if ((catArray[categoryIndex].elements[currentIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements[currentIndex].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[currentIndex].seen || catArray[categoryIndex].elements[currentIndex].bought || catArray[categoryIndex].elements[currentIndex].unlockInProgress)
            {
                newIndex = currentIndex;
            }
            else
            {
                //priprema sledeci element
                bool trenutniProdjen = false;
                int index_trenutnog = 0;
                // This scan stops before index 0, while the scan below includes it. When neither
                // finds a match, the preview lands on index 0.
                for (int j = currentIndex; j > 0; j--)
                {
                    if (catArray[categoryIndex].elements[j].bought || catArray[categoryIndex].elements[j].seen)
                    {
                        index_trenutnog = j;
                        trenutniProdjen = true;
                      
                        break;
                    }
                }
                if (!trenutniProdjen)
                {
                    int randomIndex = 0;
                    for (int i = currentIndex; i >= 0; i--)
                    {
                        if ((catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level)
                            || (catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].bought
                            || catArray[categoryIndex].elements[i].unlockInProgress || IsElementGetNotOnLevel(categoryIndex, i)))
                        {
                            randomIndex = i;
                            break;
                        }
                    }
                    currentIndex = randomIndex;
                    newIndex = currentIndex;
                }
                else
                {
                    currentIndex = index_trenutnog;
                    newIndex = currentIndex;
                }
            }
        }
        ViewElement(categoryIndex, newIndex);
    }

    /// <summary>
    /// Marks every element of the given unlock type as bought, in all categories. It then writes
    /// the bought arrays to PlayerPrefsX without calling PlayerPrefs.Save.
    /// </summary>
    public void SetItemsUnlocked(Konstante.DayType kojiDan)
    {
        for(int i = 0; i < catArray.Length; i++)
        {
            for(int j = 0; j < catArray[i].elements.Length; j++)
            {
                if(catArray[i].elements[j].tipOtklj == kojiDan)
                {
                    catArray[i].elements[j].bought = true;
                }
            }
        }
        SetBoughtElements();
    }

    /// <summary>
    /// Changes only the in-memory flags. They are saved only when SetBoughtElements runs, through
    /// SetItemsUnlocked or SetOnEnd.
    /// </summary>
    public void UnlockAllElementsForTesting()
    {
        for(int i=0; i < catArray.Length; i++)
        {
            for(int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].bought = true;
            }
        }
    }

    /// <summary>
    /// Returns the first index flagged current, or 1000 when none is. Callers that index the array
    /// with the result throw in that case.
    /// </summary>
    public int getCurrentElementIndex(int categoryIndex)
    {
        for(int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if(catArray[categoryIndex].elements[i].current)
            {
                return i;
            }
        }
        return 1000;
    }

    /// <summary>
    /// Works like getCurrentElementIndex but reads the active flag. GetActiveData uses it as the
    /// default for the saved wall element.
    /// </summary>
    public int getActiveElementIndex(int categoryIndex)
    {
        for(int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if(catArray[categoryIndex].elements[i].active)
            {
                return i;
            }
        }
        return 1000;
    }
    

    /// <summary>
    /// The name comes from dressLocalization by localizationIndex. The elementName field is not
    /// used here.
    /// </summary>
    public string GetElementName(int categoryIndex, int elementIndex)
    {
        return dressLocalization.VratiMiTekstBezEntera(catArray[categoryIndex].elements[elementIndex].localizationIndex);
    }

    /// <summary>
    /// Looks up the name the same way as GetElementName, for the previewed element of the current
    /// category.
    /// </summary>
    public string GetCurrentElementName()
    {
        //vraca trenutni aktivan gde je prekinut
        return dressLocalization.VratiMiTekstBezEntera(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].localizationIndex);
    }

    /// <summary>
    /// True when the previewed element is also the applied one.
    /// </summary>
    public bool IsCurrentElementSelected()
    {
        if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].active)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The checks run in order. A reached level means unlocked. An unbought premium element reports
    /// not locked. Any other unbought element with a price of 0 or more reports locked. For
    /// example, at level 2, a non-premium element with unlockAtLvl 4, price 100 and bought false is
    /// locked, and once it is bought it is not.
    /// </summary>
    public bool IsCurrentElementLocked()
    {
        if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return false;
        }
        if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
        {
            return false;
        }
        if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price >= 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A reached, non-zero level gate makes the element selectable unless it is premium without
    /// Konstante.fullGame, or has a price above 0 and is not bought. An element with unlockAtLvl 0,
    /// or one above the player's level, is selectable only once it is bought.
    /// </summary>
    public bool IsCurrentElementSelect()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && !Konstante.fullGame)
            {
                return false;
            }
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return false;
            }
            return true;
        }
        else
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Tests the chest unlock types, not the premium field. A chest element counts as premium only
    /// until it is bought.
    /// </summary>
    public bool IsCurrentElementPremium()
    {
        if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest1
            || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest2
            || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest3)
        {
            if(!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True for an unbought element whose unlock type is a daily bonus from Day5 to Day30.
    /// </summary>
    public bool IsCurrentElementForDialyBonus()
    {
        if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day5
            || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day10
            || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day15
            || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day20
            || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day25
            || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day30)
        {
            if(!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
               return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True for an unbought element that is unlocked by collecting stones.
    /// </summary>
    public bool IsCurrentElementForStones()
    {
        if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.ColecctStones)
        {
            if (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// An element can be bought with its price only when it has a positive price, is not bought
    /// yet, and its non-zero level gate has been reached.
    /// </summary>
    public  bool IsCurrentElementBuyable()
    {
        if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price>0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought
            && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The unlock time is the local clock plus the element's hours, minutes and seconds. For
    /// example, 1 h 30 min started at 10:00 ends at 11:30. The time is saved at once as a ToBinary
    /// string, but the in-progress flag is saved only by SetOnEnd. The list is not checked for an
    /// existing entry, so a second call adds a second entry.
    /// </summary>
    public void SetCurrentElementUnlockingInProgress()
    {
        DateTime newDateForUnlock = DateTime.Now.AddHours(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].hoursUntilUnlock).AddMinutes(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].minutesUntilUnlock).AddSeconds(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].secondsUntilUnlock);
        PlayerPrefs.SetString("unlockingDnevnaTimeC"+getCurrentCategoryIndex().ToString()+"E"+getCurrentElementIndex(getCurrentCategoryIndex()).ToString(), newDateForUnlock.ToBinary().ToString());
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockInProgress = true;
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].timeOfUnlock = newDateForUnlock;
        listForUnlocking.Add(new structForUnlocking(getCurrentCategoryIndex(), getCurrentElementIndex(getCurrentCategoryIndex()), newDateForUnlock));
    }

    /// <summary>
    /// Changes only memory. The flag is saved by SetOnEnd.
    /// </summary>
    public void SetCurrentElementBought()
    {
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought = true;
    }

    /// <summary>
    /// Within the level, the plain price is returned. Above it, each missing level adds 500, capped
    /// at 5000. For example, at level 3 an element with unlockAtLvl 7 and price 200 costs 4*500+200
    /// = 2200, and one with unlockAtLvl 20 is capped at 5000.
    /// </summary>
    public int getCurrentElementPrice()
    {
        if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
        }
        else
        {
            int cena = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
            int lvlOtkl = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
            int razlika = lvlOtkl - Konstante.level;
            int total = (razlika * 500) + cena;
            if (total > 5000)
            {
                total = 5000;
            }
            return total;
         }
    }

    public int getCurrentElementUnlockLvl()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
    }

    /// <summary>
    /// Saves the wall category's current index under "dnevnaActive2" and every color index of
    /// categories 1 to 3, using the same key format as setCurrentColorIndex, then calls Save.
    /// </summary>
    private void SetActiveData()
    {
        PlayerPrefs.SetInt("dnevnaActive2", getCurrentElementIndex(2));
        // i is fixed per loop and only j advances, so each loop walks one category.
        for (int i = 1, j = 0; j < catArray[i].elements.Length; j++) {
            PlayerPrefs.SetInt("colorActiveDnevnaC" + 1 + "E" + j.ToString(), getCurrentColorIndex(1, j));
        }
        for (int i = 2, j = 0; j < catArray[i].elements.Length; j++) {
            PlayerPrefs.SetInt("colorActiveDnevnaC" + 2 + "E" + j.ToString(), getCurrentColorIndex(2, j));
        }
        for (int i = 3, j = 0; j < catArray[i].elements.Length; j++) {
            PlayerPrefs.SetInt("colorActiveDnevnaC" + 3 + "E" + j.ToString(), getCurrentColorIndex(3, j));
        }
        PlayerPrefs.Save();
    }

    

    /// <summary>
    /// Loads the seen flags for each category from the key "DnevnaSeen" plus the category index,
    /// with false as the default for every element.
    /// </summary>
    public void GetNotSeenObj()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] ittemsArray = PlayerPrefsX.GetBoolArray("DnevnaSeen" + i.ToString(), false, catArray[i].elements.Length);
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].seen = ittemsArray[j];
            }
        }
    }

    /// <summary>
    /// Saves the seen flags under the key that GetNotSeenObj reads. It does not call
    /// PlayerPrefs.Save itself.
    /// </summary>
    public void SetNotSeenObj()
    {
        for(int i = 0; i < catArray.Length; i++)
        {
            bool[] itemsArray = new bool[catArray[i].elements.Length];
            for(int j=0; j < catArray[i].elements.Length; j++)
            {
                itemsArray[j] = catArray[i].elements[j].seen;
            }
            PlayerPrefsX.SetBoolArray("DnevnaSeen" + i.ToString(), itemsArray);
        }

    }
    /// <summary>
    /// Writes one bool array per category under "boughtDnevna" plus the category index.
    /// </summary>
    private void SetBoughtElements()
    {
        for(int i = 0; i < catArray.Length; i++)
        {
            bool[] donjiArray = new bool[catArray[i].elements.Length];
            for(int j=0; j < catArray[i].elements.Length; j++)
            {
                donjiArray[j] = catArray[i].elements[j].bought;
            }
            PlayerPrefsX.SetBoolArray("boughtDnevna" + i.ToString(), donjiArray);
        }
    }

    /// <summary>
    /// Reads the bought arrays back with false as the default. OnEnable calls it before
    /// GetUnlockingElements, so a finished timed unlock that sets bought is not overwritten.
    /// </summary>
    private void GetBoughtElements()
    {
        for(int i = 0; i < catArray.Length; i++)
        {
            bool[] itemsArray = PlayerPrefsX.GetBoolArray("boughtDnevna" + i.ToString(), false, catArray[i].elements.Length);
            for(int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].bought = itemsArray[j];
            }
        }
    }

    /// <summary>
    /// Saves only the in-progress flags. Their end times are saved when each unlock starts.
    /// </summary>
    private void SetUnlockingElements()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] donjiArray = new bool[catArray[i].elements.Length];
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                donjiArray[j] = catArray[i].elements[j].unlockInProgress;
            }
            PlayerPrefsX.SetBoolArray("unlockingDnevnaBoolArrayByCat" + i.ToString(), donjiArray);
        }
    }

    /// <summary>
    /// Clears the list first, so calling it again on a later OnEnable does not queue the same
    /// element twice.
    /// </summary>
    private void GetUnlockingElements()
    {
        listForUnlocking.Clear();
        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] itemsArray = PlayerPrefsX.GetBoolArray("unlockingDnevnaBoolArrayByCat" + i.ToString(), false, catArray[i].elements.Length);
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].unlockInProgress = itemsArray[j];
                if (catArray[i].elements[j].unlockInProgress)
                {
                    // A missing time string defaults to the current moment, so such an element
                    // finishes here or at the next poll.
                    long tempStringToLong = Convert.ToInt64(PlayerPrefs.GetString("unlockingDnevnaTimeC" + i.ToString() + "E" + j.ToString(), DateTime.Now.ToBinary().ToString()));
                    DateTime timeOfUnlock = DateTime.FromBinary(tempStringToLong);
                    catArray[i].elements[j].timeOfUnlock = timeOfUnlock;
                    // An unlock whose time has already passed completes at once. Any other is
                    // queued for Update.
                    if (DateTime.Compare(timeOfUnlock, DateTime.Now) < 0)
                    {
                        //mora biti zavrseno otkljucavanje
                        catArray[i].elements[j].bought = true;
                        catArray[i].elements[j].unlockInProgress = false;
                    }
                    else
                    {
                        listForUnlocking.Add(new structForUnlocking(i, j, timeOfUnlock));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Polls only while something is pending, and at most once per second of Time.time.
    /// </summary>
    void Update()
    {
        if (listForUnlocking.Count > 0 && t < Time.time)
        {
            t = Time.time + 1f;
            CheckIfTimePassed();
        }
    }

    void CheckIfTimePassed()
    {
        // Walks backward so that RemoveAt does not shift entries that have not been checked yet.
        for (int i = listForUnlocking.Count - 1; i > -1; i--)
        {
            if (DateTime.Compare(listForUnlocking[i].timeOfUnlock, DateTime.Now) < 0)
            {
                //mora biti zavrseno otkljucavanje
                Debug.Log("proslo je odredjeno vreme u logic skripti");
                // Finished unlocks change only memory here. They are saved by SetOnEnd.
                catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].bought = true;
                catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].unlockInProgress = false;
                listForUnlocking.RemoveAt(i);
            }
        }

    }

    /// <summary>
    /// The price for finishing the current element's timed unlock right away.
    /// </summary>
    public int GetUnlockNowPriceOfCurrentElement()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockNowPrice;
    }

    public bool IsCurrentElementUnlockingAtTheMoment()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockInProgress)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// When nothing is unlocking, returns the current moment, so the time left works out to zero.
    /// </summary>
    public DateTime GetUnlockTimeOfCurrentElement()
    {
        if (IsCurrentElementUnlockingAtTheMoment())
        {
            return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].timeOfUnlock;
        }
        else
        {
            return DateTime.Now;
        }
    }

    /// <summary>
    /// The TimeSpan constructor normalizes overflow, so 0 h 90 min 0 s gives 1 h 30 min.
    /// </summary>
    public TimeSpan GetTotalUnlockTimeOfCurrentElement()
    {
        if (IsCurrentElementUnlockingAtTheMoment())
        {
            TimeSpan newTS = new TimeSpan(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].hoursUntilUnlock, catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].minutesUntilUnlock, catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].secondsUntilUnlock);
            return newTS;
        }
        else
        {
            return new TimeSpan();
        }
    }

    /// <summary>
    /// Completes only unlocks that are queued for the previewed element, and removes every matching
    /// entry. It does not persist the result.
    /// </summary>
    public void ImmediateUnlockOfCurrentElement()
    {
        for (int i = listForUnlocking.Count - 1; i > -1; i--)
        {
            if (getCurrentCategoryIndex() == listForUnlocking[i].categoryIndex && getCurrentElementIndex(getCurrentCategoryIndex()) == listForUnlocking[i].elementIndex)
            {
                //mora biti zavrseno otkljucavanje
                catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].bought = true;
                catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].unlockInProgress = false;
                listForUnlocking.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Order matters. Seen and bought flags load first, then the timed unlocks, which may mark
    /// elements bought. The external-game check comes last and saves the bought arrays it changes.
    /// </summary>
    void OnEnable()
    {
        GetNotSeenObj();
        GetBoughtElements();
        GetUnlockingElements();
        CheckIfExternalGamesInstalled();

    }

    /// <summary>
    /// Asks the object named "Komunikacija" whether the first and second packages in
    /// Konstante.paketiEksternihIgara are installed, and grants the matching items. Without that
    /// object nothing changes.
    /// </summary>
    void CheckIfExternalGamesInstalled()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(Konstante.paketiEksternihIgara[0]))
            {
                SetItemsUnlocked(Konstante.DayType.InstallGame1);
            }
            if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(Konstante.paketiEksternihIgara[1]))
            {
                SetItemsUnlocked(Konstante.DayType.InstallGame2);
            }
        }
        else
        {

        }
    }

   

    /// <summary>
    /// True for an unbought element that is unlocked by installing the first or second external
    /// game.
    /// </summary>
    public bool IsCurrentElementForInstallGame()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame1)
        {
            if (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }
        else if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame2)
        {
            if (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Writes the seen, bought and in-progress flags, then calls PlayerPrefs.Save so all three
    /// reach storage together.
    /// </summary>
    public void SetOnEnd()
    {
        SetNotSeenObj();
        SetBoughtElements();
        SetUnlockingElements();
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Only category 2 does anything. It saves the previewed index, applies it as the active
    /// choice, and saves that element's color. Every other index is a no-op.
    /// </summary>
    public void SetActiveDataForCategory(int categoryIndex)
    {
        switch (categoryIndex)
        {
            case 0:
                break;
            case 1:
                break;
            case 2:
                PlayerPrefs.SetInt("dnevnaActive2", getCurrentElementIndex(2));
                SetElement(categoryIndex, getCurrentElementIndex(2));
                PlayerPrefs.SetInt("colorActiveDnevnaC" + 2 + "E" + getCurrentElementIndex(2), getCurrentColorIndex(2, getCurrentElementIndex(2)));
                break;
            case 3:
                break;
            case 4:
                break;
            default: break;
        }
    }

    /// <summary>
    /// For categories 1 to 3, this restores each element's color index and writes it back through
    /// setCurrentColorIndex. Colorable elements are tinted in order, so the last colorable element
    /// of each category decides its material color until SetElement reapplies category 2. Category
    /// 2 falls back to its active element. If the key is missing and no element is active, the 1000
    /// sentinel makes SetElement throw.
    /// </summary>
    public void GetActiveData()
    {
        for (int i = 1, j = 0; j < catArray[i].elements.Length; j++)
        {
            int defaultIndex = getDefaultColorIndex(i, j);
            setCurrentColorIndex(i, j, PlayerPrefs.GetInt("colorActiveDnevnaC" + 1 + "E" + j.ToString(), defaultIndex));
            if(catArray[i].elements[j].colorable)
            {
                ColorElement(i, j, getCurrentColorIndex(i, j));
            }
        }
        for (int i = 2, j = 0; j < catArray[i].elements.Length; j++)
        {
            int defaultIndex = getDefaultColorIndex(i, j);
            setCurrentColorIndex(i, j, PlayerPrefs.GetInt("colorActiveDnevnaC" + 2 + "E" + j.ToString(), defaultIndex));
            if (catArray[i].elements[j].colorable)
            {
                ColorElement(i, j, getCurrentColorIndex(i, j));
            }
        }
        for (int i = 3, j = 0; j < catArray[i].elements.Length; j++)
        {
            int defaultIndex = getDefaultColorIndex(i, j);
            setCurrentColorIndex(i, j, PlayerPrefs.GetInt("colorActiveDnevnaC" + 3 + "E" + j.ToString(), defaultIndex));
            if (catArray[i].elements[j].colorable)
            {
                ColorElement(i, j, getCurrentColorIndex(i, j));
            }
        }
        // Applies the saved wall choice and marks it active, then refreshes the badge from the
        // restored flags.
        SetElement(2, PlayerPrefs.GetInt("dnevnaActive2", getActiveElementIndex(2)));
        SetNewElementsBadgeMainInterface();
    }

    /// <summary>
    /// Pausing saves nothing. Saving is left to SetOnEnd.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
    }

    /// <summary>
    /// Both arrays are indexed by localizationIndex, so each must be longer than the largest index
    /// any element uses.
    /// </summary>
    public void ChangeLanguage(string[] items, float[] size)
    {
        for(int i = 0; i < catArray.Length; i++)
        {
            for(int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].elementName = items[catArray[i].elements[j].localizationIndex];
                catArray[i].elements[j].localizationSize = size[catArray[i].elements[j].localizationIndex];
            }
        }
    }

    public void SetElementNames()
    {

    }

    /// <summary>
    /// Maps 0 to consoles, 1 to floors and 2 to walls. Every other value, including negatives and
    /// values above 3, maps to carpets.
    /// </summary>
    public TypeOfDressElement ReturnGlobalType(int category)
    {
        if(category == 0)
        {
            return TypeOfDressElement.KonzoleDnevna;
        }
        if (category == 1)
        {
            return TypeOfDressElement.PodoviDnevna;
        }
        if (category == 2)
        {
            return TypeOfDressElement.ZidoviDnevna;
        }
        else
        {
            return TypeOfDressElement.TepisiDnevna;
        }
    }

    /// <summary>
    /// Returns only elements of category 2 whose unlockAtLvl equals the given level, each tagged
    /// with its name index, name size and the type from ReturnGlobalType.
    /// </summary>
    public List<LevelElement> ReturnElementsOnLevel(int level)
    {
        List<LevelElement> listTemp = new List<LevelElement>();

        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                if (catArray[i].elements[j].unlockAtLvl == level)
                {
                    if(i == 2)
                    {
                        LevelElement tempLevelElement = new LevelElement();
                        tempLevelElement.level = level;
                        tempLevelElement.nameOfElementIndex = catArray[i].elements[j].localizationIndex;
                        tempLevelElement.sizeOfName = catArray[i].elements[j].localizationSize;
                        tempLevelElement.typeOfElement = ReturnGlobalType(i);
                        listTemp.Add(tempLevelElement);
                    }
                }
            }
        }

        return listTemp;

    }

    /// <summary>
    /// This is a class, so list entries are references. An entry points to an element only through
    /// its two indices, so reordering catArray or its elements while an unlock is pending would
    /// move it to another element.
    /// </summary>
    public class structForUnlocking
    {
        public int categoryIndex;
        public int elementIndex;
        public DateTime timeOfUnlock;

        public structForUnlocking(int catIndex, int elIndex, DateTime toUnlock)
        {
            categoryIndex = catIndex;
            elementIndex = elIndex;
            timeOfUnlock = toUnlock;
        }
    }
}
