/*
 * Keeps a catalogue of kitchen decor, organised as inspector-configured categories of elements,
 * and controls which element is previewed, which one is applied, and how the wall and Stoljnak
 * materials get their texture, tiling and palette colour. Each element's seen, bought and
 * unlockInProgress flags are loaded from PlayerPrefs in OnEnable and written back by SetOnEnd.
 * Colour indices and category 3's active element are stored under separate keys by GetActiveData,
 * setCurrentColorIndex and SetActiveDataForCategory. Browsing moves each element's current flag
 * through ViewElement, and most query methods then read the element chosen by
 * getCurrentCategoryIndex and getCurrentElementIndex, so a category must have been viewed before
 * it is queried. Timed unlocks sit in listForUnlocking, which Update polls once a second, marking
 * each entry bought when its time has passed.
 */
using System.Collections.Generic;
using UnityEngine;
using Malee;
using System;

/// <summary>
/// Several methods use fixed category indices (0, 2, 3 and 4, with 3 treated specially), so the
/// order of catArray in the inspector is part of the contract.
/// </summary>
public class DecorKuhinja : MonoBehaviour
{


    /// <summary>
    /// One inspector group of elements; categoryType decides which branch ViewElement takes when an
    /// element of this group is shown.
    /// </summary>
    [Serializable]
    public class Category
    {
        public string categoryName;

        /// <summary>
        /// In ViewElement, Zid swaps the wall material and toggles KuhElement/KuhProzor. Elementi
        /// and Prozor toggle Object1. Any other type takes the material path, and that path only
        /// changes anything for Zid or Stoljnak.
        /// </summary>
        public enum Type { Frizideri, Elementi, Zid, Stoljnak, Prozor };

        /// <summary>
        /// Selects the rendering branch for every element in this category; the per-element flags
        /// colorable, materialID and the object references must match the branch chosen.
        /// </summary>
        public Type categoryType;

        [Reorderable]
        public ElementList elements;

        public bool colorableSimple;
        public int paletteIndex;
    }

    /// <summary>
    /// Concrete subclass of the Malee ReorderableArray, so the element list can be declared as a
    /// serialized field; the code reads it only through Length and the indexer.
    /// </summary>
    [Serializable]
    public class ElementList : ReorderableArray<Element>
    {
    }

    /// <summary>
    /// Per-element configuration together with runtime state. Only seen, bought and
    /// unlockInProgress are persisted as flags; current and active live in memory only.
    /// </summary>
    [Serializable]
    public class Element
    {


        public string elementName;
        /// <summary>
        /// Only UnlockElement sets this; the lock checks in this class look at bought, unlockAtLvl,
        /// price and premium instead.
        /// </summary>
        public bool unlocked;
        public bool bought;
        /// <summary>
        /// Persisted per category under "KuhinjaSeen" plus the category index. ViewElement sets it
        /// once the element has been looked at and qualifies, and it drives the unseen counts.
        /// </summary>
        public bool seen;
        /// <summary>
        /// Consumed one element at a time by ViewNextNewElement, which clears it before showing
        /// that element.
        /// </summary>
        public bool boolNew;
        /// <summary>
        /// Marks the applied choice; SetActiveProp keeps exactly one active element per category.
        /// </summary>
        public bool active;
        /// <summary>
        /// Marks the previewed element; ViewElement clears it on every element of the category and
        /// then sets it on the one shown.
        /// </summary>
        public bool current;
        public bool premium;
        /// <summary>
        /// How the element is obtained. It is compared against Konstante.DayType values such as
        /// Level1, the chest, sticker, install-game and day reward types.
        /// </summary>
        public Konstante.DayType tipOtklj;
        /// <summary>
        /// Level gate. A value of 0 means "not level gated": such elements count as unseen only
        /// once bought, and they never satisfy the "unlockAtLvl != 0" accessibility tests.
        /// </summary>
        public int unlockAtLvl;
        /// <summary>
        /// Base price. getCurrentElementPrice adds a surcharge when the player is below
        /// unlockAtLvl.
        /// </summary>
        public int price;


        public bool materialChange;
        public Material mat;
        /// <summary>
        /// Appended to the resource path to build the texture name; for example, 7 on a Zid element
        /// loads "MenjanjeSoba/PaterniZidKuhinja/7".
        /// </summary>
        public int materialID;
        /// <summary>
        /// Tiling applied as mainTextureScale by ChangeMaterialForCategory.
        /// </summary>
        public MaterialProps materialElements;

        public bool simpleObjects;
        public GameObject Object1;
        public GameObject Object2;
        

        public bool colorable;
        public int currentColorIndex;
        public int defaultColorIndex;
        public int localizationIndex;
        /// <summary>
        /// Defaults to 1 and is overwritten from the size array in ChangeLanguage.
        /// </summary>
        public float localizationSize=1;

        /// <summary>
        /// Read when a Zid element is viewed, so choosing a wall also sets the Stoljnak texture
        /// from the Stoljnak resource folder.
        /// </summary>
        public int Stolnjak_Mat_ID;
        public MaterialProps Stolnjak_Tiling;

        /// <summary>
        /// Zid elements need both KuhElement and KuhProzor assigned, because ViewElement calls
        /// SetActive on these two objects for every element in a Zid category.
        /// </summary>
        public GameObject KuhElement;
        public GameObject KuhProzor;

        /// <summary>
        /// Set by SetCurrentElementUnlockingInProgress and cleared when the timer expires or the
        /// unlock is bought; it is persisted per category as a bool array.
        /// </summary>
        public bool unlockInProgress;
        public int unlockNowPrice;
        /// <summary>
        /// Hours, minutes and seconds are added to DateTime.Now to get timeOfUnlock, and they also
        /// form the total duration returned by GetTotalUnlockTimeOfCurrentElement.
        /// </summary>
        public int hoursUntilUnlock;
        public int minutesUntilUnlock;
        public int secondsUntilUnlock;
        /// <summary>
        /// Absolute local time at which the element becomes bought; it is restored from a
        /// PlayerPrefs string on enable.
        /// </summary>
        public DateTime timeOfUnlock;

    }

  
    /// <summary>
    /// Tiling pair used as a texture scale.
    /// </summary>
    [Serializable]
    public class MaterialProps
    {
        public float xTiling;
        public float yTiling;
        public string pathToResource;
    }

    /// <summary>
    /// Single shared palette. Colour indices stored on elements index straight into list, so each
    /// index must stay below list.Length.
    /// </summary>
    [Serializable]
    public class ColoringPalette
    {

        public string name;
        public Color[] list;


    }
   
