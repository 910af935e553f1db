/*
 * Exercises a Unity sticker album through xUnit: opening bags, placing stickers by dragging,
 * counters, the tutorial hand, page rewards, dialogs, localized labels and layout helpers. Most
 * tests seed PlayerPrefs first, then build the album scene with BuildAlbum, which returns an Album
 * holding the objects the assertions read. Input is driven by pressing and releasing the mouse at
 * screen points taken from the album camera, with Engine.Frame or Engine.Run advancing time
 * between steps. PlayerPrefs arrays such as activeStickers, placedStickers and duplicateStickers
 * hold one entry per sticker, indexed like StickersList.
 */
using System.Globalization;
using System.Linq;
using ArabicSupport;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Scene helpers such as Make, Add, MakeButton, Build, Tap and Key are used unqualified, from the
/// GameTest base.
/// </summary>
public class StickersAlbumTests : GameTest
{
    // The album scene's objects: StickersMain on "Script" with sticker i on page pages[i] (its place at
    // x = -6 + 2i, y = 2 and its draggable in MainStickersHolder at y = -4), the counters, the drag hand,
    // the page dialogs, the bag screen (shut) with its close collider, and the sounds.
    class Album
    {
        public Camera cam;
        public StickersMain main;
        public StickerBagOpening bag;
        public StickersInterfaceMain ui;
        public GameObject mainPages, mainInterface, hand, completed, info, infoButton;
        public PageCompletedDialog completedDialog;
        public Text infoText;
    }

    /// <summary>
    /// Builds one album with a sticker per entry of pages, where pages[i] is the page of sticker i;
    /// types, when given, needs at least as many entries as pages, otherwise every sticker is
    /// Ordinary. Example: new[] { 0, 2 } makes two stickers, the second at x = -4 on Page2.
    /// </summary>
    static Album BuildAlbum(int[] pages, StickersMain.StickerType[] types = null)
    {
        var a = new Album();
        Build(() =>
        {
            a.cam = MakeCamera();
            MakeSounds();
            Add<Komunikacija>(Make("Komunikacija"));

            a.mainPages = Make("MainPagesParent");
            a.mainInterface = Make("MainInterface");
            GameObject holder = Make("MainStickersHolder");
            // Three pages are made whatever pages holds, so each entry of pages must be 0, 1 or 2,
            // or indexing pageObjects throws.
            var pageObjects = Enumerable.Range(0, 3).Select(p => Make("Page" + p, a.mainPages.transform).transform).ToArray();
            a.hand = Make("StickersTutHandMoving");
            Add<Animator>(a.hand);
            // The tutorial's hand field points at the same hand object the tests watch.
            StickersTutorial tutorial = Add<StickersTutorial>(Make("StickersTutorial"), t => t.StickersTutHandMoving = a.hand.transform);

            GameObject script = Make("Script");
            a.ui = Add<StickersInterfaceMain>(Make("StickersInterface"), u =>
            {
                // The interface is pointed at the Script object, which gets StickersMain further
                // down in the same Build.
                u.StickersMain = script.transform;
                u.duplicatesCount = Add<TextMesh>(Make("Duplicates"));
                u.newStickersCount = Add<TextMesh>(Make("NewStickers"));
                u.StickerName = Add<TextMesh>(Make("StickerName"));
            });

            GameObject switchScene = Make("TempSwitchScene");
            Add<SwitchScene>(switchScene, s => { s.MainPagesParent = a.mainPages; s.MainInterface = a.mainInterface; });
            // The completed dialog starts shut and gets twelve reward children and twelve texts;
            // the reward tests expect exactly one active slot, at the completed page's index.
            a.completed = Make("PageCompletedDialog", null, false);
            GameObject rewards = Make("Rewards", a.completed.transform);
            for (int i = 0; i < 12; i++) Make("Reward" + i, rewards.transform);
            a.completedDialog = Add<PageCompletedDialog>(a.completed, d =>
            {
                // Empty text arrays leave the coin controller nothing to write to when the balance
                // changes.
                d.kontrolaNovcica = Add<CoinsKontroler>(Make("Coins"), c => { c.coinsTexts = new TextMesh[0]; c.diamantsTexts = new TextMesh[0]; c.coinsUITexts = new Text[0]; c.diamantsUITexts = new Text[0]; });
                d.xmlParser = Add<DressUpLocalization>(Make("DressUpLocalization"));
                d.rewardsHolder = rewards.transform;
                d.TempSwitchScene = switchScene.transform;
                d.textovi = Enumerable.Range(0, 12).Select(i => Add<TextMesh>(Make("Text" + i, a.completed.transform))).ToArray();
            });
            a.info = Make("PageInfoDialog", null, false);
            a.infoText = Add<Text>(Make("InfoText", a.info.transform));
            Add<PageInfoDialog>(a.info, d =>
            {
                d.pageInfoText = a.infoText;
                d.xmlStickers = Add<xmlParserStickers>(Make("XmlStickers"), x => x.texts = new xmlParserStickers.TextElementList());
                d.rewards = Enumerable.Range(0, 12).Select(i => Make("InfoReward" + i, a.info.transform)).ToArray();
            });
            a.infoButton = MakeButton("InfoDugme", new Vector3(7f, 4f, 0f));
            // The close collider sits at z = -1 rather than 0 and starts shut; the bag screen
            // reaches it through kolajderZaClose.
            GameObject close = MakeButton("Close", new Vector3(0f, 0f, -1f));
            close.SetActive(false);
            a.bag = Add<StickerBagOpening>(Make("BagScreen", null, false), b => b.kolajderZaClose = close);

            a.main = Add<StickersMain>(script, m =>
            {
                m.Pages = pageObjects;
                m.MainStickersHolder = holder.transform;
                m.interfaceMain = a.ui;
                m.tutorial = tutorial;
                m.pageCompletedDialog = a.completed;
                m.pageInfoDialog = a.info;
                m.pageInfoButton = a.infoButton;
                m.bagOpening = a.bag;
                // Sticker i's draggable sits in the holder at (-6 + 2i, -4) and its place at (-6 +
                // 2i, 2), straight above it; e.g. sticker 1 is at x = -4. The holder's children
                // are made in sticker order, so GetChild(i) is sticker i, which Drag relies on.
                for (int i = 0; i < pages.Length; i++)
                {
                    MakeButton("Sticker" + i, new Vector3(-6f + 2f * i, -4f, 0f), holder.transform);
                    GameObject place = MakeButton("Place" + i, new Vector3(-6f + 2f * i, 2f, 0f), pageObjects[pages[i]]);
                    place.AddComponent<SpriteRenderer>();
                    m.StickersList.Add(new StickersMain.Sticker { StickerName = "Sticker " + i, Type = types != null ? types[i] : StickersMain.StickerType.Ordinary, PositionToPlace = place.transform, page = pages[i] });
                }
            });
        });
        // One frame runs before returning, so the counters and hand that tests read show the album
        // after that frame.
        Engine.Frame();
        return a;
    }

