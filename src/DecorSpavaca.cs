/*
 * Runs a bedroom decoration screen in which catArray holds categories of selectable elements, each
 * carrying state flags, scene objects and texture settings. Navigation methods pick an element
 * index, and ViewElement applies it by switching GameObjects, loading textures from Resources into
 * the shared materials and tinting them from the palette, while marking the element current and,
 * when allowed, seen. OnEnable loads the seen, bought and unlock-in-progress flags from
 * PlayerPrefs and PlayerPrefsX, and SetOnEnd writes them back. Timed unlocks live in
 * listForUnlocking, which Update polls about once a second. The current flag marks the previewed
 * element and the active flag the chosen one, and SetElement sets both.
 */
using UnityEngine;
using System;
using System.Collections.Generic; 
using UnityEngine.UI;
using Malee;

/// <summary>
/// Component that owns all element state for the room. Almost every query about the "current
/// element" goes through currentCategoryIndex and the element flagged current in that category, so
/// ViewElement must have run at least once before those queries are used.
/// </summary>
public class DecorSpavaca : MonoBehaviour {

    public bool ExecuteInThisScene = true;

    
    /// <summary>
    /// Shadow materials for the bedding. They are tinted from sheetShadowColor by element index,
    /// both when a Zid element is viewed and when a Posteljina material is changed.
    /// </summary>
    [Space(5)]    
    public Material PosteljinaSenkaMat;
    public Material PosteljinaSenkaMat2;
    
    [Space(5)]    
    public Material ZidoviMat;
    
    [Space(5)]    
    public Material PosteljinaMat;
    public Material PosteljinaMat2;
    /// <summary>
    /// Resources folder prefixes to which an element's numeric ID is appended. For example,
    /// materialID 3 loads "MenjanjeSoba/PaterniZidSpavaca/3".
    /// </summary>
    private string pathToResourcesZidovi="MenjanjeSoba/PaterniZidSpavaca/";
    private string pathToResourcesPosteljine="MenjanjeSoba/PaterniPosteljine/";
    /// <summary>
    /// Category of the element last shown by ViewElement. Every getCurrent… and IsCurrent… method
    /// reads this value.
    /// </summary>
    private int currentCategoryIndex;

    private bool start=true;
    
    
    /// <summary>
    /// Shadow tints indexed by element index, with each channel written as a 0–255 value divided by
    /// 255. Only element indices 0 to 5 get a tint. Higher indices leave the shadow materials at
    /// whatever color they last had.
    /// </summary>
    public Color[] sheetShadowColor = new Color[6] {
        new Color(136f/255f,249f/255f,249f/255f,187f/255f),
        new Color(255f/255f,224f/255f,255f/255f,154/255f),
        new Color(255f/255f,138f/255f,90f/255f,195f/255f),
        new Color(190f/255f,255f/255f,246f/255f,222f/255f),
        new Color(255f/255f,215f/255f,227f/255f,225f/255f),
        new Color(255f/255f,88f/255f,57f/255f,198f/255f)
    };
    
    [Space(10)]    
    public Category[] catArray;

    /// <summary>
    /// One palette shared by every element. All color indices are positions in palette.list.
    /// </summary>
    public ColoringPalette palette;

    /// <summary>
    /// Main-screen badge, shown only while CountNewElements-style counting finds unseen elements.
    /// The TextMesh next to it shows the count.
    /// </summary>
    public GameObject MainDressUpBadge;
    public TextMesh newElementsCountBadge;
    public DressUpLocalization dressLocalization;

    private float t;

    #region structForUnlocking

    /// <summary>
    /// Pending timed unlock: which element it is and the local time at which it becomes bought.
    /// </summary>
    public class structForUnlocking{
        public int categoryIndex;
        public int elementIndex;
        public DateTime timeOfUnlock;

        public structForUnlocking(int catIndex, int elIndex,DateTime toUnlock){
            categoryIndex=catIndex;
            elementIndex=elIndex;
            timeOfUnlock=toUnlock;
        }

    }

    /// <summary>
    /// Pending unlocks. They are added by SetCurrentElementUnlockingInProgress and
    /// GetUnlockingElements and removed by CheckIfTimePassed and ImmediateUnlockOfCurrentElement.
    /// Duplicates are not checked, so starting the same element twice leaves two entries, and both
    /// are removed together once the time passes.
    /// </summary>
    public List<structForUnlocking> listForUnlocking = new List<structForUnlocking>();

    #endregion

    #region levelElement
    public void SetElementNames(){
    }
    #region structForLevelElement
    /// <summary>
    /// Maps a category position, not its categoryType, to a global element type. Any index other
    /// than 0 to 3, including negatives, falls through to SlikeSpavaca.
    /// </summary>
    public TypeOfDressElement ReturnGlobalType(int category){
        if(category==0){
            return TypeOfDressElement.Lampe;
        }
        else if(category==1){
            return TypeOfDressElement.Kreveti;
        }
        else if(category==2){
            return TypeOfDressElement.ZidoviSpavaca;
        }
        else if(category==3){
            return TypeOfDressElement.Posteljine;
        }
        else{
            return TypeOfDressElement.SlikeSpavaca;
        }

    }
    
    /// <summary>
    /// Builds the list of elements that become available exactly at the given level. Only category
    /// index 2 contributes, so for level 5 the result has one LevelElement for each element of that
    /// category whose unlockAtLvl is 5.
    /// </summary>
    public List<LevelElement> ReturnElementsOnLevel(int level){
        List<LevelElement> returnList=new List<LevelElement>();

        for(int i=0; i<catArray.Length; i++){
            for(int j=0; j<catArray[i].elements.Length; j++){
                if(catArray[i].elements[j].unlockAtLvl==level && i==2){
                    LevelElement l=new LevelElement();
                    l.level=level;
                    l.nameOfElementIndex=catArray[i].elements[j].localizationIndex;
                    l.sizeOfName=catArray[i].elements[j].localizationSize;
                    l.typeOfElement=ReturnGlobalType(i);
                    returnList.Add(l);
                }
            }
        }

        return returnList;
    }
    
    #endregion

    #endregion

    #region methods
    
    /// <summary>
    /// Chest kind of the current element: Chest1 gives 1, Chest2 gives 2, and every other unlock
    /// type, chest or not, gives 3.
    /// </summary>
    public int VratiTipKovcega()
    {
            int cat = getCurrentCategoryIndex();
            int index = getCurrentElementIndex(cat);

        if (catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest1)
        {
            return 1;
        }
        else if (catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest2)
        {
            return 2;
        }
        else
        {
            return 3;
        }

    }