    /// <summary>
    /// Shared material whose texture, tiling and colour are changed in place, so every renderer
    /// using it changes together.
    /// </summary>
    public Material ZidoviMat;

    [Space(5)]
    public Material StoljnakMat;


    /// <summary>
    /// Folders under a Resources folder; the numeric ID is appended as the file name, with no
    /// extension.
    /// </summary>
    private string pathToResourcesZidovi = "MenjanjeSoba/PaterniZidKuhinja/";
    private string pathToResourcesStoljnaci = "MenjanjeSoba/PaterniStoljnaci/";


    /// <summary>
    /// Category most recently shown by ViewElement. getCurrentCategoryIndex returns it, and every
    /// "current element" query depends on it.
    /// </summary>
    private int currentCategoryIndex;

    [Space(10)]
    public Category[] catArray;

    public ColoringPalette palette;


    public GameObject MainDressUpBadge;
    public TextMesh newElementsCountBadge;

    public DressUpLocalization dressLocalization;

    /// <summary>
    /// Pending timed unlocks. GetUnlockingElements rebuilds it,
    /// SetCurrentElementUnlockingInProgress appends to it, and CheckIfTimePassed and
    /// ImmediateUnlockOfCurrentElement drain it.
    /// </summary>
    public List<structForUnlocking> listForUnlocking = new List<structForUnlocking>();

    private bool start = true;
  
    public bool ExecuteInThisScene = true;

    /// <summary>
    /// Reads the current element's tipOtklj: Chest1 gives 1, Chest2 gives 2, and every other type,
    /// chest or not, gives 3.
    /// </summary>
    public int VratiTipKovcega()
    {
        int cat = getCurrentCategoryIndex();
        int el= getCurrentElementIndex(cat);
        if(catArray[cat].elements[el].tipOtklj==Konstante.DayType.Chest1)return 1;
        if(catArray[cat].elements[el].tipOtklj==Konstante.DayType.Chest2)return 2;
        return 3;
    }

    /// <summary>
    /// Sums the per-category unseen counts; for example, counts [2,0,1,0,3] give 6.
    /// </summary>
    public int CountNewElements()
    {
        List<int> categoryElementCountsForNewElements = GetCategoryIndecesAndElementsNumberForUnseenElements();

        int maxNumberOfElemets=0;

        for(int i=0; i< categoryElementCountsForNewElements.Count; i++)
        {
            maxNumberOfElemets = maxNumberOfElemets + categoryElementCountsForNewElements[i];
        }

        return maxNumberOfElemets;
    }

    /// <summary>
    /// Uses the same sum as CountNewElements. The badge object is hidden at zero, but the text is
    /// still written, so it reads "0" while hidden.
    /// </summary>
    public void SetNewElementsBadgeMainInterface()
    {
        List<int> categoryElementCountsForNewElements = GetCategoryIndecesAndElementsNumberForUnseenElements();

        int maxNumberOfElemets = 0;

        for (int i = 0; i < categoryElementCountsForNewElements.Count; i++)
        {
            maxNumberOfElemets = maxNumberOfElemets + categoryElementCountsForNewElements[i];
        }

        if (maxNumberOfElemets == 0)
        {

            MainDressUpBadge.SetActive(false);
        }
        else
        {
            MainDressUpBadge.SetActive(true);
        }

        newElementsCountBadge.text = maxNumberOfElemets.ToString();
    }

    /// <summary>
    /// Returns one count per category, indexed like catArray.
    /// </summary>
    public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements()
    {
        List<int> categoryElementCountsForNewElements = new List<int>();
        // Pre-fills zeros so that the assignment by category index below is in range.
        for (int i = 0; i < catArray.Length; i++)
        {
            categoryElementCountsForNewElements.Add(0);
        }

        for (int j = 0; j < catArray.Length; j++)
        {
            int numberOfElements = 0;
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                // An element counts if it is unseen and either level-gated above 1 with the level
                // reached, or ungated (0) and already bought. For example, at level 5 an unseen
                // element with unlockAtLvl 3 counts, one with unlockAtLvl 1 never counts here, and
                // one with unlockAtLvl 0 counts only if bought.
                if (catArray[j].elements[i].seen == false && Konstante.level >= catArray[j].elements[i].unlockAtLvl && catArray[j].elements[i].unlockAtLvl > 1)
                {
                    numberOfElements++;
                }
                else if (catArray[j].elements[i].unlockAtLvl == 0 && catArray[j].elements[i].seen == false && catArray[j].elements[i].bought)
                {
                  
                    numberOfElements++;
                }



            }
            categoryElementCountsForNewElements[j] = numberOfElements;
        }

