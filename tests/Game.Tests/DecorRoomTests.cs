/*
 * Runs the same decoration scenarios against four room scripts, one xUnit theory row per room,
 * using a table of room-specific values. BuildRoom creates the room component by reflection and
 * fills its nested Category, Element and palette types. It returns the component as dynamic, so
 * the tests call the shared API by name. MakeElement sets per-element defaults before each test's
 * setup delegate overrides them. Persistence checks call Restart or Engine.Reset, rebuild the room
 * with the same setups and compare what the reloaded elements report.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// Room decoration (living room, kitchen, bathroom, bedroom): the four Decor rooms share one API, so each job
// runs once per room on its wall category (the one whose choice is saved and which restyles the room).
public class DecorRoomTests : GameTest
{
    /// <summary>
    /// Per-room values: wall is the index of the wall category and cats the number of categories.
    /// wallPath is the Resources folder that wall textures load from by element index. preset names
    /// the element field whose object shows that element. activeKey and colorKey are PlayerPrefs
    /// keys the tests read. seenType is the reward type the badge test gives its level element.
    /// </summary>
    class Room { public Type type; public int wall, cats; public string wallPath, preset, activeKey, colorKey; public Konstante.DayType seenType; }
    static readonly Dictionary<string, Room> spec = new Dictionary<string, Room>
    {
        ["Dnevna"] = new Room { type = typeof(DecorDnevna), wall = 2, cats = 4, wallPath = "MenjanjeSoba/ZidoviDnevna/", preset = "Object1", activeKey = "dnevnaActive2", colorKey = "colorActiveDnevnaC2E", seenType = Konstante.DayType.StandardOn },
        ["Kuhinja"] = new Room { type = typeof(DecorKuhinja), wall = 3, cats = 5, wallPath = "MenjanjeSoba/PaterniZidKuhinja/", preset = "KuhElement", activeKey = "kuhinjaActive3", colorKey = "colorActiveKuhinjaC3E", seenType = Konstante.DayType.Level1 },
        ["Kupatilo"] = new Room { type = typeof(DecorKupatilo), wall = 4, cats = 5, wallPath = "MenjanjeSoba/PaterniZidKupatilo/", preset = "Lavabo", activeKey = "bathActive4", colorKey = "colorActiveBathC4E", seenType = Konstante.DayType.Lokovano },
        ["Spavaca"] = new Room { type = typeof(DecorSpavaca), wall = 2, cats = 5, wallPath = "MenjanjeSoba/PaterniZidSpavaca/", preset = "Lampa", activeKey = "spavacaActive2", colorKey = "colorActiveSpavacaC2E", seenType = Konstante.DayType.Premium },
    };
    /// <summary>
    /// One theory row per room name in spec.
    /// </summary>
    public static IEnumerable<object[]> Rooms() { foreach (string name in spec.Keys) yield return new object[] { name }; }

    /// <summary>
    /// The room and wall index of the room built last, used by the helpers below; roomGo is the
    /// parent of the element objects.
    /// </summary>
    Room r;
    int w;
    GameObject roomGo;

    /// <summary>
    /// Public field access by name; for a missing name GetField returns null, so the call throws.
    /// </summary>
    static void Set(object o, string field, object value) { o.GetType().GetField(field).SetValue(o, value); }
    static object Get(object o, string field) { return o.GetType().GetField(field).GetValue(o); }

    // Builds the room as its scene would: the decor script with fresh materials, a wall category holding one element
    // per setup (level 1, texture and name index = its position, every object and tiling it refers to; the first one
    // active, the room's default look), the other categories empty, the badge, the localization and the "Komunikacija"
    // bridge; OnEnable runs at the end.
    dynamic BuildRoom(string name, params Action<dynamic>[] setups)
    {
        r = spec[name];
        w = r.wall;
        Component decor = null;
        Build(() =>
        {
            roomGo = Make("Decor" + name);
            Add<Komunikacija>(Make("Komunikacija"));
            // The room component is added by its Type, so one builder serves all four rooms.
            decor = roomGo.AddComponent(r.type);
            // Every public Material field gets a new Material, so texture and colour changes can
            // be read back from ZidoviMat.
            foreach (FieldInfo f in r.type.GetFields()) if (f.FieldType == typeof(Material)) f.SetValue(decor, new Material());
            Type catType = r.type.GetNestedType("Category"), elType = r.type.GetNestedType("Element");
            // Every category gets an empty list. Only the category at the wall index is typed Zid
            // and gets one element per setup, so the number of setups decides how many elements
            // there are.
            Array cats = Array.CreateInstance(catType, r.cats);
            for (int c = 0; c < r.cats; c++)
            {
                object cat = Activator.CreateInstance(catType);
                dynamic list = Activator.CreateInstance(r.type.GetNestedType("ElementList"));
                Set(cat, "elements", list);
                if (c == w)
                {
                    Set(cat, "categoryType", Enum.Parse(catType.GetNestedType("Type"), "Zid"));
                    for (int i = 0; i < setups.Length; i++) list.Add((dynamic)MakeElement(elType, i, setups[i]));
                }
                cats.SetValue(cat, c);
            }
            Set(decor, "catArray", cats);
            object palette = Activator.CreateInstance(r.type.GetNestedType("ColoringPalette"));
            // The palette the colour tests step through: index 0 red, 1 green, 2 blue.
            Set(palette, "list", new[] { Color.red, Color.green, Color.blue });
            Set(decor, "palette", palette);
            Set(decor, "MainDressUpBadge", Make("MainDressUpBadge"));
            Set(decor, "newElementsCountBadge", Add<TextMesh>(Make("badgeText")));
            Set(decor, "dressLocalization", Add<DressUpLocalization>(Make("DressUpLocalization")));
        });
        // Returned as dynamic, so tests call the room's methods and fields by name.
        return decor;
    }
    object MakeElement(Type elType, int index, Action<dynamic> setup)
    {
        object e = Activator.CreateInstance(elType);
        foreach (FieldInfo f in elType.GetFields())
        {
            // Each GameObject field gets its own child of the room, named with the field name plus
            // the index, so element objects are distinct.
            if (f.FieldType == typeof(GameObject)) f.SetValue(e, Make(f.Name + index, roomGo.transform));
            else if (f.FieldType.Name == "MaterialProps") { object p = Activator.CreateInstance(f.FieldType); Set(p, "xTiling", 1f); Set(p, "yTiling", 1f); f.SetValue(e, p); }
        }
        // With materialID equal to the index, element i is expected to load wallPath + i; element
        // 1, for example, loads wallPath + "1".
        Set(e, "materialID", index);
        Set(e, "localizationIndex", index);
        Set(e, "unlockAtLvl", 1);
        Set(e, "active", index == 0);
        // The setup runs last, so it can override any default; a null setup keeps them.
        setup?.Invoke(e);
        return e;
    }
    /// <summary>
    /// The i-th element of the wall category.
    /// </summary>
    dynamic El(dynamic d, int i) { return d.catArray[w].elements[i]; }
    GameObject Preset(dynamic d, int i) { return (GameObject)Get(El(d, i), r.preset); }
    /// <summary>
    /// The wall material the tests read texture and colour from.
    /// </summary>
    static Material Wall(dynamic d) { return (Material)d.ZidoviMat; }
    // The room's decor interface (Decor*Interfejs) on its own object, talking to the room.
    GameObject Interfejs(dynamic d)
    {
        GameObject ui = Make("Interfejs");
        // The interface type is the room type name plus Interfejs, and its field is d plus that
        // name without its first letter: DecorDnevna gives DecorDnevnaInterfejs with field
        // decorDnevna.
        Set(ui.AddComponent(r.type.Assembly.GetType(r.type.Name + "Interfejs")), "d" + r.type.Name.Substring(1), (object)d);
        return ui;
    }
    /// <summary>
    /// A restart as these tests model it: the application quits, the engine is reset, and the next
    /// BuildRoom rebuilds from what was saved.
    /// </summary>
    static void Restart() { Application.Quit(); Engine.Reset(); }

    [Theory, MemberData(nameof(Rooms))]
    public void DecorBrowsingShowsEachElementOnTheRoom(string room)
    {
        // Four elements: 0 default, 1 plain, 2 new, and 3 unlocking at level 5.
        dynamic d = BuildRoom(room, null, null, e => e.boolNew = true, e => e.unlockAtLvl = 5);
        d.ViewElement(w, 0);
        d.ViewNextElement(w);
        Assert.Equal(1, (int)d.getCurrentElementIndex(w));
        Assert.Same(Resources.Load(r.wallPath + "1"), Wall(d).mainTexture);
        Assert.True(Preset(d, 1).activeSelf);
        Assert.False(Preset(d, 0).activeSelf);
        // Two steps back from 1 wrap past 0 to 3, the last element.
        d.ViewPrevElement(w);
        d.ViewPrevElement(w);
        Assert.Equal(3, (int)d.getCurrentElementIndex(w));
        Assert.Same(Resources.Load(r.wallPath + "3"), Wall(d).mainTexture);
        // From 3, the next new element is found by wrapping to 2, and viewing it clears its
        // boolNew.
        d.ViewNextNewElement(w);
        Assert.Equal(2, (int)d.getCurrentElementIndex(w));
        Assert.False((bool)El(d, 2).boolNew);
    }

    [Theory, MemberData(nameof(Rooms))]
    public void DecorSelectAndBuyAtTheLevelPrice(string room)
    {
        // Element 1 costs 100, element 2 needs level 3 and costs 200, and element 3 is premium.
        dynamic d = BuildRoom(room, null, e => e.price = 100, e => { e.unlockAtLvl = 3; e.price = 200; }, e => e.premium = true);
        d.ViewElement(w, 1);
        Assert.False((bool)d.IsCurrentElementSelect());
        Assert.True((bool)d.IsCurrentElementBuyable());
        Assert.Equal(100, (int)d.getCurrentElementPrice());
        d.SetCurrentElementBought();
        Assert.True((bool)d.IsCurrentElementSelect());
        d.SetElement(w, 1);
        d.SetActiveDataForCategory(w);
        Assert.True((bool)d.IsCurrentElementSelected());
        Assert.Equal(1, PlayerPrefs.GetInt(r.activeKey));
        d.ViewElement(w, 2);
        Assert.True((bool)d.IsCurrentElementLocked());
        Assert.False((bool)d.IsCurrentElementSelect());
        // Below level 3, the locked element's price is expected to be 2 × 500 + 200 = 1200; at
        // level 3 it drops to its own 200.
        Assert.Equal(2 * 500 + 200, (int)d.getCurrentElementPrice());
        Konstante.level = 3;
        Assert.True((bool)d.IsCurrentElementBuyable());
        Assert.Equal(200, (int)d.getCurrentElementPrice());
        d.ViewElement(w, 3);
        Assert.False((bool)d.IsCurrentElementSelect());
        // The premium element becomes selectable only with fullGame set.
        Konstante.fullGame = true;
        Assert.True((bool)d.IsCurrentElementSelect());
    }

    [Theory, MemberData(nameof(Rooms))]
    public void DecorRewardElementsStayLockedUntilTheirRewardOrInstall(string room)
    {
        // Reward elements: level 0, with the given unlock type.
        Action<dynamic> Reward(Konstante.DayType type) => e => { e.unlockAtLvl = 0; e.tipOtklj = type; };
        Action<dynamic>[] els = { Reward(Konstante.DayType.Chest2), Reward(Konstante.DayType.Day10), Reward(Konstante.DayType.StickerCollection3), Reward(Konstante.DayType.InstallGame2) };
        dynamic d = BuildRoom(room, els);
        d.ViewElement(w, 0);
        Assert.True((bool)d.IsCurrentElementPremium());
        Assert.Equal(2, (int)d.VratiTipKovcega());
        d.ViewElement(w, 1);
        Assert.True((bool)d.IsCurrentElementForDialyBonus());
        d.ViewElement(w, 3);
        Assert.True((bool)d.IsCurrentElementForInstallGame());
        for (int i = 0; i < 4; i++) { d.ViewElement(w, i); Assert.False((bool)d.IsCurrentElementSelect()); }
        d.SetItemsUnlocked(Konstante.DayType.Chest2);
        d.SetItemsUnlocked(Konstante.DayType.Day10);
        d.SetItemsUnlocked(Konstante.DayType.StickerCollection3);
        // The install-game element is expected to unlock once the package at index 1 of
        // paketiEksternihIgara is installed; the other three unlock through SetItemsUnlocked. All
        // four are checked after a restart and rebuild.
        Komunikacija.instaliraneAplikacije = new[] { Konstante.paketiEksternihIgara[1] };
        Restart();
        d = BuildRoom(room, els);
        for (int i = 0; i < 4; i++) { d.ViewElement(w, i); Assert.True((bool)d.IsCurrentElementSelect()); }
    }

    [Theory, MemberData(nameof(Rooms))]
    public void DecorTimedUnlockRunsOutOrIsBoughtNow(string room)
    {
        dynamic d = BuildRoom(room, null, e => { e.hoursUntilUnlock = 1; e.unlockNowPrice = 50; }, null, null);
        d.ViewElement(w, 1);
        d.SetCurrentElementUnlockingInProgress();
        Assert.True((bool)d.IsCurrentElementUnlockingAtTheMoment());
        // One hour ahead, with a 0.1-minute window for time passed during the test.
        Assert.InRange((((DateTime)d.GetUnlockTimeOfCurrentElement()) - DateTime.Now).TotalMinutes, 59.9, 60);
        Assert.Equal(TimeSpan.FromHours(1), (TimeSpan)d.GetTotalUnlockTimeOfCurrentElement());
        Assert.Equal(50, (int)d.GetUnlockNowPriceOfCurrentElement());
        d.ImmediateUnlockOfCurrentElement();
        Assert.True((bool)El(d, 1).bought);
        Assert.False((bool)d.IsCurrentElementUnlockingAtTheMoment());
        d.ViewElement(w, 2);
        // Element 2 has no unlock hours set, so one frame is expected to finish its unlock.
        d.SetCurrentElementUnlockingInProgress();
        Engine.Frame();
        Assert.True((bool)El(d, 2).bought);
        d.ViewElement(w, 3);
        d.SetCurrentElementUnlockingInProgress();
        // Element 3 is left in progress, SetOnEnd runs, and the engine is reset without a quit;
        // the rebuilt element is expected to be bought and no longer in progress.
        d.SetOnEnd();
        Engine.Reset();
        d = BuildRoom(room, null, null, null, null);
        Assert.True((bool)El(d, 3).bought);
        Assert.False((bool)El(d, 3).unlockInProgress);
    }

    [Theory, MemberData(nameof(Rooms))]
    public void DecorUnseenBadgeCountsAndClears(string room)
    {
        // Level 3 makes element 2 available by level; element 1 is a Chest1 reward, unlocked just
        // below.
        Konstante.level = 3;
        dynamic d = BuildRoom(room, null, e => { e.unlockAtLvl = 0; e.tipOtklj = Konstante.DayType.Chest1; }, e => { e.unlockAtLvl = 3; e.tipOtklj = spec[room].seenType; });
        d.SetItemsUnlocked(Konstante.DayType.Chest1);
        d.SetNewElementsBadgeMainInterface();
        GameObject badge = (GameObject)d.MainDressUpBadge;
        TextMesh count = (TextMesh)d.newElementsCountBadge;
        Assert.True(badge.activeSelf);
        // Two unseen elements, 1 and 2, turn on the badge and set its count.
        Assert.Equal("2", count.text);
        Assert.Equal(new List<int> { 1, 2 }, (List<int>)d.getUnseenElements(w));
        // Each ViewNextUnseenElement call is expected to mark one element as seen. The count drops
        // to 1, the second call lands on 2, and the badge then hides with a count of 0.
        d.ViewNextUnseenElement(w);
        Assert.Equal(1, (int)d.CountNewElements());
        d.ViewNextUnseenElement(w);
        Assert.Equal(2, (int)d.getCurrentElementIndex(w));
        d.SetNewElementsBadgeMainInterface();
        Assert.False(badge.activeSelf);
        Assert.Equal("0", count.text);
    }

    [Theory, MemberData(nameof(Rooms))]
    public void DecorColourButtonCyclesTheElementColourThroughTheInterface(string room)
    {
        // Element 0 is colourable and element 1 is not; the button named BojaDuggme is what the
        // tap must hit.
        dynamic d = BuildRoom(room, e => e.colorable = true, null);
        Camera hud = MakeCamera("HudCamera", "Untagged");
        GameObject dugme = MakeButton("BojaDuggme", new Vector3(0, 0, 5));
        GameObject ui = Interfejs(d);
        SpriteRenderer ikona = Add<SpriteRenderer>(Make("ikona"));
        BojaDugmeMenjanjeBoja boja = Add<BojaDugmeMenjanjeBoja>(Make("BojaDugme"), b => { b.HudCamera = hud; b.InterfejsSkripta = ui.transform; b.bojaIkonice = ikona; });
        d.ViewElement(w, 0);
        // Hands the button the element's three palette colours, starting at index 0; each tap
        // steps one colour on.
        boja.Setuj_Vrednosti((Color[])d.getColorsForElement(w, 0), 0);
        Tap(dugme, hud);
        Assert.Equal(Color.green, ikona.color);
        Assert.Equal(Color.green, Wall(d).color);
        Assert.Equal(1, (int)d.getCurrentColorIndex(w, 0));
        // The chosen colour index is stored under colorKey plus the element index.
        Assert.Equal(1, PlayerPrefs.GetInt(r.colorKey + "0"));
        // Two more taps wrap from green, past blue, to red at index 0.
        Tap(dugme, hud);
        Tap(dugme, hud);
        Assert.Equal(0, (int)d.getCurrentColorIndex(w, 0));
        Assert.Equal(Color.red, Wall(d).color);
        d.ViewElement(w, 1);
        // Viewing the element that is not colourable shows the wall white.
        Assert.Equal(Color.white, Wall(d).color);
    }

    [Theory, MemberData(nameof(Rooms))]
    public void DecorElementNamesComeFromTheLocalization(string room)
    {
        dynamic d = BuildRoom(room, null, null, e => e.unlockAtLvl = 4);
        // Names come from the localization by element index; elements 1 and 2 are expected to have
        // the names shown.
        Assert.Equal("Striped Wall", (string)d.GetElementName(w, 1));
        d.ViewElement(w, 2);
        Assert.Equal("Flower Wall", (string)d.GetCurrentElementName());
        // New names and sizes are passed in; the level-4 element is expected to take index 2 and
        // size 0.8, the third entries.
        d.ChangeLanguage(new[] { "a", "b", "c" }, new[] { 1f, 1f, 0.8f });
        LevelElement level4 = Assert.Single((List<LevelElement>)d.ReturnElementsOnLevel(4));
        Assert.Equal(2, level4.nameOfElementIndex);
        Assert.Equal(0.8f, level4.sizeOfName);
        Assert.Equal(Enum.Parse<TypeOfDressElement>("Zidovi" + room), level4.typeOfElement);
    }

    [Theory, MemberData(nameof(Rooms))]
    public void DecorBoughtSeenUnlockingAndChosenSurviveARestartThroughTheInterface(string room)
    {
        // Element 1 is bought and colourable, and element 3 has a one-hour unlock; the same setups
        // are passed again on each rebuild.
        Action<dynamic>[] els = { null, e => { e.price = 100; e.colorable = true; }, null, e => e.hoursUntilUnlock = 1 };
        dynamic d = BuildRoom(room, els);
        GameObject ui = Interfejs(d);
        Engine.Frame();
        d.ViewElement(w, 1);
        d.SetCurrentElementBought();
        d.SetElement(w, 1);
        d.SetActiveDataForCategory(w);
        d.setCurrentColorIndex(w, 1, 2);
        d.ViewElement(w, 3);
        d.SetCurrentElementUnlockingInProgress();
        // The interface is disabled before the restart; the rebuild re-creates it and runs a frame
        // before checking.
        ui.SetActive(false);
        Restart();
        d = BuildRoom(room, els);
        Interfejs(d);
        Engine.Frame();
        Assert.Equal(1, (int)d.getActiveElementIndex(w));
        Assert.Same(Resources.Load(r.wallPath + "1"), Wall(d).mainTexture);
        Assert.True((bool)El(d, 1).bought);
        Assert.True((bool)El(d, 1).seen);
        Assert.Equal(2, (int)d.getCurrentColorIndex(w, 1));
        Assert.Equal(Color.blue, Wall(d).color);
        Assert.True((bool)El(d, 3).unlockInProgress);
        Assert.Single((System.Collections.IList)d.listForUnlocking);

        // An update adds an element: the shorter saved arrays still load, the new element unbought.
        Restart();
        // A fifth element is added with a null setup, while the first four keep their saved state.
        d = BuildRoom(room, els[0], els[1], els[2], els[3], null);
        Interfejs(d);
        Engine.Frame();
        Assert.True((bool)El(d, 1).bought);
        Assert.False((bool)El(d, 4).bought || (bool)El(d, 4).seen || (bool)El(d, 4).unlockInProgress);
    }
}