    /// <summary>
    /// Total number of new elements across all categories, taken as the sum of the per-category
    /// counts.
    /// </summary>
    public int CountNewElements()
    {
        List<int> counts = GetCategoryIndecesAndElementsNumberForUnseenElements();
        int count = 0;

        for (int k = 0; k < counts.Count; k++)
        {
            count += counts[k];
        }
        return count;
    }

    /// <summary>
    /// Same total as CountNewElements. The badge object is hidden at zero, but its text is updated
    /// either way.
    /// </summary>
    public void SetNewElementsBadgeMainInterface()
    {

        List<int> counts = GetCategoryIndecesAndElementsNumberForUnseenElements();
        int count = 0;

        for(int k=0; k<counts.Count; k++)
        {
            count += counts[k];
        }

        if(count == 0)
        {
            MainDressUpBadge.SetActive(false);
        }
        else
        {
            MainDressUpBadge.SetActive(true);
        }

   
        newElementsCountBadge.text = count.ToString();
    }

    /// <summary>
    /// Returns one count per category, in catArray order. An element counts when it is unseen and
    /// level-gated with unlockAtLvl above 1 and already reached, or when it has unlockAtLvl 0, is
    /// unseen and has been bought. At level 4, an unseen element with unlockAtLvl 3 counts, one
    /// with unlockAtLvl 1 never counts, and one with unlockAtLvl 0 counts only after purchase.
    /// </summary>
    public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements()
    {
        List<int> returnIndeces = new List<int>();

        for(int i=0; i<catArray.Length; i++)
        {
            returnIndeces.Add(0);
        }

        for(int i=0; i<catArray.Length; i++)
        {

            int count = 0;

            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                if (!catArray[i].elements[j].seen && Konstante.level >= catArray[i].elements[j].unlockAtLvl && catArray[i].elements[j].unlockAtLvl > 1)
                {
                    count++;
                }
                else if (catArray[i].elements[j].unlockAtLvl == 0 && !(catArray[i].elements[j].seen) && catArray[i].elements[j].bought)
                {
                    count++;
                }
            }

            returnIndeces[i] = count;            
        }