        return categoryElementCountsForNewElements;
    }

    /// <summary>
    /// Counts elements that are already seen, plus unseen ones that would count as unseen but with
    /// a threshold of 1 instead of 2 for level-gated elements. For example, an unseen unlockAtLvl 1
    /// element at level 1 is counted here but not by
    /// GetCategoryIndecesAndElementsNumberForUnseenElements.
    /// </summary>
    public int BrojAktvnihElemenata(int kategorija)
    {
        int pom = 0;

        for (int j = 0; j < catArray[kategorija].elements.Length; j++)
        {

                if (catArray[kategorija].elements[j].seen == false && Konstante.level >= catArray[kategorija].elements[j].unlockAtLvl && catArray[kategorija].elements[j].unlockAtLvl >=1)
                {
                    pom++;
                }
                else if (catArray[kategorija].elements[j].unlockAtLvl == 0 && catArray[kategorija].elements[j].seen == false && catArray[kategorija].elements[j].bought)
                {

                  pom++;
                }
                else if (catArray[kategorija].elements[j].seen == true )
                {

                    pom++;
                }
        }

        return pom;
    }





    /// <summary>
    /// Indices, in ascending order, of elements still flagged boolNew in the category.
    /// </summary>
    public List<int> getNewElements(int categoryIndex)
    {




        List<int> elementIndexList = new List<int>();

        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (catArray[categoryIndex].elements[i].boolNew)
            {
                elementIndexList.Add(i);
            }

        }

        return elementIndexList;
    }

    /// <summary>
    /// Same selection rule as GetCategoryIndecesAndElementsNumberForUnseenElements, but returns the
    /// matching indices of one category instead of a count.
    /// </summary>
    public List<int> getUnseenElements(int categoryIndex)
    {




        List<int> elementIndexList = new List<int>();

        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (catArray[categoryIndex].elements[i].seen == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl>1)
            {
               
                elementIndexList.Add(i);
            }
            else  if (catArray[categoryIndex].elements[i].unlockAtLvl == 0 && catArray[categoryIndex].elements[i].seen == false && catArray[categoryIndex].elements[i].bought )
            {
               

                elementIndexList.Add(i);
            }
        }

        return elementIndexList;
    }

    public int getElementPrice(int categoryIndex, int elementIndex)
    {
        return catArray[categoryIndex].elements[elementIndex].price;
    }

    /// <summary>
    /// Sets only the unlocked flag; it does not touch bought and does not persist anything.
    /// </summary>
    public void UnlockElement(int categoryIndex, int elementIndex)
    {
        catArray[categoryIndex].elements[elementIndex].unlocked = true;
    }

    /// <summary>
    /// ViewElement must run first: it applies the visuals and moves current, and then SetActiveProp
    /// records the same index as the applied choice.
    /// </summary>
    public void SetElement(int categoryIndex, int elementIndex)
    {
        ViewElement(categoryIndex, elementIndex);


        SetActiveProp(categoryIndex, elementIndex);
    }

    /// <summary>
    /// Clears active on every element and then sets it on one, so a category never holds two active
    /// elements after this call.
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
    /// Re-applies the active element's visuals in every category. As a side effect, current moves
    /// to the active element and currentCategoryIndex ends on the last category that has one.
    /// </summary>
    public void ResetElements()
    {
        for (int j = 0; j < catArray.Length; j++)
        {
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                if (catArray[j].elements[i].active)
                {
                    ViewElement(j, i);
                }
            }
        }

    }

    /// <summary>
    /// Saves and restores currentCategoryIndex because each ViewElement call overwrites it; without
    /// that, the caller's category would stop being "current".
    /// </summary>
    public void ResetOtherElements(int exceptThisCat)
    {
        int savedCategoryIndex = currentCategoryIndex;

        for (int j = 0; j < catArray.Length; j++)
        {
            if (j != exceptThisCat)
            {
                for (int i = 0; i < catArray[j].elements.Length; i++)
                {
                    if (catArray[j].elements[i].active)
                    { 
                        ViewElement(j, i);
                    }
                }
            }
        }
        currentCategoryIndex = savedCategoryIndex;
    }

    /// <summary>
    /// Walks every index so that current can be cleared on all elements. The visual work and the
    /// seen update happen only at elementIndex.
    /// </summary>
    public void ViewElement(int categoryIndex, int elementIndex)
    {





        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {

            if (i == elementIndex)//ako je izabran pogledaj ga kako izgleda
            {
                // Wall branch: swaps the wall texture and colour, shows this element's KuhElement
                // and KuhProzor, and also re-textures the Stoljnak material.
                if (catArray[categoryIndex].categoryType == Category.Type.Zid)
                {
                    ChangeMaterialForCategory(categoryIndex, elementIndex);

                    // Colorable elements take their stored palette index; the rest are reset to
                    // white so an earlier tint does not carry over.
                    if (catArray[categoryIndex].elements[elementIndex].colorable)
                    {

                        ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));
                    }
                    else
                    {
                        ColorElementToWhite(categoryIndex, elementIndex);
                    }

                    // Hides both objects of every element first, then shows the chosen pair,
                    // leaving exactly one pair visible.
                    for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
                    {
                       
                        catArray[categoryIndex].elements[j].KuhElement.SetActive(false);
                        catArray[categoryIndex].elements[j].KuhProzor.SetActive(false);
                    }
                    catArray[categoryIndex].elements[elementIndex].KuhElement.SetActive(true);
                    catArray[categoryIndex].elements[elementIndex].KuhProzor.SetActive(true);

                    StoljnakMat.mainTexture = Resources.Load(pathToResourcesStoljnaci + catArray[categoryIndex].elements[elementIndex].Stolnjak_Mat_ID.ToString()) as Texture2D;
                 
                    // Both axes of the Stoljnak scale take Stolnjak_Tiling.yTiling.
                    StoljnakMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].Stolnjak_Tiling.yTiling, catArray[categoryIndex].elements[elementIndex].Stolnjak_Tiling.yTiling);

                }
                else if (catArray[categoryIndex].categoryType == Category.Type.Elementi || catArray[categoryIndex].categoryType == Category.Type.Prozor)//ako su kuhinjski elementi
                {

                    // Elementi and Prozor categories show exactly one Object1, so every element
                    // there needs Object1 assigned.
                    for(int j = 0; j < catArray[categoryIndex].elements.Length; j++)
                    {
                        catArray[categoryIndex].elements[j].Object1.SetActive(false);

                    }

                    catArray[categoryIndex].elements[elementIndex].Object1.SetActive(true);
                    
                }
                else
                {
                    // Remaining types. ChangeMaterialForCategory and the colour methods act only
                    // on Zid and Stoljnak, so here only a Stoljnak category gets a visual change.
                    ChangeMaterialForCategory(categoryIndex, elementIndex);

                    if (catArray[categoryIndex].elements[elementIndex].colorable)
                    {
                       
                        ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));
                    }
                    else
                    {
                        ColorElementToWhite(categoryIndex, elementIndex);
                    }
                }
               
                currentCategoryIndex = categoryIndex;



                // Seen is set only when the level gate is reached and the element is either a
                // Level1 type or already bought. For example, viewing an unbought Chest1 element
                // leaves it unseen, so it keeps counting in the badge once bought.
                if (catArray[categoryIndex].elements[i].seen == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl)
                {
                    if (catArray[categoryIndex].elements[i].tipOtklj == Konstante.DayType.Level1 ||
                        catArray[categoryIndex].elements[i].bought == true)
                    {
                        catArray[categoryIndex].elements[i].seen = true;
                    }
                }






            }
            // Runs for every index, including the chosen one, so the assignment after the loop
            // must stay after it.
            catArray[categoryIndex].elements[i].current = false;
         

        }

        catArray[categoryIndex].elements[elementIndex].current = true;

       
     

        // Frees assets that no longer have references, such as a texture replaced by the swap
        // above.
        Resources.UnloadUnusedAssets();

    }

    /// <summary>
    /// Colours the shared material only for Zid and Stoljnak categories; for any other type the
    /// call does nothing. palletteColorIndex must be within palette.list.
    /// </summary>
    public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex)
    {
        if (catArray[categoryIndex].categoryType == Category.Type.Zid)
        {
            ZidoviMat.color = palette.list[palletteColorIndex];
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Stoljnak)
        {
            Debug.Log("boji: "+ palletteColorIndex);
            StoljnakMat.color = palette.list[palletteColorIndex];
        }
    }

    /// <summary>
    /// Always returns false.
    /// </summary>
    public bool ReturnIsColorableElement()
    {
     return false;
    }

    /// <summary>
    /// Same type dispatch as ColorElement, but it sets white instead of a palette entry.
    /// </summary>
    public void ColorElementToWhite(int categoryIndex, int elementIndex)
    {
        if (catArray[categoryIndex].categoryType == Category.Type.Zid)
        {

            ZidoviMat.color = Color.white;
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Stoljnak)
        {
            StoljnakMat.color = Color.white;
        }


    }


    /// <summary>
    /// Zid and Stoljnak load their texture by materialID from separate folders. Resources.Load
    /// returns null for a missing name, and the "as Texture2D" cast then leaves the material
    /// without a texture.
    /// </summary>
    private void ChangeMaterialForCategory(int categoryIndex, int elementIndex)
    {
        if (catArray[categoryIndex].categoryType == Category.Type.Zid)// ako je kategorija zid promeni samo mu texturu
        {
            // Example: materialID 4 with tiling (2, 3) loads ".../PaterniZidKuhinja/4" and scales
            // it 2 by 3.
            ZidoviMat.mainTexture = Resources.Load(pathToResourcesZidovi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            ZidoviMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);//podesi tajling
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Stoljnak)
        {
            StoljnakMat.mainTexture = Resources.Load(pathToResourcesStoljnaci + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            // The Stoljnak scale uses yTiling for both axes here as well.
            StoljnakMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.yTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);//podesi tajling
        }

    }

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
    /// Updates memory and writes the key immediately, for example "colorActiveKuhinjaC3E2" for
    /// category 3, element 2. PlayerPrefs.Save is left to other methods.
    /// </summary>
    public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex)
    {
        catArray[categoryIndex].elements[elementIndex].currentColorIndex = colorIndex;


        PlayerPrefs.SetInt("colorActiveKuhinjaC" + categoryIndex.ToString() + "E" + elementIndex.ToString(), colorIndex);
    }

    /// <summary>
    /// All three length getters ignore their argument and return the single palette's length.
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
    /// True for chest, sticker collection, install-game and DayN reward types. The Next/Prev
    /// fallback scans use it so they can land on such elements even when they are neither bought
    /// nor seen.
    /// </summary>
    private bool IsElementGetNotOnLevel(int cat, int index)
    {
        if (
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest1 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest2||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest3||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection1||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection2 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection3 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection4 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection5 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.InstallGame1||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.InstallGame2 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day5 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day10 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day15 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day20 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day25 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day30
              )
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Wraps past the end; for example, with 5 elements, current 4 gives 0. With no current
    /// element, getCurrentElementIndex returns 1000, so 1001 also wraps to 0.
    /// </summary>
    public int getNextElementIndex(int categoryIndex)
    {

        int pomIndex = getCurrentElementIndex(categoryIndex) + 1;
        
        
        if (pomIndex > catArray[categoryIndex].elements.Length - 1) { pomIndex = 0; }
        if (pomIndex < 0) { pomIndex = catArray[categoryIndex].elements.Length - 1; }

        return pomIndex;
    }

    /// <summary>
    /// Wraps below zero; with 5 elements, current 0 gives 4. With no current element, 999 exceeds
    /// the last index and becomes 0.
    /// </summary>
    public int getPreviousElementIndex(int categoryIndex)
    {

        int pomIndex = getCurrentElementIndex(categoryIndex) - 1;
        if (pomIndex < 0) { pomIndex = catArray[categoryIndex].elements.Length - 1; }
        if (pomIndex > catArray[categoryIndex].elements.Length - 1) { pomIndex = 0; }

        return pomIndex;
    }

    /// <summary>
    /// Builds a new array holding the palette colours in order; elementIndex only feeds the length
    /// getter, which ignores it.
    /// </summary>
    public Color[] getColorsForElement(int categoryIndex, int elementIndex)
    {
        Color[] cols = new Color[getColorPaletteLengthForCurrentElement(elementIndex)];

        for (int i = 0; i < getColorPaletteLengthForCurrentElement(elementIndex); i++)
        {
            cols[i] = palette.list[i];
        }

        return cols;
    }

    /// <summary>
    /// Shows only the first boolNew element and clears its flag, so repeated calls step through the
    /// new elements in index order.
    /// </summary>
    public void ViewNextNewElement(int categoryIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (catArray[categoryIndex].elements[i].boolNew)
            {
                catArray[categoryIndex].elements[i].boolNew = false;
                ViewElement(categoryIndex, i);//POJAVISE SE NA EKRANU
                return;
            }

        }
    }

    /// <summary>
    /// Uses the same unseen rule as getUnseenElements and shows the first match, if any. It does
    /// not clear seen itself; ViewElement decides that.
    /// </summary>
    public void ViewNextUnseenElement(int categoryIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (catArray[categoryIndex].elements[i].seen == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl>1)
            {
                ViewElement(categoryIndex, i);
                return;
            }
            else if (catArray[categoryIndex].elements[i].unlockAtLvl == 0 && catArray[categoryIndex].elements[i].seen == false && catArray[categoryIndex].elements[i].bought)
            {
                ViewElement(categoryIndex, i);
                return;
            }
        }
    }

    /// <summary>
    /// Picks the next element to preview. If the wrapped next element is level-locked while the
    /// current one is reachable, it shows that locked element. If the next element is accessible
    /// (gated and reached, seen, bought or unlocking), it shows it. Otherwise it scans forward.
    /// </summary>
    public void ViewNextElement(int categoryIndex)
    {

        int pom1 = getCurrentElementIndex(categoryIndex);
        
        
        int pomIndex = getCurrentElementIndex(categoryIndex) + 1;


        if (pomIndex > catArray[categoryIndex].elements.Length - 1) { pomIndex = 0; }
        if (pomIndex < 0) { pomIndex = catArray[categoryIndex].elements.Length - 1; }

        // Shows the first locked element right after a reachable one, so the player can see what
        // comes at a higher level.
        if (catArray[categoryIndex].elements[pomIndex].unlockAtLvl> Konstante.level && catArray[categoryIndex].elements[getCurrentElementIndex(categoryIndex)].unlockAtLvl <= Konstante.level)
        {
            ViewElement(categoryIndex, pomIndex);
            return;
        }
        else if ((catArray[categoryIndex].elements[pomIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements[pomIndex].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[pomIndex].seen == true || catArray[categoryIndex].elements[pomIndex].bought == true || catArray[categoryIndex].elements[pomIndex].unlockInProgress)
        {
            pom1 = pomIndex;
        }
        else
        {
            // notFound ends true when the forward scan finds a bought or seen element, and founded
            // then holds its index.
            bool notFound = false;
            int founded = 0;
            // The scans run from the candidate to the end of the list without wrapping. Example: 6
            // elements, current 1, element 2 is ungated and unowned, element 3 is neither bought
            // nor seen, element 4 is bought; this shows element 4.
            for (int i = pomIndex; i < catArray[categoryIndex].elements.Length; i++)
            {
                if ( catArray[categoryIndex].elements[i].bought == true || catArray[categoryIndex].elements[i].seen == true)
                {
                    founded = i;
                    notFound = true;
                    break;
                }
            }
            if (notFound == false)
            {
                // If nothing is bought or seen ahead, it takes the first accessible or reward-type
                // element; when there is none, it falls back to index 0.
                int pomIndexForOpen = 0;
                for (int i = pomIndex; i < catArray[categoryIndex].elements.Length; i++)
                {

                    if((catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level)
                        || catArray[categoryIndex].elements[i].seen == true 
                        || catArray[categoryIndex].elements[i].bought == true
                        || catArray[categoryIndex].elements[i].unlockInProgress == true
                        || IsElementGetNotOnLevel(categoryIndex, i))
                    {
                        pomIndexForOpen = i;break;
                    }
                }

                pomIndex = pomIndexForOpen;
                pom1 = pomIndex;
            }
            else
            {
                pomIndex = founded;
                pom1 = pomIndex;
            }


        }
        ViewElement(categoryIndex, pom1);//ako se dodirne neki element on se prikazuje

    }

    /// <summary>
    /// Picks the previous element to preview. If the wrapped previous element's level is reached (0
    /// included), it shows it. Otherwise it looks backwards for a locked element whose predecessor
    /// is reachable, keeping pomIndex2 one step behind pomIndex.
    /// </summary>
    public void ViewPrevElement(int categoryIndex)
    {
        int pom1 = getCurrentElementIndex(categoryIndex);
        
        
        int pomIndex = getCurrentElementIndex(categoryIndex) - 1;


        if (pomIndex < 0) { pomIndex = catArray[categoryIndex].elements.Length - 1; }
        if (pomIndex > catArray[categoryIndex].elements.Length - 1) { pomIndex = 0; }


        int pomIndex2 = pomIndex - 1;

        if (pomIndex2 < 0) { pomIndex2 = catArray[categoryIndex].elements.Length - 1; }
        if (pomIndex2 > catArray[categoryIndex].elements.Length - 1) { pomIndex2 = 0; }

        if (catArray[categoryIndex].elements[pomIndex].unlockAtLvl <= Konstante.level )
        {
            ViewElement(categoryIndex, pomIndex);
            return;
        }
        else
        {
            int brojac = 0;

            if (catArray[categoryIndex].elements[pomIndex].unlockAtLvl > Konstante.level && catArray[categoryIndex].elements[pomIndex2].unlockAtLvl <= Konstante.level)
            {
                ViewElement(categoryIndex, pomIndex);
                return;
            }

            // Walks back at most Length-1 steps with both indices wrapping. Example: 4 elements,
            // level 3, unlockAtLvl [1,1,5,6], current 0. The candidates are 3 (with 2 before it)
            // and then 2 (with 1 before it), so element 2 is shown.
            while (brojac < catArray[categoryIndex].elements.Length - 1)
            {
                brojac++;

                pomIndex--;
                if (pomIndex < 0) { pomIndex = catArray[categoryIndex].elements.Length - 1; }

                pomIndex2--;
                if (pomIndex2 < 0) { pomIndex2 = catArray[categoryIndex].elements.Length - 1; }

                if (catArray[categoryIndex].elements[pomIndex].unlockAtLvl > Konstante.level && catArray[categoryIndex].elements[pomIndex2].unlockAtLvl <= Konstante.level)
                {
                    ViewElement(categoryIndex, pomIndex);
                    return;
                }
            }
            if (catArray[categoryIndex].elements[pomIndex].unlockAtLvl > Konstante.level && catArray[categoryIndex].elements[pomIndex2].unlockAtLvl <= Konstante.level)
            {
                
                ViewElement(categoryIndex, pomIndex);
                return;
            }

        }
        // Reached only when no locked-after-reachable pair exists; pomIndex is then wherever the
        // backward walk stopped.
        if ((catArray[categoryIndex].elements[pomIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements[pomIndex].unlockAtLvl <= Konstante.level) ||catArray[categoryIndex].elements[pomIndex].seen == true  || catArray[categoryIndex].elements[pomIndex].bought == true || catArray[categoryIndex].elements[pomIndex].unlockInProgress)
        {
            pom1 = pomIndex;
        }
        else
        {
            bool notFound = false;
            int founded = 0;
            // This scan goes down to index 1, and the second scan goes down to index 0. When
            // nothing matches in either, index 0 is shown.
            for (int i = pomIndex; i > 0; i--)
            {
                if (catArray[categoryIndex].elements[i].bought == true || catArray[categoryIndex].elements[i].seen == true)
                {
                    founded = i;
                    notFound = true;
                    break;
                }
            }
            if (notFound == false)
            {
                int pomIndexForOpen = 0;
                for (int i = pomIndex; i >= 0; i--)
                {
                    if ((catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level)
                        || catArray[categoryIndex].elements[i].seen == true
                        || catArray[categoryIndex].elements[i].bought == true
                        || catArray[categoryIndex].elements[i].unlockInProgress == true
                        || IsElementGetNotOnLevel(categoryIndex, i))
                    {
                        pomIndexForOpen = i; break;
                    }
                }

                pomIndex = pomIndexForOpen;
                pom1 = pomIndex;
            }
            else
            {
                pomIndex = founded;
                pom1 = pomIndex;
            }
        }

        ViewElement(categoryIndex, pom1);

    }


    /// <summary>
    /// Marks every element of the given reward type as bought in all categories, then writes the
    /// bought arrays. It does not call PlayerPrefs.Save.
    /// </summary>
    public void SetItemsUnlocked(Konstante.DayType kojiDan)
    {
        for (int j = 0; j < catArray.Length; j++)
        {
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                if (catArray[j].elements[i].tipOtklj == kojiDan) { catArray[j].elements[i].bought = true; }

            }
        }

        SetBoughtElements();
    }

    /// <summary>
    /// Changes memory only; the state reaches PlayerPrefs when SetItemsUnlocked or SetOnEnd writes
    /// the bought arrays.
    /// </summary>
    public void UnlockAllElementsForTesting()
    {
        for (int j = 0; j < catArray.Length; j++)
        {
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                catArray[j].elements[i].bought = true;
            }
        }
    }

    /// <summary>
    /// Returns the first element flagged current, or 1000 when none is.
    /// </summary>
    public int getCurrentElementIndex(int categoryIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (catArray[categoryIndex].elements[i].current)
            {
                return i;
            }
        }
        return 1000;
    }

    /// <summary>
    /// Returns the first element flagged active, or 1000 when none is; GetActiveData uses this as
    /// the default for category 3.
    /// </summary>
    public int getActiveElementIndex(int categoryIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (catArray[categoryIndex].elements[i].active)
            {
                return i;
            }
        }
        return 1000;
    }

    /// <summary>
    /// Looks the name up in dressLocalization by the element's localizationIndex.
    /// </summary>
    public string GetElementName(int categoryIndex, int elementIndex)
    {
        return dressLocalization.VratiMiTekstBezEntera(catArray[categoryIndex].elements[elementIndex].localizationIndex);
    }

    public string GetCurrentElementName()
    {
        return dressLocalization.VratiMiTekstBezEntera(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].localizationIndex);
    }

    public bool IsCurrentElementSelected()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].active) return true;
        return false;
    }

    /// <summary>
    /// Checks run in order: level reached means not locked, and premium and unbought means not
    /// locked. After that, an unbought element with a price of 0 or more is locked. Example:
    /// unlockAtLvl 8 at level 5, price 0, not premium, unbought returns true.
    /// </summary>
    public bool IsCurrentElementLocked()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level) return false;
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false) return false;
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price >= 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false) return true;
        return false;
    }

    /// <summary>
    /// For gated elements whose level is reached, it refuses premium elements outside the full game
    /// and unbought elements with a positive price, and accepts the rest. Ungated or
    /// not-yet-reached elements are selectable only when bought.
    /// </summary>
    public bool IsCurrentElementSelect()
    {


        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && !Konstante.fullGame) return false;
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false) return false;

            return true;
        }
        else
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == true) return true;
        }



        return false;
    }

    /// <summary>
    /// True only for unbought Chest1, Chest2 or Chest3 elements.
    /// </summary>
    public bool IsCurrentElementPremium()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest1 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest2 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest3 )
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false ) return true;
        }
        return false;
    }
    /// <summary>
    /// True only for unbought Day5 to Day30 reward elements.
    /// </summary>
    public bool IsCurrentElementForDialyBonus()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day5 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day10 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day15 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day20 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day25 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day30)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false) return true;
        }
        return false;
    }

    /// <summary>
    /// True only for an unbought ColecctStones element.
    /// </summary>
    public bool IsCurrentElementForStones()
    {

        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.ColecctStones)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false) return true;
        }
        return false;
    }


    /// <summary>
    /// Buyable means a positive price, not bought, and a non-zero level gate that is reached.
    /// </summary>
    public bool IsCurrentElementBuyable()
    {

        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl!=0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level) return true;
        return false;
    }

    /// <summary>
    /// Due time is now plus the element's hours, minutes and seconds; for example, 2, 30 and 0 give
    /// a time two and a half hours ahead. It is stored with DateTime.ToBinary under
    /// "unlockingKuhinjaTimeC{cat}E{el}" and restored by GetUnlockingElements.
    /// </summary>
    public void SetCurrentElementUnlockingInProgress()
    {
        DateTime newTime = DateTime.Now.AddHours(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].hoursUntilUnlock).AddMinutes(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].minutesUntilUnlock).AddSeconds(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].secondsUntilUnlock);



        PlayerPrefs.SetString("unlockingKuhinjaTimeC" + getCurrentCategoryIndex().ToString() + "E" + getCurrentElementIndex(getCurrentCategoryIndex()).ToString(), newTime.ToBinary().ToString());
        // The in-progress flag itself is persisted only when SetOnEnd runs SetUnlockingElements.
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockInProgress = true;
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].timeOfUnlock = newTime;

        listForUnlocking.Add(new structForUnlocking(getCurrentCategoryIndex(), getCurrentElementIndex(getCurrentCategoryIndex()), newTime));
    }


    public void SetCurrentElementBought()
    {
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought = true;
    }

    /// <summary>
    /// Below the gate, the price rises by 500 per missing level, up to a cap of 5000. Example:
    /// price 1000, unlockAtLvl 9, level 5 gives 4*500+1000 = 3000; with unlockAtLvl 20 the result,
    /// 8500, is capped at 5000.
    /// </summary>
    public int getCurrentElementPrice()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
        }
        else
        {
            int bonusPrice = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
            int lvlT = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
            int lvlrazlika = lvlT - Konstante.level;
            int cenaBonus = lvlrazlika * 500 + bonusPrice;
            if (cenaBonus > 5000) cenaBonus = 5000;
            return cenaBonus;
        }

    }

    public int getCurrentElementUnlockLvl()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
    }

    /// <summary>
    /// Saves category 3's current index and the colour index of every element in categories 0, 2, 3
    /// and 4, then flushes PlayerPrefs.
    /// </summary>
    private void SetActiveData()
    {
        {
            PlayerPrefs.SetInt("kuhinjaActive3", getCurrentElementIndex(3));
        }


        // j is declared with the loop but never changes; only i advances over that one category.
        for (int j = 0, i = 0; i < catArray[j].elements.Length; i++)
        {

            PlayerPrefs.SetInt("colorActiveKuhinjaC0E" + i.ToString(), getCurrentColorIndex(j, i));

        }

        for (int j = 2, i = 0; i < catArray[j].elements.Length; i++)
        {

            PlayerPrefs.SetInt("colorActiveKuhinjaC2E" + i.ToString(), getCurrentColorIndex(j, i));

        }

        for (int j = 3, i = 0; i < catArray[j].elements.Length; i++)
        {

            PlayerPrefs.SetInt("colorActiveKuhinjaC3E" + i.ToString(), getCurrentColorIndex(j, i));

        }

        for (int j = 4, i = 0; i < catArray[j].elements.Length; i++)
        {

            PlayerPrefs.SetInt("colorActiveKuhinjaC4E" + i.ToString(), getCurrentColorIndex(j, i));

        }



        PlayerPrefs.Save();
    }


    /// <summary>
    /// Loads one bool array per category; the element count is passed as the length and false as
    /// the default.
    /// </summary>
    public void GetNotSeenObj()
    {
        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] kuhBoolArraySeen = PlayerPrefsX.GetBoolArray("KuhinjaSeen" + j.ToString(), false, catArray[j].elements.Length);

            for (int i = 0; i < catArray[j].elements.Length; i++)
            {

                catArray[j].elements[i].seen = kuhBoolArraySeen[i];


            }
        }
    }

    /// <summary>
    /// Writes seen per category under the same key that GetNotSeenObj reads, so it must keep that
    /// key and category order.
    /// </summary>
    public void SetNotSeenObj()
    {
        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] kuhBoolArraySeen = new bool[catArray[j].elements.Length];
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                kuhBoolArraySeen[i] = catArray[j].elements[i].seen;
            }
            PlayerPrefsX.SetBoolArray("KuhinjaSeen" + j.ToString(), kuhBoolArraySeen);
        }
    }

    /// <summary>
    /// Writes each category's bought flags under "boughtKuhinja" plus the category index.
    /// </summary>
    private void SetBoughtElements()
    {
        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] kuhBoolArrayActive = new bool[catArray[j].elements.Length];
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                kuhBoolArrayActive[i] = catArray[j].elements[i].bought;
            }
            PlayerPrefsX.SetBoolArray("boughtKuhinja"+ j.ToString(), kuhBoolArrayActive);
        }
    }

    /// <summary>
    /// Reloads bought per category and overwrites the in-memory flags, including any set before
    /// this call.
    /// </summary>
    private void GetBoughtElements()
    {
        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] kuhBoolArrayActive = PlayerPrefsX.GetBoolArray("boughtKuhinja" + j.ToString(), false, catArray[j].elements.Length);

            for (int i = 0; i < catArray[j].elements.Length; i++)
            {

                catArray[j].elements[i].bought = kuhBoolArrayActive[i];


            }
        }
    }

    /// <summary>
    /// Writes only the in-progress flags; the due times are already stored by
    /// SetCurrentElementUnlockingInProgress.
    /// </summary>
    private void SetUnlockingElements()
    {
        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] kuhBoolArrayActive = new bool[catArray[j].elements.Length];
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                kuhBoolArrayActive[i] = catArray[j].elements[i].unlockInProgress;
            }
            PlayerPrefsX.SetBoolArray("unlockingKuhinjaBoolArrayByCat" + j.ToString(), kuhBoolArrayActive);
        }

    }

    private void GetUnlockingElements()
    {

        // Cleared first so that calling this again, for example on every OnEnable, does not add
        // duplicate entries.
        listForUnlocking.Clear();

        for (int j = 0; j < catArray.Length; j++)
        {
            bool[] kuhBoolArrayActive = PlayerPrefsX.GetBoolArray("unlockingKuhinjaBoolArrayByCat" + j.ToString(), false, catArray[j].elements.Length);

            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                catArray[j].elements[i].unlockInProgress = kuhBoolArrayActive[i];

                if (catArray[j].elements[i].unlockInProgress)
                {


                    // A missing time key defaults to the current time, so that element counts as
                    // due now, or at the latest on the next Update poll.
                    long temp = Convert.ToInt64(PlayerPrefs.GetString("unlockingKuhinjaTimeC" + j.ToString() + "E" + i.ToString(), System.DateTime.Now.ToBinary().ToString()));

                    DateTime oldDate = DateTime.FromBinary(temp);
                    catArray[j].elements[i].timeOfUnlock = oldDate;

                    // Expired timers are completed here, so time passing while the app was closed
                    // still grants the element.
                    if (DateTime.Compare(oldDate, System.DateTime.Now) < 0)
                    {
                        catArray[j].elements[i].bought = true;
                        catArray[j].elements[i].unlockInProgress = false;
                    }
                    else
                    {
                        listForUnlocking.Add(new structForUnlocking(j, i, oldDate));
                    }

                }
            }
        }




    }

    /// <summary>
    /// Logs the array's values separated by spaces.
    /// </summary>
    private void PrintBoolArray(bool[] array)
    {
        string valss = string.Empty;

        for (int i = 0; i < array.Length; i++)
        {
            valss += " " + array[i].ToString();
        }
        Debug.Log("array je : " + valss);
    }

    /// <summary>
    /// Pending unlock record: the indices point into catArray, and timeOfUnlock is the moment
    /// CheckIfTimePassed marks the element bought.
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


    /// <summary>
    /// Time.time at which the next poll is allowed; it starts at 0, so the first frame with pending
    /// entries polls at once.
    /// </summary>
    float t;

    /// <summary>
    /// Polls at most once per second of Time.time, which does not advance while Time.timeScale is
    /// 0, and only when entries are pending.
    /// </summary>
    private void Update()
    {


        if (listForUnlocking.Count > 0 && t < Time.time)
        {
            t = Time.time + 1f;
            CheckIfTimePassed();
        }
    }

    private void CheckIfTimePassed()
    {
        // Iterates backwards so that RemoveAt does not shift entries that have not been visited
        // yet.
        for (int i = listForUnlocking.Count - 1; i > -1; i--)
        {
            if (DateTime.Compare(listForUnlocking[i].timeOfUnlock, System.DateTime.Now) < 0)
            {
                Debug.Log("proslo je odredjeno vreme u logic skripti");
                catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].bought = true;
                catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].unlockInProgress = false;
                listForUnlocking.RemoveAt(i);
            }
        }
    }

    public int GetUnlockNowPriceOfCurrentElement()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockNowPrice;
    }

    /// <summary>
    /// Reads the current element's in-progress flag.
    /// </summary>
    public bool IsCurrentElementUnlockingAtTheMoment()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockInProgress)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the stored due time, or DateTime.Now when the current element is not unlocking.
    /// </summary>
    public DateTime GetUnlockTimeOfCurrentElement()
    {
        if (IsCurrentElementUnlockingAtTheMoment())
        {
            return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].timeOfUnlock;
        }
        return DateTime.Now;
    }

    /// <summary>
    /// Returns the configured full duration, not the time remaining; it is a zero TimeSpan when no
    /// unlock is running. For example, 1, 90 and 0 give 2 hours 30 minutes.
    /// </summary>
    public TimeSpan GetTotalUnlockTimeOfCurrentElement()
    {
        if (IsCurrentElementUnlockingAtTheMoment())
        {
            TimeSpan aa = new TimeSpan(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].hoursUntilUnlock, catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].minutesUntilUnlock, catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].secondsUntilUnlock);
            return aa;
        }
        return new TimeSpan();
    }

    /// <summary>
    /// Completes only elements that have an entry in listForUnlocking, and removes every matching
    /// entry. Nothing is persisted until SetOnEnd.
    /// </summary>
    public void ImmediateUnlockOfCurrentElement()
    {
        for (int i = listForUnlocking.Count - 1; i > -1; i--)
        {
            if (getCurrentCategoryIndex() == listForUnlocking[i].categoryIndex && getCurrentElementIndex(getCurrentCategoryIndex()) == listForUnlocking[i].elementIndex)
            {
                Debug.Log("kupljen unlock");
                catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].bought = true;
                catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].unlockInProgress = false;
                listForUnlocking.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Order matters. Bought must be loaded before GetUnlockingElements marks expired timers as
    /// bought, and before CheckIfExternalGamesInstalled writes the bought arrays back. Otherwise
    /// stored purchases would be overwritten.
    /// </summary>
    private void OnEnable()
    {
        GetNotSeenObj();
        GetBoughtElements();
        GetUnlockingElements();
        CheckIfExternalGamesInstalled();
    }

    /// <summary>
    /// Runs only when a GameObject named "Komunikacija" exists; it checks the first two package
    /// entries from Konstante.paketiEksternihIgara.
    /// </summary>
    private void CheckIfExternalGamesInstalled()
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
    }

    /// <summary>
    /// True only for unbought InstallGame1 or InstallGame2 elements.
    /// </summary>
    public bool IsCurrentElementForInstallGame()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame1 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame2)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false) return true;
        }
        return false;
    }

    /// <summary>
    /// Writes seen, bought and in-progress flags, then flushes PlayerPrefs once.
    /// </summary>
    public void SetOnEnd()
    {
        SetNotSeenObj();
        SetBoughtElements();
        SetUnlockingElements();
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Only category 3 is handled, and any other index does nothing. It saves category 3's current
    /// index, applies it as the active element, and saves its colour.
    /// </summary>
    public void SetActiveDataForCategory(int categoryIndex)
    {
        switch (categoryIndex)
        {
            case 3:
                PlayerPrefs.SetInt("kuhinjaActive3", getCurrentElementIndex(3));
                SetElement(categoryIndex, getCurrentElementIndex(3));
                PlayerPrefs.SetInt("colorActiveKuhinjaC3E" + getCurrentElementIndex(3).ToString(), getCurrentColorIndex(3, getCurrentElementIndex(3)));
                break;
        }
    }

    /// <summary>
    /// For categories 0, 2, 3 and 4, it restores each element's colour index, defaulting to
    /// defaultColorIndex. setCurrentColorIndex also writes it back. Colorable elements are coloured
    /// in turn, so on a shared material the last one wins until SetElement re-applies category 3.
    /// </summary>
    public void GetActiveData()
    {
        for (int j = 0, i = 0; i < catArray[j].elements.Length; i++)
        {
            int defaultColor = getDefaultColorIndex(j, i);
            setCurrentColorIndex(j, i, PlayerPrefs.GetInt("colorActiveKuhinjaC0E" + i.ToString(), defaultColor));
            if (catArray[j].elements[i].colorable)
            {
                ColorElement(j, i, getCurrentColorIndex(j, i));
            }
        }

        for (int j = 2, i = 0; i < catArray[j].elements.Length; i++)
        {
            int defaultColor = getDefaultColorIndex(j, i);
            setCurrentColorIndex(j, i, PlayerPrefs.GetInt("colorActiveKuhinjaC2E" + i.ToString(), defaultColor));
            if (catArray[j].elements[i].colorable)
            {
                ColorElement(j, i, getCurrentColorIndex(j, i));
            }
        }

        for (int j = 3, i = 0; i < catArray[j].elements.Length; i++)
        {
            int defaultColor = getDefaultColorIndex(j, i);
            setCurrentColorIndex(j, i, PlayerPrefs.GetInt("colorActiveKuhinjaC3E" + i.ToString(), defaultColor));
            if (catArray[j].elements[i].colorable)
            {
                ColorElement(j, i, getCurrentColorIndex(j, i));
            }
        }

        for (int j = 4, i = 0; i < catArray[j].elements.Length; i++)
        {
            int defaultColor = getDefaultColorIndex(j, i);
            setCurrentColorIndex(j, i, PlayerPrefs.GetInt("colorActiveKuhinjaC4E" + i.ToString(), defaultColor));
            if (catArray[j].elements[i].colorable)
            {
                ColorElement(j, i, getCurrentColorIndex(j, i));
            }
        }

        // Restores category 3's saved element. When the key is missing it uses the active index,
        // which is 1000 if no element is active.
        SetElement(3, PlayerPrefs.GetInt("kuhinjaActive3", getActiveElementIndex(3)));
        SetNewElementsBadgeMainInterface();
    }

    private void OnApplicationPause(bool paused)
    {
    }

    /// <summary>
    /// items and size are indexed by localizationIndex, so both arrays must cover the largest index
    /// used by any element.
    /// </summary>
    public void ChangeLanguage(string[] items, float[] size)
    {
        for (int j = 0; j < catArray.Length; j++)
        {
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                catArray[j].elements[i].elementName = items[catArray[j].elements[i].localizationIndex];
                catArray[j].elements[i].localizationSize = size[catArray[j].elements[i].localizationIndex];
            }
        }
    }

    public void SetElementNames()
    {
    }

    /// <summary>
    /// 0, 2 and 3 map to their own types; every other index, including 1 and 4, maps to Stoljnjaci.
    /// </summary>
    public TypeOfDressElement ReturnGlobalType(int category)
    {
        if (category == 0) return TypeOfDressElement.KuhinjskiElementi;
        if (category == 2) return TypeOfDressElement.ProzoriKuhinja;
        if (category == 3) return TypeOfDressElement.ZidoviKuhinja;
        return TypeOfDressElement.Stoljnjaci;
    }

    /// <summary>
    /// Although it walks every category, only category 3 elements whose unlockAtLvl equals level
    /// are returned, each with its name index, name size and global type.
    /// </summary>
    public List<LevelElement> ReturnElementsOnLevel(int level)
    {
        List<LevelElement> levelElements = new List<LevelElement>();

        for (int j = 0; j < catArray.Length; j++)
        {
            for (int i = 0; i < catArray[j].elements.Length; i++)
            {
                if (catArray[j].elements[i].unlockAtLvl == level && j == 3)
                {
                    LevelElement levelElement = new LevelElement();
                    levelElement.level = level;
                    levelElement.nameOfElementIndex = catArray[j].elements[i].localizationIndex;
                    levelElement.sizeOfName = catArray[j].elements[i].localizationSize;
                    levelElement.typeOfElement = ReturnGlobalType(j);
                    levelElements.Add(levelElement);
                }
            }
        }

        return levelElements;
    }

}