    // Press on the sticker waiting in the holder, release over its place.
    static void Drag(Album a, int sticker, GameObject to)
    {
        // One frame between press and release lets the press register on its own; a release over
        // any object but the sticker's place, such as a wrong place, leaves it unplaced.
        Input.PressMouse(a.cam.WorldToScreenPoint(a.main.MainStickersHolder.GetChild(sticker).position));
        Engine.Frame();
        Input.ReleaseMouse(a.cam.WorldToScreenPoint(to.transform.position));
        Engine.Frame();
    }

    /// <summary>
    /// Returns the place object made for that sticker in BuildAlbum.
    /// </summary>
    static GameObject Place(Album a, int sticker) { return a.main.StickersList[sticker].PositionToPlace.gameObject; }

    /// <summary>
    /// Compares vectors within a distance of 1e-4, since float layout values rarely match exactly;
    /// the failure message shows both.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 1e-4f, expected + " != " + actual); }

    [Fact]
    public void OpeningABagSpendsBlueFirstShowsTheNewStickersAsGotAndTheCloseTapReturnsToTheAlbum()
    {
        // Two bags under brojKesicaIzShopa and one under brojKesicaIzShopaPurple; the counts 1 and
        // 1 below show the opening spends from the first key while it has any.
        PlayerPrefs.SetInt("brojKesicaIzShopa", 2);
        PlayerPrefs.SetInt("brojKesicaIzShopaPurple", 1);
        // Only sticker 0 is got before the bag, so it comes back as a duplicate and the other
        // three as new.
        PlayerPrefsX.SetBoolArray("activeStickers", new[] { true, false, false, false });
        PlayerPrefs.SetString("StickerPlaced0", "aaa");
        // Sticker 1 is Rare and sticker 2 Epic, which decides which item each opened card shows.
        var types = new[] { StickersMain.StickerType.Ordinary, StickersMain.StickerType.Rare, StickersMain.StickerType.Epic, StickersMain.StickerType.Ordinary };
        Album a = BuildAlbum(new[] { 0, 0, 1, 1 }, types);

        StickerBagOpening bag = a.bag;
        // The objects the bag screen needs are made and wired here, after BuildAlbum and before
        // the screen is first enabled.
        GameObject screen = bag.gameObject, close = bag.kolajderZaClose, bagChildren = Make("GotInABag", screen.transform), ruka = Make("Ruka", null, false);
        GameObject tapAnywhere = Make("TapAnywhere", null, false);
        OpenedStickerPositions[] positions = Enumerable.Range(0, 4).Select(i => Add<OpenedStickerPositions>(Make("Position" + i), p =>
        {
            p.ordinaryItem = Make("Ordinary", p.transform); p.rareItem = Make("Rare", p.transform); p.epicItem = Make("Epic", p.transform);
            p.newBadge = Make("New", p.transform); p.itemName = Add<TextMesh>(Make("Name", p.transform));
        })).ToArray();
        // Five Got children for four stickers: the fifth must stay hidden.
        for (int i = 0; i < 5; i++) Add<Animator>(Make("Got" + i, bagChildren.transform));
        bag.StickersGotInABagParent = bagChildren.transform; bag.StickersMain = a.main.transform;
        bag.stickerPositions = positions.Select(p => p.gameObject).ToArray();
        bag.kartaCelaAnim = Add<Animator>(Make("Karta")); bag.kartaSaMakazeAnim = Add<Animator>(Make("Makaze"));
        bag.efekatPar = Make("Efekat", null, false); bag.pagesGame = a.mainPages;
        bag.kesicaMat = new Material(Shader.Find("Standard")); bag.rukaOtvaranje = ruka; bag.tapAnywhereObject = tapAnywhere;

        // Enabling the screen opens a bag at once: one bag is spent, the bag material gets a
        // texture and the album pages are hidden.
        screen.SetActive(true);
        Assert.Equal(1, PlayerPrefs.GetInt("brojKesicaIzShopa"));
        Assert.Equal(1, PlayerPrefs.GetInt("brojKesicaIzShopaPurple"));
        Assert.NotNull(bag.kesicaMat.mainTexture);
        Assert.False(a.mainPages.activeSelf);
        GameObject anywhere = Make("Anywhere");
        Tap(anywhere, a.cam);   // too early: nothing opens
        Assert.False(ruka.activeSelf);
        // After 2 seconds the opening hand shows, but no card yet.
        Engine.Run(2f);
        Assert.True(ruka.activeSelf);
        Assert.False(positions[0].gameObject.activeSelf);

        // The second tap opens the bag; 2.5 seconds later the hand is gone and the cards are out.
        Tap(anywhere, a.cam);
        Engine.Run(2.5f);
        Assert.False(ruka.activeSelf);
        // Card i names sticker i and its Got animator's param is i + 1, so with four stickers the
        // params run 1 to 4.
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal("Sticker " + i, positions[i].itemName.text);
            Assert.True(positions[i].gameObject.activeSelf);
            Assert.True(bagChildren.transform.GetChild(i).gameObject.activeSelf);
            Assert.Equal(i + 1, bagChildren.transform.GetChild(i).GetComponent<Animator>().GetInteger("param"));
        }
        Assert.False(bagChildren.transform.GetChild(4).gameObject.activeSelf);
        Assert.True(positions[1].rareItem.activeSelf && !positions[1].ordinaryItem.activeSelf);
        Assert.True(positions[2].epicItem.activeSelf && !positions[2].rareItem.activeSelf);
        Assert.False(positions[0].newBadge.activeSelf);   // got before: a duplicate, not new
        Assert.True(positions[3].newBadge.activeSelf);
        // Every sticker, the duplicate included, is now active and marked newest, and sticker 0's
        // duplicate count becomes 1.
        Assert.True(a.main.StickersList.All(s => s.active && s.newestSticker));
        Assert.Equal(new[] { true, true, true, true }, PlayerPrefsX.GetBoolArray("activeStickers", false, 0));
        Assert.Equal(new[] { 1, 0, 0, 0 }, PlayerPrefsX.GetIntArray("duplicateStickers", 0, 0));
        // The counter reads 4 because all four stickers are active and none is placed, the rule
        // the counters test also checks.
        Assert.Equal("4", a.ui.newStickersCount.text);
        Assert.Equal(1, PlayerPrefs.GetInt("NeotvoreniStikeri"));
        Assert.True(tapAnywhere.activeSelf && close.activeSelf);
        Assert.Empty(Debug.errors);