        return returnIndeces;
    }
   
    
    /// <summary>
    /// Counts the elements in one category that are either already seen or newly available. The
    /// level test here accepts unlockAtLvl 1 and above, unlike the unseen counters, which need more
    /// than 1. An unseen, unbought element with unlockAtLvl 0 is not counted.
    /// </summary>
    public int BrojAktvnihElemenata(int kategorija){
        
        int novi=0;
        
        for(int i=0; i<catArray[kategorija].elements.Length; i++){
            
            if(!catArray[kategorija].elements[i].seen && Konstante.level>= catArray[kategorija].elements[i].unlockAtLvl && catArray[kategorija].elements[i].unlockAtLvl>=1){
               
                novi++;
            }else if(catArray[kategorija].elements[i].unlockAtLvl==0 && !(catArray[kategorija].elements[i].seen) && catArray[kategorija].elements[i].bought){
                novi++;

            }else if(catArray[kategorija].elements[i].seen){
                novi++;
            }
        }
        
        return novi;
    }
    
    public List<int> getNewElements(int categoryIndex){
        List<int> returnList=new List<int>();
        
        for(int i=0; i<catArray[categoryIndex].elements.Length; i++){
            if(catArray[categoryIndex].elements[i].boolNew){
                returnList.Add(i);
            }
        }
        
        return returnList;
    }
    
    /// <summary>
    /// Indices of unseen elements in one category, using the same two-case rule as
    /// GetCategoryIndecesAndElementsNumberForUnseenElements.
    /// </summary>
    public List<int> getUnseenElements(int categoryIndex){
        List<int> returnList=new List<int>();

        for(int i=0; i<catArray[categoryIndex].elements.Length; i++){
            if(!catArray[categoryIndex].elements[i].seen && Konstante.level>= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl>1){
                returnList.Add(i);
            }else if(catArray[categoryIndex].elements[i].unlockAtLvl==0 && !(catArray[categoryIndex].elements[i].seen) && catArray[categoryIndex].elements[i].bought){
                returnList.Add(i);

            }
        }
        
        return returnList;
    }
    
    public int getElementPrice(int categoryIndex,int elementIndex){
        return catArray[categoryIndex].elements[elementIndex].price;
    }
    
    /// <summary>
    /// Sets the unlocked flag in memory only. The save methods persist bought, seen and
    /// unlockInProgress, but not this flag.
    /// </summary>
    public void UnlockElement(int categoryIndex, int elementIndex){
        catArray[categoryIndex].elements[elementIndex].unlocked=true;
    }
    
    /// <summary>
    /// Shows the element first, which moves the current flag to it, and then marks it as the single
    /// active choice of its category.
    /// </summary>
    public void SetElement(int categoryIndex, int elementIndex){
        ViewElement(categoryIndex,elementIndex);
        SetActiveProp(categoryIndex,elementIndex);//active flag
    }
    
    /// <summary>
    /// Clears active on every element of the category, then sets it on one, so afterwards exactly
    /// one element is active.
    /// </summary>
    public void SetActiveProp(int categoryIndex, int elementIndex){

        for(int i=0; i<catArray[categoryIndex].elements.Length; i++){
            catArray[categoryIndex].elements[i].active=false;
        }
        catArray[categoryIndex].elements[elementIndex].active=true;
    }
    
    /// <summary>
    /// Re-applies the active element of every category. As a side effect, the current flags move to
    /// the active elements, and currentCategoryIndex ends on the last category that has an active
    /// element.
    /// </summary>
    public void ResetElements(){
        for(int i=0; i<catArray.Length;i++){
            for(int j=0; j<catArray[i].elements.Length; j++){
                if(catArray[i].elements[j].active){
                    ViewElement(i,j);
                }
            }
        }
    }

    /// <summary>
    /// Re-applies the active elements of all categories except one. currentCategoryIndex is saved
    /// and restored because each ViewElement call overwrites it.
    /// </summary>
    public void ResetOtherElements(int exceptThisCat)
    {
        int savedCategoryIndex = currentCategoryIndex;
        for (int i = 0; i < catArray.Length; i++)
        {
            if (i != exceptThisCat)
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
    /// Applies one element's visuals and bookkeeping. Only the iteration whose index matches does
    /// the work, but every iteration clears current, so after the loop only elementIndex is
    /// current. The loop ends with Resources.UnloadUnusedAssets, which frees textures that the
    /// swapped materials no longer reference.
    /// </summary>
    public void ViewElement(int categoryIndex, int elementIndex){
        for(int i=0; i<catArray[categoryIndex].elements.Length;i++){
            
            if(i==elementIndex){
                
                //componente kategorije Zidovi
                
               if(catArray[categoryIndex].categoryType==Category.Type.Zid){
                   
                   // A Zid element carries a whole room set: the wall texture plus a lamp,
                   // pictures, beds and bedding texture. Choosing a wall therefore switches all of
                   // them.
                   ChangeMaterialForCategory(categoryIndex,elementIndex);
                   
                   if(catArray[categoryIndex].elements[elementIndex].colorable){
                    
                        ColorElement(categoryIndex,elementIndex,getCurrentColorIndex(categoryIndex,elementIndex));
                    
                    }else{
                    
                        ColorElementToWhite(categoryIndex,elementIndex);                    
                    }
                   
                    // Hides the set objects of every element, then shows those of the chosen one.
                    // SetActive is called without null checks, so every element of a Zid category
                    // needs Lampa, Slike and Kreveti assigned.
                    for(int j=0; j<catArray[categoryIndex].elements.Length; j++){
                        catArray[categoryIndex].elements[j].Lampa.SetActive(false);
                        catArray[categoryIndex].elements[j].Slike.SetActive(false);
                        catArray[categoryIndex].elements[j].Kreveti.SetActive(false);                        
                    }
                    
                    catArray[categoryIndex].elements[elementIndex].Lampa.SetActive(true);
                    catArray[categoryIndex].elements[elementIndex].Slike.SetActive(true);                    
                    catArray[categoryIndex].elements[elementIndex].Kreveti.SetActive(true);
                                      
                    // The bedding texture comes from Posteljina_Mat_ID rather than materialID.
                    // Posteljina_Jorgan_Tiling is not read here.
                    PosteljinaMat.mainTexture = Resources.Load(pathToResourcesPosteljine +catArray[categoryIndex].elements[elementIndex].Posteljina_Mat_ID.ToString()) as Texture2D;
                    PosteljinaMat.mainTextureScale = new UnityEngine.Vector2(catArray[categoryIndex].elements[elementIndex].Posteljina_Dusek_Tiling.xTiling,catArray[categoryIndex].elements[elementIndex].Posteljina_Dusek_Tiling.yTiling);
                    
                    PosteljinaMat2.mainTexture = Resources.Load(pathToResourcesPosteljine +catArray[categoryIndex].elements[elementIndex].Posteljina_Mat_ID.ToString()) as Texture2D;
                    PosteljinaMat2.mainTextureScale = new UnityEngine.Vector2(catArray[categoryIndex].elements[elementIndex].Posteljina_Jastuk_Tiling.xTiling,catArray[categoryIndex].elements[elementIndex].Posteljina_Jastuk_Tiling.yTiling);

                    // Guards against elements beyond the six shadow colors.
                    if (elementIndex < sheetShadowColor.Length)
                    {
                        PosteljinaSenkaMat.color = sheetShadowColor[elementIndex];
                        PosteljinaSenkaMat2.color = sheetShadowColor[elementIndex];
                    }
                }
                
                // For object categories, every element's Object1 is hidden and the chosen one
                // shown. A Zid category is not one of these three types, so it also reaches the
                // else branch below, which loads the wall texture and applies the color a second
                // time.
                if(catArray[categoryIndex].categoryType==Category.Type.Lampe || catArray[categoryIndex].categoryType==Category.Type.Kreveti || catArray[categoryIndex].categoryType==Category.Type.Slike){

                    for(int j=0; j<catArray[categoryIndex].elements.Length; j++){
                        catArray[categoryIndex].elements[j].Object1.SetActive(false);
                        // Object2 is optional, while Object1 is always toggled and must be
                        // assigned.
                        if(catArray[categoryIndex].elements[j].Object2!=null){
                            catArray[categoryIndex].elements[j].Object2.SetActive(false);
                        }
                    }
                    
                    catArray[categoryIndex].elements[elementIndex].Object1.SetActive(true);
                    
                    if(catArray[categoryIndex].elements[elementIndex].Object2!=null){
                        catArray[categoryIndex].elements[elementIndex].Object2.SetActive(true);
                    }

                    if (catArray[categoryIndex].categoryType == Category.Type.Kreveti && catArray[categoryIndex].elements[elementIndex].colorable) { 
                         ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));

                    }
                   
               }else{
                    ChangeMaterialForCategory(categoryIndex,elementIndex);
                   
                   if(catArray[categoryIndex].elements[elementIndex].colorable){
                    
                        ColorElement(categoryIndex,elementIndex,getCurrentColorIndex(categoryIndex,elementIndex));
                    
                    }else{
                    
                        ColorElementToWhite(categoryIndex,elementIndex);                    
                    }
                }
                
                // Records the category so that the current-element queries refer to it.
                currentCategoryIndex=categoryIndex;

                // Marks the element seen only when its level is reached and it is either of
                // Premium unlock type or already bought. For example, an element with unlockAtLvl
                // 3 at level 5 that is neither Premium nor bought stays unseen and keeps counting
                // toward the badge. Here i equals elementIndex.
                if(!catArray[categoryIndex].elements[i].seen && Konstante.level>= catArray[categoryIndex].elements[i].unlockAtLvl){

                    
                    if((catArray[categoryIndex].elements[i].tipOtklj == Konstante.DayType.Premium
                                || catArray[categoryIndex].elements[i].bought)  )
                    {
                        catArray[categoryIndex].elements[i].seen=true;
                    }
                }

            }
            
            catArray[categoryIndex].elements[i].current=false;
        }
        
        catArray[categoryIndex].elements[elementIndex].current=true;

        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Tints only the wall material or the two bedding materials. For other category types nothing
    /// changes. An index outside palette.list throws.
    /// </summary>
    public void ColorElement(int categoryIndex,int elementIndex,int palletteColorIndex){
        if(catArray[categoryIndex].categoryType==Category.Type.Zid){
            ZidoviMat.color=palette.list[palletteColorIndex];
        }else if(catArray[categoryIndex].categoryType==Category.Type.Posteljina){
            PosteljinaMat.color=palette.list[palletteColorIndex];
            PosteljinaMat2.color=palette.list[palletteColorIndex];
        }
    }

    public bool ReturnIsColorableElement()
    {
        return false;
    }
    
    /// <summary>
    /// Resets the tint of the same materials that ColorElement affects back to white.
    /// </summary>
    public void ColorElementToWhite(int categoryIndex,int elementIndex){
       
        if(catArray[categoryIndex].categoryType==Category.Type.Zid){
            ZidoviMat.color=Color.white;
        }else if(catArray[categoryIndex].categoryType==Category.Type.Posteljina){
            PosteljinaMat.color=Color.white;
            PosteljinaMat2.color=Color.white;
        }
    }
    
     /// <summary>
     /// Loads the element's texture by materialID and applies its tiling. Only Zid and Posteljina
     /// categories have a material, and Posteljina also tints the shadow materials for the first
     /// six indices.
     /// </summary>
     private void ChangeMaterialForCategory(int categoryIndex, int elementIndex){

        if(catArray[categoryIndex].categoryType==Category.Type.Zid){
            
            ZidoviMat.mainTexture=Resources.Load(pathToResourcesZidovi+catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            
            ZidoviMat.mainTextureScale=new UnityEngine.Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling,catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
            
        }else if(catArray[categoryIndex].categoryType==Category.Type.Posteljina){
            
            PosteljinaMat.mainTexture=Resources.Load(pathToResourcesPosteljine+catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            PosteljinaMat.mainTextureScale=new UnityEngine.Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling,catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
            
            
            PosteljinaMat2.mainTexture=Resources.Load(pathToResourcesPosteljine+catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            PosteljinaMat2.mainTextureScale=new UnityEngine.Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling,catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);

            if (elementIndex < sheetShadowColor.Length)
            {
                PosteljinaSenkaMat.color = sheetShadowColor[elementIndex];
                PosteljinaSenkaMat2.color = sheetShadowColor[elementIndex];
            }

        }
    }
    
    public int getCurrentCategoryIndex(){
        return currentCategoryIndex;
    }
    
    
    public int getDefaultColorIndex(int categoryIndex, int elementIndex){
        return catArray[categoryIndex].elements[elementIndex].defaultColorIndex;
    }
    
    public int getCurrentColorIndex(int categoryIndex, int elementIndex){
        return catArray[categoryIndex].elements[elementIndex].currentColorIndex;
    }
    
    /// <summary>
    /// Stores the color in memory and under a per-element key. For example, category 2, element 4
    /// writes "colorActiveSpavacaC2E4". It reaches disk only when PlayerPrefs.Save runs.
    /// </summary>
    public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex){
      
        catArray[categoryIndex].elements[elementIndex].currentColorIndex=colorIndex;
      
        PlayerPrefs.SetInt("colorActiveSpavacaC"+categoryIndex+"E"+elementIndex,colorIndex);

    }
    
    
    /// <summary>
    /// All three palette-length getters ignore their argument and return the length of the shared
    /// palette.
    /// </summary>
    public int getColorPaletteLengthForCurrentElement(int elementIndex){
        
        return palette.list.Length;
    }
    
    public int getColorPaletteLengthForNextElement(int categoryIndex){
        return palette.list.Length;
    }
    
    public int getColorPaletteLengthForPreviousElement(int categoryIndex){
        return palette.list.Length;
    }


    #region ConditionReturn

    /// <summary>
    /// True for chest, sticker-collection, install-game and day-reward unlock types. The navigation
    /// fallback uses it so that such elements can be shown even when no level has unlocked them.
    /// </summary>
    private bool IsElementGetNotOnLevel(int cat, int index)
    {

        
        if(catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest1 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest2 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest3 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection1 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection2 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection3 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection4 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection5 ||
              catArray[cat].elements[index].tipOtklj == Konstante.DayType.InstallGame1 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.InstallGame2 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day5 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day10 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day15 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day20 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day25 ||
            catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day30)
        {
            return true;
        }
        else
        {
            return false;
        }

    }
    #endregion

    /// <summary>
    /// Index after the current one, wrapping the last index back to 0. With 5 elements and current
    /// 4, the result is 0. When nothing is current, the sentinel 1000 plus 1 exceeds the last
    /// index, so the result is also 0.
    /// </summary>
    public int getNextElementIndex(int categoryIndex){
        
        int nextElementIndex=getCurrentElementIndex(categoryIndex)+1;
        
        if(nextElementIndex>catArray[categoryIndex].elements.Length-1){
            nextElementIndex=0;
        }
        if(nextElementIndex<0){
            nextElementIndex=catArray[categoryIndex].elements.Length-1;
        }
        return nextElementIndex;
    }
    
    
    /// <summary>
    /// Index before the current one, wrapping 0 to the last index. With 5 elements and current 0,
    /// the result is 4. When nothing is current, 999 exceeds the last index and becomes 0.
    /// </summary>
    public int getPreviousElementIndex(int categoryIndex){
        
        int prevElementIndex=getCurrentElementIndex(categoryIndex)-1;
        if(prevElementIndex<0){
            prevElementIndex=catArray[categoryIndex].elements.Length-1;
        }
        
        if(prevElementIndex>catArray[categoryIndex].elements.Length-1){
            prevElementIndex=0;
        }
        return prevElementIndex;
    }
    
    /// <summary>
    /// Returns a new array holding a copy of the palette entries, one per color.
    /// </summary>
    public Color[] getColorsForElement(int categoryIndex, int elementIndex){
        
        Color[] returnColorArray=new Color[getColorPaletteLengthForCurrentElement(elementIndex)];
        
        for(int i=0; i<getColorPaletteLengthForCurrentElement(elementIndex); i++){
            returnColorArray[i]=palette.list[i];
        }
        return returnColorArray;
    }
    
    /// <summary>
    /// Shows the first element flagged boolNew and clears that flag. Nothing happens if none is
    /// flagged.
    /// </summary>
    public void ViewNextNewElement(int categoryIndex){
        for(int i=0; i<catArray[categoryIndex].elements.Length; i++){
            
            if(catArray[categoryIndex].elements[i].boolNew ){
                catArray[categoryIndex].elements[i].boolNew=false;
                ViewElement(categoryIndex,i);
                return;
            }
            
        }
    }

    /// <summary>
    /// Shows the first element in index order that meets the unseen rule used by the badge
    /// counters, or does nothing if none does.
    /// </summary>
    public void ViewNextUnseenElement(int categoryIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {

            if (!(catArray[categoryIndex].elements[i].seen) && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && (catArray[categoryIndex].elements[i].unlockAtLvl > 1))
            {
                
                ViewElement(categoryIndex, i);
                return;
            }else if(catArray[categoryIndex].elements[i].unlockAtLvl==0 && !(catArray[categoryIndex].elements[i].seen) && catArray[categoryIndex].elements[i].bought)
            {
                ViewElement(categoryIndex, i);
                return;
            }

        }
    }
    
    /// <summary>
    /// Steps forward to the next element that can be previewed. With unlockAtLvl values [1,1,3,6,6]
    /// at level 4 and current 2, index 3 is locked while 2 is reached, so 3 is shown as the first
    /// locked element. From 3, index 4 fails every test, so both scans find nothing and index 0 is
    /// shown.
    /// </summary>
    public void ViewNextElement(int categoryIndex){
        
        int currentIndex=getCurrentElementIndex(categoryIndex);
        
        int nextIndex = getCurrentElementIndex(categoryIndex)+1;
        
        if(nextIndex>catArray[categoryIndex].elements.Length-1){
            nextIndex=0;
        }
        if(nextIndex<0){
            nextIndex=catArray[categoryIndex].elements.Length-1;
        }

        // If the next element is the first one still gated by level after a reachable element, it
        // is shown as a preview even though it is locked.
        if (catArray[categoryIndex].elements[nextIndex].unlockAtLvl > Konstante.level &&
                catArray[categoryIndex].elements[getCurrentElementIndex(categoryIndex)].unlockAtLvl <= Konstante.level)
        {
            ViewElement(categoryIndex, nextIndex);
            return;
        }

        // The next element is usable as is when its level is reached (unlockAtLvl not 0), or it is
        // seen, bought or unlocking.
        if((catArray[categoryIndex].elements[nextIndex].unlockAtLvl!=0 && catArray[categoryIndex].elements[nextIndex].unlockAtLvl<=Konstante.level) || catArray[categoryIndex].elements[nextIndex].seen || catArray[categoryIndex].elements[nextIndex].bought || catArray[categoryIndex].elements[nextIndex].unlockInProgress
            ){

            //nista promenljivo
            currentIndex=nextIndex;

        }

        else
        {
            //promeni promenljivu
            bool haveSome = false;
            int unboughtIndex = 0;
           

            // First fallback: the nearest seen or bought element from nextIndex up to the end.
            // This scan does not wrap around.
            for (int i = nextIndex; i < catArray[categoryIndex].elements.Length; i++)
            {
                if ((catArray[categoryIndex].elements[i].bought || catArray[categoryIndex].elements[i].seen ))
                {
                    unboughtIndex = i;
                    haveSome = true;
                    break;
                }
            }

            // Second fallback: the nearest element that passes the availability test or has a
            // reward unlock type. If none exists up to the end, curIn stays 0 and the first
            // element is shown.
            if (!haveSome)
            {
                int curIn = 0;

                for (int i = nextIndex; i < catArray[categoryIndex].elements.Length; i++)
                {
                    if ((catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].bought || catArray[categoryIndex].elements[i].unlockInProgress || IsElementGetNotOnLevel(categoryIndex,i))
                    {
                        curIn = i;
                        break;
                    }

                 
                }

                nextIndex = curIn;
                currentIndex = nextIndex;
            }
            else
            {
                nextIndex = unboughtIndex;
                currentIndex = nextIndex;
            }

        }

        ViewElement(categoryIndex, currentIndex);

        
    }
    
    /// <summary>
    /// Steps backward, mirroring ViewNextElement. A reachable previous element is shown at once.
    /// Otherwise it looks for a locked element whose predecessor is reached. With unlockAtLvl
    /// [1,1,3,6,6] at level 4 and current 0, prev is 4 and prevPrev is 3, both locked. The loop
    /// then moves to prev 3 and prevPrev 2, which is reached, so index 3 is shown.
    /// </summary>
    public void ViewPrevElement(int categoryIndex){
        
        int currentIndex= getCurrentElementIndex(categoryIndex);

//indeks prethodnog
        int prevIndex=getCurrentElementIndex(categoryIndex)-1;

        if(prevIndex<0){
            prevIndex=catArray[categoryIndex].elements.Length-1;
        }
        if(prevIndex>catArray[categoryIndex].elements.Length-1){
            prevIndex=0;
        }

        //Indeks ispred prethodnog 
        int prevPrevIndex =prevIndex-1;
        
        if(prevPrevIndex<0){
            prevPrevIndex=catArray[categoryIndex].elements.Length-1;
        }
        if(prevPrevIndex>catArray[categoryIndex].elements.Length-1){
            prevPrevIndex=0;
        }

        if(catArray[categoryIndex].elements[prevIndex].unlockAtLvl<=Konstante.level){

            ViewElement(categoryIndex,prevIndex);
            return;
            
        }else{
      
            
            int k=0;

            if(catArray[categoryIndex].elements[prevIndex].unlockAtLvl>Konstante.level && catArray[categoryIndex].elements[prevPrevIndex].unlockAtLvl<=Konstante.level){    
                ViewElement(categoryIndex,prevIndex);
                return;
            }else{

                // Moves both indices back together, wrapping at 0, for at most length−1 steps.
                // This way every position is tried once as the locked element following a reached
                // one.
                while(k<catArray[categoryIndex].elements.Length-1){
                    
                    k++;
                    prevIndex--;
                    
                    if(prevIndex<0){
                        prevIndex=catArray[categoryIndex].elements.Length-1;
                    }
                    
                    prevPrevIndex--;
                    if(prevPrevIndex<0){
                        prevPrevIndex=catArray[categoryIndex].elements.Length-1;
                    }
                    
                    if(catArray[categoryIndex].elements[prevIndex].unlockAtLvl>Konstante.level && catArray[categoryIndex].elements[prevPrevIndex].unlockAtLvl<=Konstante.level){
                        ViewElement(categoryIndex,prevIndex);
                        return;
                        
                    }
                    
                    
                }
                   
                    
                   if((catArray[categoryIndex].elements[prevIndex].unlockAtLvl>Konstante.level && catArray[categoryIndex].elements[prevPrevIndex].unlockAtLvl<=Konstante.level)  ){
                      
                        ViewElement(categoryIndex,prevIndex);
                        
                        return;
                    }

            }

            // Reached only if no locked-after-reached pair exists. It uses the same availability
            // test as the forward direction.
            if ((catArray[categoryIndex].elements[prevIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements[prevIndex].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[prevIndex].seen || catArray[categoryIndex].elements[prevIndex].bought || catArray[categoryIndex].elements[prevIndex].unlockInProgress
             ){

            //nista promenljivo
            currentIndex=prevIndex;

        }
        else
        {

            //promeni promenljivu
            bool haveSome=false;
            int nextIndex=0;

            // This scan stops before index 0, while the second scan below includes 0. If neither
            // finds a match, index 0 is shown.
            for(int i=prevIndex; i>0; i--)
            {
                if ((catArray[categoryIndex].elements[i].bought || catArray[categoryIndex].elements[i].seen))
                {
                    nextIndex = i;
                    haveSome = true;
                    break;
                }
            }

            if (!haveSome)
            {
                int curIn = 0;

                for (int i = prevIndex; i >= 0; i--)
                {
                    if((catArray[categoryIndex].elements[i].unlockAtLvl != 0  && catArray[categoryIndex].elements[i].unlockAtLvl<=Konstante.level) || catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].bought || catArray[categoryIndex].elements[i].unlockInProgress || IsElementGetNotOnLevel(categoryIndex, i))
                    {
                        curIn = i;
                        break;
                    }

                    
                }

                prevIndex = curIn;
                currentIndex = prevIndex;
            }
            else
            {

                prevIndex = nextIndex;
                currentIndex = prevIndex;
            }

          }

        }        

        ViewElement(categoryIndex,currentIndex);
        
    }
    #endregion



    #region premiumOtkljucati

    /// <summary>
    /// Marks every element of the given unlock type bought in all categories, then writes the
    /// bought arrays through PlayerPrefsX. PlayerPrefs.Save is not called here.
    /// </summary>
    public void SetItemsUnlocked(Konstante.DayType kojiDan)
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                if (catArray[i].elements[j].tipOtklj == kojiDan)
                {
                    catArray[i].elements[j].bought = true;
                }
            }
        }

        SetBoughtElements();
    }

    /// <summary>
    /// Sets bought on every element in memory. The change is persisted only when SetOnEnd or
    /// SetItemsUnlocked writes the bought arrays.
    /// </summary>
    public void UnlockAllElementsForTesting(){
        for(int i=0; i<catArray.Length; i++){
            for(int j=0; j<catArray[i].elements.Length; j++){
                catArray[i].elements[j].bought = true;        
            }

            
        }
    }
    
    /// <summary>
    /// First element flagged current, or the sentinel 1000 when none is. Callers that index
    /// elements with the result rely on one element being current.
    /// </summary>
    public int getCurrentElementIndex(int categoryIndex){
        for(int i=0;i<catArray[categoryIndex].elements.Length;i++){
            if(catArray[categoryIndex].elements[i].current){
                return i;
            }
        }
        return 1000;
    }
    
    /// <summary>
    /// First element flagged active, or the sentinel 1000 when none is.
    /// </summary>
    public int getActiveElementIndex(int categoryIndex){
        for(int i=0; i<catArray[categoryIndex].elements.Length; i++){
            if(catArray[categoryIndex].elements[i].active){
                return i;
            }
        }
        return 1000;
    }
    
    /// <summary>
    /// Localized name looked up by the element's localizationIndex.
    /// </summary>
    public string GetElementName(int categoryIndex, int elementIndex){

        return dressLocalization.VratiMiTekstBezEntera(catArray[categoryIndex].elements[elementIndex].localizationIndex);
        
    }

    public string GetCurrentElementName()
    {
        return dressLocalization.VratiMiTekstBezEntera(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].localizationIndex);
    }


    public bool IsCurrentElementSelected()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].active)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// The element is not locked once its level is reached, or while it is premium and unbought.
    /// Otherwise it is locked when its price is 0 or more and it is unbought. For example,
    /// unlockAtLvl 8 at level 5 with price 200, unbought and not premium, gives true, while price
    /// −1 gives false.
    /// </summary>
    public bool IsCurrentElementLocked(){
        if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl<=Konstante.level){
            return false;
		}else if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought){
			return false;
		}else if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price>=0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought){
        	return true;
        }
  
        else {
        	return false;
        }
    }

    /// <summary>
    /// A level-reached element (unlockAtLvl not 0) can be selected unless it is premium without the
    /// full game, or priced above 0 and unbought. Any other element can be selected only if bought.
    /// </summary>
    public bool IsCurrentElementSelect()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level
            && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && !Konstante.fullGame)
            {
                return false;
            }
            else if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        else if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought){
            return true;
        }

        return false;
    }

    /// <summary>
    /// True for an unbought element whose unlock type is Chest1, Chest2 or Chest3.
    /// </summary>
    public bool IsCurrentElementPremium()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest1
                || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest2
                || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest3)
        {
            if (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }

        return false;

    }

    /// <summary>
    /// True for an unbought element whose unlock type is one of the six day rewards.
    /// </summary>
    public bool IsCurrentElementForDialyBonus()
    {

        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day5
                || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day10
                || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day15
                || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day20
                || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day25
                || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day30)
        {
            if (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }

        return false;

    }


    public bool IsCurrentElementForStones()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.ColecctStones)
        {
            if (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }

        return false;

    }


    /// <summary>
    /// Buyable means a price above 0, not yet bought, level-gated (unlockAtLvl not 0) and the level
    /// already reached.
    /// </summary>
    public bool IsCurrentElementBuyable()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 &&
            !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought &&
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0 &&
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The unlock moment is the local time now plus the element's hours, minutes and seconds. It is
    /// stored as DateTime.ToBinary text under "unlockingSpavacaTimeC{cat}E{el}" so that
    /// GetUnlockingElements can rebuild it with FromBinary. The in-progress flag itself is
    /// persisted only by SetOnEnd.
    /// </summary>
    public void SetCurrentElementUnlockingInProgress()
    {
        DateTime temp = System.DateTime.Now.AddHours(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].hoursUntilUnlock).AddMinutes(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].minutesUntilUnlock).AddSeconds(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].secondsUntilUnlock);
        //cuvanje vremena u playerPrefs
        
        PlayerPrefs.SetString("unlockingSpavacaTimeC"+getCurrentCategoryIndex()+"E"+getCurrentElementIndex(getCurrentCategoryIndex()),temp.ToBinary().ToString());

        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockInProgress=true;
        
        //postavljanje vremena
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].timeOfUnlock=temp;
        //postavljanje u listu

        listForUnlocking.Add(new structForUnlocking(getCurrentCategoryIndex(),getCurrentElementIndex(getCurrentCategoryIndex()),temp));
    }

    /// <summary>
    /// Changes memory only. It is persisted when the bought arrays are next written.
    /// </summary>
    public void SetCurrentElementBought()
    {
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought = true;
    }

    /// <summary>
    /// Returns the plain price once the level is reached. Otherwise it adds 500 for each missing
    /// level and caps the result at 5000. At level 5, unlockAtLvl 9 with price 300 gives 4×500+300
    /// = 2300. Unlock level 20 gives 7800, which is capped to 5000.
    /// </summary>
    public int getCurrentElementPrice()
    {
        if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl<=Konstante.level)
        {
            return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
        }
        else
        {
            int price = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
            int lvl = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;

            int plusL = lvl - Konstante.level;
            int newPrice = plusL * 500 + price;
            if (newPrice > 5000)
            {
                newPrice = 5000;
            }
            return newPrice;
        }
    }

    public int getCurrentElementUnlockLvl()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
    }
    #endregion


    #region SaveAndGet

    /// <summary>
    /// Saves the current element index and every element's color for category 2 only, then flushes
    /// PlayerPrefs to disk.
    /// </summary>
    void SetActiveData(){
        PlayerPrefs.SetInt("spavacaActive"+2, getCurrentElementIndex(2));

       for(int j=2; j<3; j++){
            for(int i=0;i<catArray[j].elements.Length;i++){
                PlayerPrefs.SetInt("colorActiveSpavacaC"+j+"E"+i,getCurrentColorIndex(j,i));
            }
        }
        
        PlayerPrefs.Save();
    }
    
    /// <summary>
    /// Restores the seen flags, with one bool array per category keyed by category index and
    /// defaulting to false. Reordering categories or elements therefore moves saved flags onto
    /// other elements.
    /// </summary>
    public void GetNotSeenObj(){
        for(int i=0;i<catArray.Length; i++){
            bool[] temp=PlayerPrefsX.GetBoolArray("SpavacaSeen"+i, false, catArray[i].elements.Length);
            for(int j=0; j<catArray[i].elements.Length; j++){
                catArray[i].elements[j].seen=temp[j];
            }
        }
    }
    
    public void SetNotSeenObj(){
        for(int i=0; i<catArray.Length; i++){
            bool [] temp=new bool[catArray[i].elements.Length];
            for(int j=0; j<catArray[i].elements.Length; j++){
                temp[j]=catArray[i].elements[j].seen;
            }
            PlayerPrefsX.SetBoolArray("SpavacaSeen"+i,temp);
        }
    }

    /// <summary>
    /// Writes one bought array per category under "boughtSpavaca" plus the category index.
    /// </summary>
    private void SetBoughtElements()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] temp = new bool[catArray[i].elements.Length];
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                temp[j] = catArray[i].elements[j].bought;
            }
            PlayerPrefsX.SetBoolArray("boughtSpavaca" + i, temp);
        }
    }

    /// <summary>
    /// Restores bought flags by position, defaulting to false for missing keys.
    /// </summary>
    private void GetBoughtElements()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] temp = PlayerPrefsX.GetBoolArray("boughtSpavaca" + i, false, catArray[i].elements.Length);
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].bought = temp[j];
            }
        }
    }

    /// <summary>
    /// Writes the in-progress flags. The unlock times are written separately, as each unlock is
    /// started.
    /// </summary>
    private void SetUnlockingElements()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] temp = new bool[catArray[i].elements.Length];
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                temp[j] = catArray[i].elements[j].unlockInProgress;
            }
            PlayerPrefsX.SetBoolArray("unlockingSpavacaBoolArrayByCat" + i, temp);
        }
    }

    /// <summary>
    /// Rebuilds listForUnlocking from saved flags and times, clearing it first so that repeated
    /// enables don't duplicate entries. An element whose time has already passed becomes bought
    /// immediately. A missing time key defaults to the moment of reading, so such an element
    /// becomes due almost at once.
    /// </summary>
    private void GetUnlockingElements()
    {
        listForUnlocking.Clear();

        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] temp = PlayerPrefsX.GetBoolArray("unlockingSpavacaBoolArrayByCat" + i, false, catArray[i].elements.Length);
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].unlockInProgress = temp[j];
                
                if (catArray[i].elements[j].unlockInProgress)
                {

                    long temp2 = System.Convert.ToInt64(PlayerPrefs.GetString("unlockingSpavacaTimeC"+i+"E"+j, System.DateTime.Now.ToBinary().ToString()));
                    DateTime res = System.DateTime.FromBinary(temp2);

                    catArray[i].elements[j].timeOfUnlock=res;
                    
                    if(System.DateTime.Compare(res,System.DateTime.Now)<0){
                        catArray[i].elements[j].bought=true;   
                        catArray[i].elements[j].unlockInProgress=false;
                    }else{
                        listForUnlocking.Add(new structForUnlocking(i, j, res));
                    
                    }
                    
                }
            }
        }
    }
    
    private void PrintBoolArray(bool[] array){
        string output=string.Empty;
        
        for(int i=0; i<array.Length; i++){
            output=output+" "+array[i].ToString();
        }
        Debug.Log("array je : "+output);
    }
    
    #endregion

    #region timeUnlock

    /// <summary>
    /// While unlocks are pending, this checks them at most once per second. t holds the Time.time
    /// after which the next check may run.
    /// </summary>
    private void Update()
    {
        if (listForUnlocking.Count > 0)
        {
            if (t < Time.time)
            {
                t = Time.time + 1;
                CheckIfTimePassed();
            }
           
        }
    }

    /// <summary>
    /// Walks the list backwards so that RemoveAt doesn't skip the following entry. Changes stay in
    /// memory until the flags are saved.
    /// </summary>
    void CheckIfTimePassed()
    {
        for (int i = listForUnlocking.Count - 1; i > -1; i--)
        {
            if (System.DateTime.Compare(listForUnlocking[i].timeOfUnlock, System.DateTime.Now) < 0)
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

    public bool IsCurrentElementUnlockingAtTheMoment()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockInProgress)
        {
            return true;
        }
        return false;

    }

    /// <summary>
    /// Returns the current time when the element isn't unlocking, so any remaining time computed
    /// from it is zero.
    /// </summary>
    public DateTime GetUnlockTimeOfCurrentElement()
    {
        if (IsCurrentElementUnlockingAtTheMoment())
        {
            return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].timeOfUnlock;
        }
        return System.DateTime.Now;
    }

    /// <summary>
    /// Full configured duration, not the remaining time. For example, 1 hour, 30 minutes and 0
    /// seconds gives 01:30:00. When the element isn't unlocking, the result is an empty TimeSpan.
    /// </summary>
    public TimeSpan GetTotalUnlockTimeOfCurrentElement()
    {
        if (IsCurrentElementUnlockingAtTheMoment())
        {
            TimeSpan temp = new TimeSpan(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].hoursUntilUnlock,
                catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].minutesUntilUnlock, 
                catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].secondsUntilUnlock);
            return temp;
        }
        return new TimeSpan();
    }

    /// <summary>
    /// Completes every pending entry for the current element at once. Its saved time key stays in
    /// PlayerPrefs, but it is read only for elements whose in-progress flag is set.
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
    #endregion

    #region enableDisable methods


    /// <summary>
    /// Load order matters. GetUnlockingElements may set bought for expired unlocks, so it must run
    /// after GetBoughtElements, which would otherwise overwrite those flags. The install check then
    /// adds and saves its own bought flags.
    /// </summary>
    private void OnEnable(){
        GetNotSeenObj();
        GetBoughtElements();
        GetUnlockingElements();
        CheckIfExternalGamesInstalled();
    }

    /// <summary>
    /// Runs only when a GameObject named "Komunikacija" exists. Package entries 0 and 1 map to
    /// InstallGame1 and InstallGame2.
    /// </summary>
    private void CheckIfExternalGamesInstalled()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            //install game 1
            if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(Konstante.paketiEksternihIgara[0]))
            {
                SetItemsUnlocked(Konstante.DayType.InstallGame1);
            }

            //install game 2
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
    /// True for an unbought element whose unlock type is InstallGame1 or InstallGame2.
    /// </summary>
    public bool IsCurrentElementForInstallGame()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame1
            || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame2
            )
        {
            if (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }

        return false;
    }



    /// <summary>
    /// Persists the seen, bought and in-progress flags, then flushes PlayerPrefs to disk.
    /// </summary>
    public void SetOnEnd(){
        SetNotSeenObj();
        SetBoughtElements();
        SetUnlockingElements();//playerPrefs
        PlayerPrefs.Save();
    }
    
    /// <summary>
    /// Only category 2 does anything. It saves the current element index, applies that element as
    /// active through SetElement and saves its color, without flushing to disk.
    /// </summary>
    public void SetActiveDataForCategory(int categoryIndex){
            switch(categoryIndex){
            
            case 0:
            break;
            case 1:
            break;
                
            case 2:
            
            PlayerPrefs.SetInt("spavacaActive"+2,getCurrentElementIndex(2));

            SetElement(categoryIndex,getCurrentElementIndex(2));
                
                PlayerPrefs.SetInt("colorActiveSpavacaC2E"+getCurrentElementIndex(2),getCurrentColorIndex(2,        getCurrentElementIndex(2)));

            break;
            
                
            case 3:
            break;
                
            case 4:
            break;

        }

    }
    
    /// <summary>
    /// Restores colors for category 2, then shows and activates the saved element. The fallback is
    /// the active element, or the sentinel 1000 when none is active. setCurrentColorIndex writes
    /// each loaded value back to PlayerPrefs unchanged.
    /// </summary>
    public void GetActiveData(){
        
      for(int j=2; j<3; j++){

            for(int i=0;i<catArray[j].elements.Length;i++){

                int defaultColorIndex=getDefaultColorIndex(j,i);
                
                setCurrentColorIndex(j,i, PlayerPrefs.GetInt("colorActiveSpavacaC"+j+"E"+i, defaultColorIndex));

                if (catArray[j].elements[i].colorable)
                {
                    ColorElement(j, i, getCurrentColorIndex(j, i));
                }
            }
            
        }
        SetElement(2, PlayerPrefs.GetInt("spavacaActive"+2, getActiveElementIndex(2)));
        
        SetNewElementsBadgeMainInterface();
    }

    void OnApplicationPause(bool paused)
    {
    }

    #endregion

 
    #region Localization

    /// <summary>
    /// Replaces names and text sizes from arrays indexed by localizationIndex. Both arrays must
    /// cover every index used by any element.
    /// </summary>
    public void ChangeLanguage(string[] items, float[] size)
    {

        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {

                catArray[i].elements[j].elementName = items[catArray[i].elements[j].localizationIndex];

                catArray[i].elements[j].localizationSize = size[catArray[i].elements[j].localizationIndex];
            }
        }

    }
 

    #endregion
    