        // Closing hides the screen and its collider and shows the pages again; the drag right
        // after shows the album takes input once more.
        Tap(close, a.cam);
        Assert.False(screen.activeSelf || close.activeSelf);
        Assert.True(a.mainPages.activeSelf);
        Drag(a, 1, Place(a, 1));
        Assert.True(a.main.StickersList[1].placed);
    }

    [Fact]
    public void SpendingTakesPurpleThenGoldOnceBlueIsGoneAndNothingWhenEmpty()
    {
        // A second bag screen is built by hand, with no cards, so only the bag counts are watched.
        Album a = BuildAlbum(new[] { 0 });
        StickerBagOpening bag = null;
        GameObject screen = Make("BagScreen", null, false);
        bag = Add<StickerBagOpening>(screen, b =>
        {
            b.StickersGotInABagParent = Make("GotInABag").transform; b.stickerPositions = new GameObject[0];
            b.pagesGame = a.mainPages; b.efekatPar = Make("Efekat"); b.kolajderZaClose = Make("Close"); b.tapAnywhereObject = Make("Tap");
            b.kesicaMat = new Material(Shader.Find("Standard"));
        });
        PlayerPrefs.SetInt("brojKesicaIzShopa", 2);
        PlayerPrefs.SetInt("brojKesicaIzShopaPurple", 1);
        PlayerPrefs.SetInt("brojKesicaIzShopaGold", 1);
        // Counts in key order: plain, Purple, Gold.
        int[] Counts() => new[] { PlayerPrefs.GetInt("brojKesicaIzShopa"), PlayerPrefs.GetInt("brojKesicaIzShopaPurple"), PlayerPrefs.GetInt("brojKesicaIzShopaGold") };
        // Each enable of the screen is one opening; toggling it off and on opens again.
        screen.SetActive(true);
        Assert.Equal(new[] { 1, 0, 1 }, Counts());
        screen.SetActive(false); screen.SetActive(true);
        Assert.Equal(new[] { 0, 0, 0 }, Counts());
        // With every count at zero, an opening leaves them at zero rather than going below.
        screen.SetActive(false); screen.SetActive(true);
        Assert.Equal(new[] { 0, 0, 0 }, Counts());
    }

    [Fact]
    public void OverviewEntryTappedThroughTheDragListOpensThatPage()
    {
        // Sticker 0 is got and placed, sticker 1 neither.
        PlayerPrefsX.SetBoolArray("activeStickers", new[] { true, false });
        PlayerPrefsX.SetBoolArray("placedStickers", new[] { true, false });
        Album a = BuildAlbum(new[] { 0, 1 });
        a.mainPages.SetActive(false);
        a.mainInterface.SetActive(false);
        var normal = new Material(Shader.Find("Standard"));
        SpriteRenderer[] albumStickers = { Add<SpriteRenderer>(Make("A0")), Add<SpriteRenderer>(Make("A1")) };
        // A black tint on the second album sprite, which must survive opening the overview.
        albumStickers[1].color = Color.black;
        GameObject overview = Make("Overview", null, false), entries = Make("Entries", overview.transform);
        // Three entries, one per page, 4 units apart so a tap hits only one.
        for (int i = 0; i < 3; i++) MakeButton("Entry" + i, new Vector3(-4f + 4f * i, 0f, 0f), entries.transform);
        Build(() =>
        {
            Add<StickersAlbumMain>(overview, o =>
            {
                o.StickersMain = a.main.transform; o.MainPagesParent = a.mainPages.transform; o.PagesParent = entries.transform;
                o.normalSpriteMat = normal; o.stikeriAlbum = albumStickers; o.holderStikeri = a.main.MainStickersHolder.gameObject;
                o.holderRukaTut = a.hand; o.mainInterface = a.mainInterface;
            });
            Add<Slajder_I_Kliker_Gore_Dole_Shop>(overview, s => { s.objekat_koji_se_pomera = entries.transform; s.parent_od_dugmica = entries.transform; s.pozadina_za_kliktanje = Make("Bg").transform; });
        });

        // Opening the overview hides the draggable holder and gives the placed sticker's album
        // sprite the normal material, while the unplaced one keeps its black tint.
        overview.SetActive(true);
        Assert.False(a.main.MainStickersHolder.gameObject.activeSelf);
        Assert.Same(normal, albumStickers[0].sharedMaterial);
        Assert.Equal(Color.black, albumStickers[1].color);

        // Entry 2 leads to page 2: the overview closes, pages and interface return with only Page2
        // active, and the holder shows again.
        Tap(entries.transform.GetChild(2).gameObject, a.cam);
        Assert.False(overview.activeSelf);
        Assert.True(a.mainPages.activeSelf && a.mainInterface.activeSelf);
        Assert.Equal(new[] { false, false, true }, a.main.Pages.Select(p => p.gameObject.activeSelf));
        Assert.True(a.main.MainStickersHolder.gameObject.activeSelf);
    }

    [Fact]
    public void DuplicateTappedThroughTheDragListOpensItsStickersPage()
    {
        // Stickers sit on pages 0 and 2, so entry 1, the second sticker's, must open page 2 rather
        // than page 1.
        Album a = BuildAlbum(new[] { 0, 2 });
        a.mainPages.SetActive(false);
        a.mainInterface.SetActive(false);
        GameObject list = Make("Duplicates", null, false), entries = Make("Entries", list.transform);
        for (int i = 0; i < 2; i++) MakeButton("Entry" + i, new Vector3(-4f + 4f * i, 0f, 0f), entries.transform);
        Build(() =>
        {
            Add<StickersMultiples>(list, m => { m.StickersMain = a.main.transform; m.MainPagesParent = a.mainPages.transform; m.mainInterface = a.mainInterface; });
            Add<Slajder_I_Kliker_Gore_Dole_Shop>(list, s => { s.objekat_koji_se_pomera = entries.transform; s.parent_od_dugmica = entries.transform; s.pozadina_za_kliktanje = Make("Bg").transform; });
        });
        list.SetActive(true);
        Tap(entries.transform.GetChild(1).gameObject, a.cam);
        Assert.False(list.activeSelf);
        Assert.True(a.mainPages.activeSelf && a.mainInterface.activeSelf);
        Assert.Equal(new[] { false, false, true }, a.main.Pages.Select(p => p.gameObject.activeSelf));
    }

    [Fact]
    public void CountersShowNewAndDuplicatesAndPlacingTheLastNewSetsTheEnergyReward()
    {
        // Sticker 0 is placed, sticker 1 got but unplaced and sticker 2 not got; the duplicates 2
        // + 1 + 0 give the count 3, and only sticker 1 counts as new.
        PlayerPrefsX.SetBoolArray("activeStickers", new[] { true, true, false });
        PlayerPrefsX.SetBoolArray("placedStickers", new[] { true, false, false });
        PlayerPrefsX.SetIntArray("duplicateStickers", new[] { 2, 1, 0 });
        Album a = BuildAlbum(new[] { 0, 0, 0 });
        Assert.Equal("1", a.ui.newStickersCount.text);
        Assert.Equal("3", a.ui.duplicatesCount.text);
        Assert.False(a.main.MainStickersHolder.GetChild(2).gameObject.activeSelf);   // not got yet

        Drag(a, 1, Place(a, 2));   // the wrong place: not placed
        Assert.Equal("1", a.ui.newStickersCount.text);
        Assert.False(Konstante.namestioDragulje);

        // While the press holds sticker 1 its name shows; releasing over its own place clears the
        // name, drops the new count to 0, sets namestioDragulje and saves the placement.
        Input.PressMouse(a.cam.WorldToScreenPoint(a.main.MainStickersHolder.GetChild(1).position));
        Engine.Frame();
        Assert.Equal("Sticker 1", a.ui.StickerName.text);
        Input.ReleaseMouse(a.cam.WorldToScreenPoint(Place(a, 1).transform.position));
        Engine.Frame();
        Assert.Equal("", a.ui.StickerName.text);
        Assert.Equal("0", a.ui.newStickersCount.text);
        Assert.True(Konstante.namestioDragulje);
        Assert.Equal(new[] { true, true, false }, PlayerPrefsX.GetBoolArray("placedStickers", false, 0));
        Assert.False(a.completed.activeSelf);   // sticker 2 of the page is still missing
    }

    [Fact]
    public void NoNewStickersWithoutAPlacementGivesNoReward()
    {
        // Nothing new and nothing duplicated: both counters read 0, and no reward flag is set
        // without a placement.
        PlayerPrefsX.SetBoolArray("activeStickers", new[] { true });
        PlayerPrefsX.SetBoolArray("placedStickers", new[] { true });
        Album a = BuildAlbum(new[] { 0 });
        Assert.Equal("0", a.ui.newStickersCount.text);
        Assert.Equal("0", a.ui.duplicatesCount.text);
        Assert.False(Konstante.namestioDragulje);
    }

    [Fact]
    public void DragHandGlidesToThePlaceAndLoopsUntilTheStickerIsPlaced()
    {
        // Only sticker 1 is got and unplaced, so the hand teaches that one: it starts at the
        // draggable's (-4, -4) shifted by (-0.385, -0.42) and heads for the place at y = 2 with
        // the same shift.
        PlayerPrefsX.SetBoolArray("activeStickers", new[] { false, true });
        Album a = BuildAlbum(new[] { 0, 0 });
        var start = new Vector3(-4f - 0.385f, -4f - 0.42f, 0f);
        var end = new Vector3(-4f - 0.385f, 2f - 0.42f, 0f);
        Assert.True(a.hand.activeSelf);
        Assert.Equal(start, a.hand.transform.position);
        Animator anim = a.hand.GetComponent<Animator>();
        // The animator param tracks the stages: 1 at the start, 2 once moving after about 1.2
        // seconds, 3 near the place.
        Assert.Equal(1, anim.GetInteger("param"));
        Engine.Run(1.2f);
        Assert.Equal(2, anim.GetInteger("param"));
        Assert.True(a.hand.transform.position.y > start.y);
        Assert.True(Engine.RunUntil(() => anim.GetInteger("param") == 3, 3f));
        Assert.True((a.hand.transform.position - end).magnitude < 0.1f);
        // After reaching the place the hand returns exactly to the start and rises again, so the
        // loop repeats until the sticker is placed.
        Assert.True(Engine.RunUntil(() => a.hand.transform.position == start, 2f));   // loops back
        Engine.Run(1.5f);
        Assert.True(a.hand.transform.position.y > start.y);

        // Placing hides the hand and saves StickersTutorialCompleted, and the hand then stays
        // where it was left for the next second.
        Drag(a, 1, Place(a, 1));
        Assert.False(a.hand.activeSelf);
        Assert.True(PlayerPrefs.HasKey("StickersTutorialCompleted"));
        Vector3 left = a.hand.transform.position;
        Engine.Run(1f);
        Assert.Equal(left, a.hand.transform.position);
    }

    [Fact]
    public void RoomHintHandShowsWhileBagsWaitAndTheTutorialIsNotDone()
    {
        Add<KontrolaProtokaKrozEkrane>(Make("KontrolaProtoka")).DodajKesicuStikera(2);   // bags won wait unopened
        GameObject ruka = Make("Ruka", null, false), pregled = Make("RukaPregled", null, false), lvlUp = Make("LvlUp", null, false);
        GameObject dugme = Make("StikeriSobaDugme", null, false);
        Add<UkljuciRukuStikeri>(dugme, u => { u.ruka = ruka; u.rukaZaSobuZaPregled = pregled; u.lvlUpNovi = lvlUp; });
        // Enabling the room button shows the hint hand while bags wait.
        dugme.SetActive(true);
        Assert.True(ruka.activeSelf);
        // An active lvlUpNovi object hides the hand on the next frame, and the hand comes back a
        // frame after that object is shut.
        lvlUp.SetActive(true);
        Engine.Frame();
        Assert.False(ruka.activeSelf);
        lvlUp.SetActive(false);
        Engine.Frame();
        Assert.True(ruka.activeSelf);
        // The DeaktivirajRukuStikeri message hides the hand at once.
        GameObject.Find("StikeriSobaDugme").SendMessage("DeaktivirajRukuStikeri");
        Assert.False(ruka.activeSelf);

        // Either a saved StickersTutorialCompleted key or a zero NeotvoreniStikeri count keeps the
        // hand off when the button is enabled again.
        PlayerPrefs.SetString("StickersTutorialCompleted", "aaa");
        ruka.SetActive(true);
        dugme.SetActive(false); dugme.SetActive(true);
        Assert.False(ruka.activeSelf);
        PlayerPrefs.DeleteKey("StickersTutorialCompleted");
        PlayerPrefs.SetInt("NeotvoreniStikeri", 0);
        ruka.SetActive(true);
        dugme.SetActive(false); dugme.SetActive(true);
        Assert.False(ruka.activeSelf);
    }

    [Fact]
    public void CompletedPagePaysDiamondsOrUnlocksItsOutfitAndInfoShowsTheReward()
    {
        PlayerPrefsX.SetBoolArray("activeStickers", new[] { true, true });
        Album a = BuildAlbum(new[] { 0, 2 });
        // Page 2 holds only sticker 1 and page 0 only sticker 0, so one drag completes each.
        a.main.GoToAppropriatePageInstant(2);
        Tap(a.infoButton, a.cam);
        Assert.True(a.info.activeSelf);
        // The info dialog names the page's reward and shows only reward slot 2 of the 12.
        Assert.Equal("Complete this page to win 30 diamonds!", a.infoText.text);
        Assert.Equal(2, Enumerable.Range(0, 12).Single(i => a.info.transform.Find("InfoReward" + i).gameObject.activeSelf));
        a.info.SetActive(false);

        // Completing page 2 opens the completed dialog over hidden pages and interface, adds the
        // 30 diamonds to both Konstante.brojDijamanata and the saved brojDijamanata, writes 30
        // into text slot 2 and logs a completion message for the page.
        Drag(a, 1, Place(a, 1));
        Assert.True(a.completed.activeSelf);
        Assert.False(a.mainPages.activeSelf || a.mainInterface.activeSelf);
        Assert.Equal(130, Konstante.brojDijamanata);
        Assert.Equal(130, PlayerPrefs.GetInt("brojDijamanata"));
        Assert.Equal("30", a.completedDialog.textovi[2].text);
        Assert.Equal(2, Enumerable.Range(0, 12).Single(i => a.completedDialog.rewardsHolder.GetChild(i).gameObject.activeSelf));
        Assert.Contains("Flurry: rattletoys_completed", Debug.messages);

        // The dialog is shut and the pages are shown by hand before going to page 0.
        a.completed.SetActive(false);
        a.mainPages.SetActive(true);
        a.main.GoToAppropriatePageInstant(0);
        Tap(a.infoButton, a.cam);
        Assert.Equal("Complete this page to unlock the Romantic hair!", a.infoText.text);
        a.info.SetActive(false);
        // Page 0's reward is an outfit: its name goes into text slot 0, entry 16 of the 17-long
        // boughtCharacter5 array is saved as true, and the diamonds stay at 130.
        Drag(a, 0, Place(a, 0));
        Assert.Equal("Romantic hair", a.completedDialog.textovi[0].text);
        Assert.True(PlayerPrefsX.GetBoolArray("boughtCharacter5", false, 17)[16]);
        Assert.Equal(130, Konstante.brojDijamanata);
        Assert.Contains("Flurry: plushtoys_completed", Debug.messages);
        Assert.Empty(Debug.errors);
    }

    /// <summary>
    /// Sets up the HUD camera, sounds, and a flow controller whose loaderZaStikere is a shut loader
    /// object, handed back through out so tests can check that it opens.
    /// </summary>
    static Camera DialogScene(out KontrolaProtokaKrozEkrane protok, out GameObject loader)
    {
        Camera cam = MakeCamera("HudCamera");
        MakeSounds();
        Add<Komunikacija>(Make("Komunikacija"));
        loader = Make("LoaderZaStikere", null, false);
        // An out parameter can't be used inside a lambda, so the loader is copied to a local
        // first.
        GameObject l = loader;
        protok = MakeFlow(k => k.loaderZaStikere = l);
        return cam;
    }

    [Fact]
    public void GameStoneDialogOpensTheStickersRoomAtThePageAndCloses()
    {
        Camera cam = DialogScene(out KontrolaProtokaKrozEkrane protok, out GameObject loader);
        GameObject dialog = Make("DijalogZaGameStone");
        GameObject open = MakeButton("OpenGameStoneDugme", new Vector3(-2f, 0f, 0f), dialog.transform);
        GameObject x = MakeButton("xDugme", new Vector3(2f, 0f, 0f), dialog.transform);
        Add<Animator>(open);
        protok.kontrolaDijaloga.dijaloziSvi = new[] { dialog };
        Add<DijalogZaGameStone>(dialog, d => { d.HudCamera = cam; d.kojiZvuk = KontrolaZvuka.kontrolaZvuka; d.kontrolaProtoka = protok; });
        // Adding the dialog marks a dialog as active.
        Assert.True(Konstante.dialogActive);

        // pageNum 3 comes out as kojiEkranOtvoritiGameStone 2, one less.
        DijalogZaGameStone.pageNum = 3;
        Input.PressMouse(cam.WorldToScreenPoint(open.transform.position));
        Engine.Frame();
        // Pressing only sets the open button's dugmePritisnuto animator flag; the action happens
        // on release.
        Assert.True(open.GetComponent<Animator>().GetBool("dugmePritisnuto"));
        Input.ReleaseMouse(cam.WorldToScreenPoint(open.transform.position));
        Engine.Frame();
        // Release stores the page, shows the loader, closes the dialog and clears dialogActive.
        Assert.Equal(2, Konstante.kojiEkranOtvoritiGameStone);
        Assert.True(loader.activeSelf);
        Assert.False(dialog.activeSelf);
        Assert.False(Konstante.dialogActive);

        // Building the album now opens page 2 at once and resets kojiEkranOtvoritiGameStone to 0.
        Album a = BuildAlbum(new[] { 0 });
        Assert.Equal(new[] { false, false, true }, a.main.Pages.Select(p => p.gameObject.activeSelf));
        Assert.Equal(0, Konstante.kojiEkranOtvoritiGameStone);

        dialog.SetActive(true);
        Tap(x, cam);
        Assert.False(dialog.activeSelf);
    }

    [Fact]
    public void InstallGameDialogOpensTheStorePageAndClosesAlsoOnBack()
    {
        Camera cam = DialogScene(out KontrolaProtokaKrozEkrane protok, out GameObject loader);
        GameObject dialog = Make("DijalogZaInstallGame");
        GameObject install = MakeButton("InstallDugme2", new Vector3(0f, 0f, 0f), dialog.transform);
        protok.kontrolaDijaloga.dijaloziSvi = new[] { dialog };
        Add<DijalogZaInstallGame>(dialog, d => { d.HudCamera = cam; d.kojiZvuk = KontrolaZvuka.kontrolaZvuka; d.kontrolaProtoka = protok; });

        Konstante.Chartboost = true;   // an ad shown: taps are blocked and Back only closes the ad
        Tap(install, cam);
        Assert.Empty(Application.openedUrls);
        Key(KeyCode.Escape);
        Assert.False(Konstante.Chartboost);
        Assert.True(dialog.activeSelf);

        // With the ad flag clear, a tap opens the store page built from the second entry of
        // paketiEksternihIgara and closes the dialog.
        Tap(install, cam);
        Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=" + Konstante.paketiEksternihIgara[1] }, Application.openedUrls);
        Assert.False(dialog.activeSelf);

        dialog.SetActive(true);
        // Escape also closes the dialog when no ad is shown.
        Key(KeyCode.Escape);
        Assert.False(dialog.activeSelf);
    }

    [Fact]
    public void LabelsTakeTheTextFontAndScaleOfTheSavedLanguageAndArabicIsReshaped()
    {
        // Distinct special and standard fonts and materials let the asserts tell which one a label
        // got.
        Font special = new Font("special"), standard = new Font("standard");
        Material specialMat = new Material(Shader.Find("Standard")), standardMat = new Material(Shader.Find("Standard"));
        GameObject label = Make("Label"), uiLabel = Make("UiLabel"), uiKept = Make("UiKept");
        TextMesh mesh = Add<TextMesh>(label);
        MeshRenderer renderer = Add<MeshRenderer>(label);
        Text text = Add<Text>(uiLabel), kept = Add<Text>(uiKept, t => t.text = "kept");
        GameObject parsers = Make("Parsers");
        Build(() =>
        {
            var p = Add<xmlParserStickers>(parsers, x =>
            {
                x.specijalniFont = special; x.specijalniFontMaterijal = specialMat; x.StandardFont = standard; x.StandardFontMat = standardMat;
                x.texts = new xmlParserStickers.TextElementList();
                // The mesh label uses xml index 0 and the UI label index 2, while uiKept has
                // lokalizujText false, so its own text stays.
                x.texts.Add(new xmlParserStickers.Texts { textTransform = label.transform, xmlIndex = 0 });
            });
            Add<xmlParserStickersUI>(parsers, x =>
            {
                x.specijalniFont = special; x.StandardFont = standard;
                x.texts = new xmlParserStickersUI.TextElementList();
                x.texts.Add(new xmlParserStickersUI.Texts { textTransform = uiLabel.transform, xmlIndex = 2 });
                x.texts.Add(new xmlParserStickersUI.Texts { textTransform = uiKept.transform, xmlIndex = 1, lokalizujText = false });
            });
        });
        // With no saved jezik, labels get the special font and material and scale 0.9.
        Engine.Frame();
        Assert.Equal("Sticker album", mesh.text);
        Assert.Same(special, mesh.font);
        Assert.Same(specialMat, renderer.sharedMaterial);
        Assert.Equal(new Vector3(0.9f, 0.9f, 0.9f), label.transform.localScale);
        Assert.Equal("Duplicates", text.text);
        Assert.Same(special, text.font);
        Assert.Equal("kept", kept.text);

        // The parsers reread the language when re-enabled; for Arapski the text goes through
        // ArabicFixer.Fix, so it differs from the raw string, and the standard font and material
        // with scale 0.8 are used.
        PlayerPrefs.SetString("jezik", "Arapski");
        parsers.SetActive(false);
        parsers.SetActive(true);
        Assert.Equal(ArabicFixer.Fix("ألبوم الملصقات"), mesh.text);
        Assert.NotEqual("ألبوم الملصقات", mesh.text);
        Assert.Same(standard, mesh.font);
        Assert.Same(standardMat, renderer.sharedMaterial);
        Assert.Equal(new Vector3(0.8f, 0.8f, 0.8f), label.transform.localScale);
        Assert.Equal(ArabicFixer.Fix("مكرر"), text.text);
        Assert.Same(standard, text.font);
        Assert.Equal("kept", kept.text);
        // VratiMiTekst returns the reshaped text for an index, here 19.
        Assert.Equal(ArabicFixer.Fix("أكمل هذه الصفحة واربح 20 ماسة!"), parsers.GetComponent<xmlParserStickers>().VratiMiTekst(19));

        // A phone set to a decimal comma reads the files' dot scales the same.
        PlayerPrefs.SetString("jezik", "Engleski");
        // The culture gets a decimal comma and a dot group separator while the parsers re-enable,
        // and is restored in finally so later tests run under the old one.
        CultureInfo before = CultureInfo.CurrentCulture;
        CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        comma.NumberFormat.NumberGroupSeparator = ".";
        CultureInfo.CurrentCulture = comma;
        try { parsers.SetActive(false); parsers.SetActive(true); }
        finally { CultureInfo.CurrentCulture = before; }
        // The scale is still 0.9, so it is parsed independently of the current culture.
        Assert.Equal(new Vector3(0.9f, 0.9f, 0.9f), label.transform.localScale);
    }

    [Fact]
    public void ArabicPageInfoPutsTheRewardInPlaceOfItsBareNumber()
    {
        PlayerPrefs.SetString("jezik", "Arapski");
        Album a = BuildAlbum(new[] { 0 });
        a.main.GoToAppropriatePageInstant(2);
        Tap(a.infoButton, a.cam);
        // The expected text reshapes the index-19 string and then puts 30, page 2's reward, in
        // place of its 20, so the number is swapped after reshaping.
        Assert.Equal(ArabicFixer.Fix("أكمل هذه الصفحة واربح 20 ماسة!").Replace("20", "30"), a.infoText.text);
    }

    [Fact]
    public void LayoutHelpersPlacePagesDuplicatesAndEdgesAndRemoveThemselvesInTime()
    {
        // 1000 by 1600 pixels is 10:16, which the album reports as its aspect ratio.
        Screen.width = 1000; Screen.height = 1600;   // 16 : 10
        // Marks the album scene as active; the edge helpers act differently outside it, as checked
        // further down.
        SceneManager.SetActive(11, "11. StickersAlbum");
        Album a = BuildAlbum(new[] { 0 });
        Assert.Equal(StickersMain.AspecRatio._10_16, StickersMain.myAspectRatio);

        Transform[] pages = Enumerable.Range(0, 10).Select(i => Make("OverviewPage" + i).transform).ToArray();
        GameObject grid = Make("Duplicates", null, false);
        // Child 1 is made inactive and the others active.
        for (int i = 0; i < 5; i++) Make("Dup" + i, grid.transform, i != 1);
        GameObject right = Make("Right"), left = Make("Left");
        right.transform.position = left.transform.position = new Vector3(1f, 3f, 0f);
        GameObject container = Make("Container"), page = Make("Page", container.transform), background = Make("Background", page.transform);
        container.transform.localPosition = new Vector3(0f, 4f, 0f);
        GameObject stars = Make("Stars", null, false), particles = Make("Particles", null, false), later = Make("Later", null, false);
        Build(() =>
        {
            Add<StickersAlbumPagesLayout>(Make("Layout"), l => l.Pages = pages);
            Add<StickersTradedDuplicatesLayout>(grid);
            Add<zalepiDesnoStickers>(right);
            Add<zalepiLevoStickers>(left);
            Add<StickersAlbumPagesBckground>(background);
            Add<StickerStarsDestroyAfter>(stars, s => s.destroyAfter = 1f);
            Add<StickersDestroyAfter>(particles);
            Add<StickersDestroyAfter>(later);
        });
        Engine.Frame();
        // Checked page positions: page 0 at (-1.94, 2.5), page 5 at (1.94, 0), page 9 at (-1.94,
        // -5).
        Near(new Vector3(-1.94f, 2.5f, 0f), pages[0].localPosition);
        Near(new Vector3(1.94f, 0f, 0f), pages[5].localPosition);
        Near(new Vector3(-1.94f, -5f, 0f), pages[9].localPosition);

        // Enabling the grid lays out its children; child 2 takes the second slot at x = 0 because
        // the hidden child 1 takes none, and child 4, the fourth shown, starts a new row 1.5
        // lower, back at x = -1.675.
        grid.SetActive(true);
        Near(new Vector3(-1.675f, 3.3f, 0f), grid.transform.GetChild(0).localPosition);
        Near(new Vector3(0f, 3.3f, 0f), grid.transform.GetChild(2).localPosition);
        Near(new Vector3(-1.675f, 1.8f, 0f), grid.transform.GetChild(4).localPosition);

        // The edge helpers move objects to the side edges: 5 × 1000 / 1600 = 3.125, so Right sits
        // at x = 3.125 and Left at -3.125, both keeping y = 3.
        float halfWidth = 5f * 1000f / 1600f;
        Assert.Equal(halfWidth, right.transform.position.x, 3);
        Assert.Equal(-halfWidth, left.transform.position.x, 3);
        Assert.Equal(3f, right.transform.position.y);
        // The background's local y is -4, cancelling the container's +4.
        Assert.Equal(-4f, background.transform.localPosition.y);

        GameObject elsewhere = Make("Elsewhere", null, false);
        elsewhere.transform.position = new Vector3(2f, 0f, 0f);
        // In another scene the same right-edge helper puts x at 0 rather than at the edge.
        SceneManager.SetActive(12, "Other");
        Add<zalepiDesnoStickers>(elsewhere);
        elsewhere.SetActive(true);
        Assert.Equal(0f, elsewhere.transform.position.x);

        // Particles passed to SetParticles go once the album page is re-enabled; stars with
        // destroyAfter 1 survive 0.5 seconds and are gone by 1.1; the default StickersDestroyAfter
        // object is still there at 1.1 seconds and gone by 2.1.
        stars.SetActive(true); particles.SetActive(true); later.SetActive(true);
        var albumPage = Add<StickersAlbumPages>(Make("AlbumPage"), p => p.StickersMain = a.main.transform);
        albumPage.SetParticles(particles.transform);
        Engine.Run(0.5f);
        albumPage.gameObject.SetActive(false); albumPage.gameObject.SetActive(true);
        Engine.Frame();
        // A destroyed Unity object compares equal to null, which is how removal is checked.
        Assert.True(particles == null);
        Assert.True(stars != null && later != null);
        Engine.Run(0.6f);
        Assert.True(stars == null);
        Assert.True(later != null);
        Engine.Run(1f);
        Assert.True(later == null);

        // Re-enabling a StickerStarsDestroyAfter object removes it by the next frame, even with
        // destroyAfter 5.
        GameObject again = Make("Again", null, false);
        Add<StickerStarsDestroyAfter>(again, s => s.destroyAfter = 5f);
        again.SetActive(true);
        again.SetActive(false); again.SetActive(true);
        Engine.Frame();
        Assert.True(again == null);
    }
}