#region classes
    /// <summary>
    /// One group of elements. categoryType chooses how ViewElement applies them, and elements is a
    /// reorderable inspector list.
    /// </summary>
    [System.Serializable]
    public class Category{
        public enum Type{Kreveti,Lampe,Zid,Posteljina,Slike}
        
        public string categoryName;
        public Type categoryType;
        [Reorderable]
        public ElementList elements;
        
        public bool colorableSimple;
        
        public int paletteIndex;
        
    }
    
      [System.Serializable]
     public class ElementList : ReorderableArray<Element>{}

    /// <summary>
    /// Per-element data for the inspector and runtime state. The bought, seen and unlockInProgress
    /// flags are saved by position in the list.
    /// </summary>
    [System.Serializable]
    public class Element{
        // opsti info
        
        
        public string elementName;
        public bool unlocked;
        public bool bought;
        public bool seen;
        public bool boolNew;
        public bool active;
        /// <summary>
        /// current means shown by ViewElement, and active means chosen by SetElement. At most one
        /// of each is set per category after those calls.
        /// </summary>
        public bool current;
        public bool premium;
        
        public Konstante.DayType tipOtklj;
        
        /// <summary>
        /// 0 means the element is not level-gated. Such elements count as new only once bought and
        /// are excluded from the level-reached tests in navigation.
        /// </summary>
        public int unlockAtLvl;    
        public int price;
        
        //materijal element
        public bool materialChange;
        public Material mat;
        public int materialID;
        public MaterialProps materialElements;
        
        
        //simple object
        public bool simpleObjects;
        public GameObject Object1;
        public GameObject Object2;
        
        //colored element
        public bool colorable;
        public int currentColorIndex;
        public int defaultColorIndex;


        public int localizationIndex;
        public float localizationSize=1;


        //locked based on time only
        public bool unlockInProgress;
        public int unlockNowPrice;
        public int hoursUntilUnlock;
        public int minutesUntilUnlock;
        public int secondsUntilUnlock;
        /// <summary>
        /// Held in memory only. The saved copy is the binary string written by
        /// SetCurrentElementUnlockingInProgress.
        /// </summary>
        public DateTime timeOfUnlock;


        /// <summary>
        /// Used only by Zid elements, to choose and tile the bedding texture that goes with the
        /// wall.
        /// </summary>
        public int Posteljina_Mat_ID;
        public MaterialProps Posteljina_Jastuk_Tiling;
        public MaterialProps Posteljina_Jorgan_Tiling;
        public MaterialProps Posteljina_Dusek_Tiling;

        public GameObject Lampa;
        public GameObject Kreveti;
        public GameObject Slike;

    }
    
    [System.Serializable]
    public class MaterialProps{
        public float xTiling;
        public float yTiling;
        
        public string pathToResource;
    }
    
    
    [System.Serializable]
    public class ColoringPalette{
        public string name;
        
        public Color[] list; 
    }
    
#endregion
    
}
