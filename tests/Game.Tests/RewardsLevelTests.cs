/*
 * Drives LevelKontroler in a built scene through points, level-ups and the test buttons. The tests
 * check the XP bar scale, the spawned Zvezdica clones, the two level-up screens, the unlock
 * caption, saved PlayerPrefs values and the requests recorded in Telefon.Zahtevi. BuildLevels
 * wires one shared set of objects: a mission list, an ItemsControllScript whose DecorDnevna holds
 * a single unlockable element, a flow controller, and two screens made by Screen whose button
 * arrays are written straight into ItemsControllScript fields. All tests but the caption theory
 * start from BuildLevels, then act through LevelKontroler calls, taps, mouse input and simulated
 * time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using M = MisijeGlavnaKontrola;

// Levels: XP bar and star effect, level-up screens and their unlocked items, size marks, the test buttons.
public class RewardsLevelTests : GameTest
{
    LevelKontroler levels;
    ChargeControll bar;
    /// <summary>
    /// screen is the ordinary level-up screen and screenRaste the one carrying the SkalaSkripta
    /// marks; room and dnevna start hidden so a test can see which one the flow shows on leaving.
    /// </summary>
    GameObject screen, screenRaste, room, dnevna;
    Camera cam;

    /// <summary>
    /// Builds a hidden level-up screen with one unlock button Unlocked1 at (0, -2), whose child Ime
    /// holds the caption TextMesh and FixTextLevelUpItems, and adds a LevelUpEkran wired to the
    /// given flow, items and sounds, the shared HUD camera and the levels field. BuildLevels
    /// assigns levels before both calls, so the initialiser never sees it unset.
    /// </summary>
    GameObject Screen(string name, KontrolaProtokaKrozEkrane flow, ItemsControllScript items, KontrolaZvuka zvuk, out ElementsToUnlockInterface[] buttons)
    {
        GameObject s = Make(name, null, false);
        GameObject b = MakeButton("Unlocked1", new Vector3(0, -2, 0), s.transform);
        GameObject caption = Make("Ime", b.transform);
        TextMesh text = Add<TextMesh>(caption);
        Add<FixTextLevelUpItems>(caption);
        buttons = new[] { Add<ElementsToUnlockInterface>(b, e => e.imeElementa = text) };
        // C# forbids using an out parameter inside a lambda, so the array is copied to a local
        // that the LevelUpEkran initialiser can capture.
        ElementsToUnlockInterface[] dugmici = buttons;
        Add<LevelUpEkran>(s, l =>
        {
            l.animacije = Make("Animacije").AddComponent<KontrolaAnimacija>(); l.levelKontrola = levels; l.kojiZvuk = zvuk;
            l.kontrolaProtoka = flow; l.HudCamera = cam; l.itemsControll = items; l.dugmiciElementi = dugmici;
        });
        return s;
    }

    /// <summary>
    /// Each mission built here needs 3 completions and allows repeats, so one level-up leaves
    /// Mission3_Level_up_3_times at 1 rather than finishing it.
    /// </summary>
    static M.Zadaci LevelUpMission(M.imeZadatka id) { return new M.Zadaci { ime_zadatka = id.ToString(), idZadatka = id, viseIstihZadataka = true, brojMisijaKojeTrebaIzvrsiti = 3 }; }

    void BuildLevels()
    {
        Build(() =>
        {
            cam = MakeCamera("HudCamera");
            KontrolaZvuka zvuk = MakeSounds();
            Make("GooglePlay").AddComponent<GPlaySkripta>();
            GameObject kom = Make("Komunikacija");
            Add<Komunikacija>(kom); Add<SaveLoadControll>(kom);
            Add<M>(Make("MisijeGlavnaKontrola"), m => m.spisakZadataka = new M.ZadaciFinalno { LevelUpMission(M.imeZadatka.Mission3_Level_up_3_times),
                LevelUpMission(M.imeZadatka.Mission0_Go_through_the_tutorial), LevelUpMission(M.imeZadatka.Mission13_Level_up_5_times) });
            Add<KontrolaZadataka>(Make("KontrolaZadataka"), k => k.brojNeSakupljenihMisija = new GameObject[0]);
            Make("zvezdaTarget").transform.position = new Vector3(2, 2, 0);
            bar = MakeXpBar();
            room = Make("Soba", null, false);
            dnevna = Make("DnevnaSoba", null, false);
            GameObject sobe = Make("OstaleSobe", null, false);
            // The only decor element with an unlock level; it unlocks at 2, so the level-2
            // screen's caption names it while the level-5 screen has nothing to show.
            DecorDnevna.Element wallpaper = new DecorDnevna.Element { unlockAtLvl = 2, localizationIndex = 0, localizationSize = 0.8f };
            ItemsControllScript items = Add<ItemsControllScript>(Make("ItemsControll"), i =>
            {
                i.dnevnaSoba = Add<DecorDnevna>(dnevna, d => d.catArray = new[] {
                    new DecorDnevna.Category { elements = new DecorDnevna.ElementList() }, new DecorDnevna.Category { elements = new DecorDnevna.ElementList() },
                    new DecorDnevna.Category { elements = new DecorDnevna.ElementList { wallpaper } } });
                i.kuhinjaSoba = Add<DecorKuhinja>(sobe, d => d.catArray = new DecorKuhinja.Category[0]);
                i.kupatiloSoba = Add<DecorKupatilo>(sobe, d => d.catArray = new DecorKupatilo.Category[0]);
                i.spavacaSoba = Add<DecorSpavaca>(sobe, d => d.catArray = new DecorSpavaca.Category[0]);
                i.dressLocalization = Make("DressLocalization").AddComponent<DressUpLocalization>();
            });
            KontrolaProtokaKrozEkrane flow = MakeFlow(k => k.prethodnaSoba = room);
            levels = Add<LevelKontroler>(Make("LevelKontroler"), l => { l.xpBar = bar; l.levelTekst = Add<TextMesh>(Make("LevelTekst")); l.poeniZaLevel = 10; });
            // Passing items.dugmiciLevelUp as the out target stores this screen's button array
            // directly in the ItemsControllScript field; screenRaste's array lands in
            // dugmiciLevelUpRaste.
            screen = Screen("2LevelUpEkran", flow, items, zvuk, out items.dugmiciLevelUp);
            screenRaste = Screen("17LevelUpEkranRaste", flow, items, zvuk, out items.dugmiciLevelUpRaste);
            GameObject[] crte = new GameObject[6];
            for (int i = 0; i < 6; i++) { crte[i] = Make("Crta" + i, screenRaste.transform, false); crte[i].AddComponent<Animator>(); }
            Add<SkalaSkripta>(screenRaste, s => s.crte = crte);
            levels.levelUpEkran = screen; levels.levelUpEkranRaste = screenRaste; levels.levelUpEkranMax = Make("LevelUpEkranMax", null, false);
            flow.ekrani = new[] { screen, screenRaste };
        });
        levels.UcitajNaAwakeIzEnergijaKontrolera();
    }

    [Fact]
    public void PointsFillTheBarWithStarsThenRaiseTheLevelAndTheScreenOpensTheUnlockedItem()
    {
        BuildLevels();
        levels.PovecajPoene(4);
        // 4 of the 10 points in poeniZaLevel fill 0.4 of the bar, so scale x is expected at 212 ×
        // 0.4 = 84.8 while the level text still reads 1.
        Assert.Equal(212 * 0.4f, bar.scaleObj.localScale.x, 3);
        Assert.Equal("1", levels.levelTekst.text);
        // By 0.2 s a Zvezdica clone exists, by 0.8 s it has turned the bar's star, and by 1.8 s
        // the clone has been removed.
        Engine.Run(0.2f);
        Assert.NotNull(GameObject.Find("Zvezdica(Clone)"));
        Engine.Run(0.6f);
        Assert.NotEqual(0f, bar.star.localEulerAngles.z);   // a star arrived and spun it
        Engine.Run(1f);
        Assert.Null(GameObject.Find("Zvezdica(Clone)"));

        // 4 + 7 = 11 points pass the 10 needed, so the level becomes 2, is saved under "level" and
        // opens the ordinary screen; the bar restarts at 0.05 (212 × 0.05 = 10.6), the fraction
        // the one leftover point is expected to give.
        levels.PovecajPoene(7);
        Assert.Equal(2, Konstante.level);
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.True(screen.activeSelf);
        Assert.Equal(212 * 0.05f, bar.scaleObj.localScale.x, 3);
        levels.PovecajPoene(30);                                // no second level while the screen is up
        Assert.Equal(2, Konstante.level);

        TextMesh caption = screen.transform.Find("Unlocked1/Ime").GetComponent<TextMesh>();
        Assert.Equal("Plain Wall", caption.text);
        // The same button is tapped twice; only the tap after the 4 s run closes the screen and
        // shows dnevna.
        Tap(screen.transform.Find("Unlocked1").gameObject, cam);
        Assert.True(screen.activeSelf);                         // taps wait 4 s
        Engine.Run(4f);
        Tap(screen.transform.Find("Unlocked1").gameObject, cam);
        Assert.False(screen.activeSelf);
        Assert.True(dnevna.activeSelf);
        // Closing is expected to queue a GooglePlay:AutoSave request, store the level as "2" in
        // save slot 1 and count one step on the level-up mission.
        Assert.Contains("GooglePlay:AutoSave", Telefon.Zahtevi);
        Assert.Equal("2", PlayerPrefs.GetString("TrenutniLevelZaLoadSave1"));   // kept in slot 1
        Assert.Equal(1, PlayerPrefs.GetInt("Mission3_Level_up_3_times"));       // the missions the flow activated progress
        // One more point reaches level 3, so the 30 points given while the screen was open were
        // kept.
        levels.PovecajPoene(1);
        Assert.Equal(3, Konstante.level);
    }

    [Fact]
    public void ATapOffTheItemsLeavesAndAGrowthLevelShowsTheSizeMarks()
    {
        BuildLevels();
        // From level 4, 40 points give exactly one level, to 5; that level opens screenRaste
        // instead of screen and saves velicinaModela as 2, and only mark 1 is shown, with
        // AnimirajSe set.
        Konstante.level = 4;
        levels.PovecajPoene(40);
        Assert.Equal(5, Konstante.level);
        Assert.True(screenRaste.activeSelf);
        Assert.False(screen.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("velicinaModela"));
        SkalaSkripta skala = screenRaste.GetComponent<SkalaSkripta>();
        Assert.True(skala.crte[1].activeSelf);
        Assert.False(skala.crte[2].activeSelf);
        Assert.True(skala.crte[1].GetComponent<Animator>().GetBool("AnimirajSe"));
        Assert.False(screenRaste.transform.Find("Unlocked1").gameObject.activeSelf);   // nothing unlocks at 5

        // After 4.1 s a press and release at screen point (0, 0), away from the item button,
        // closes the growth screen, returns to the flow's previous room and sets
        // Konstante.posleLevelUp.
        Engine.Run(4.1f);
        Input.PressMouse(Vector3.zero);
        Engine.Frame();
        Input.ReleaseMouse(Vector3.zero);
        Engine.Frame();
        Assert.False(screenRaste.activeSelf);
        Assert.True(room.activeSelf);
        Assert.True(Konstante.posleLevelUp);
    }

    /// <summary>
    /// The same caption wraps per saved "jezik": English breaks inside the 20-letter first word
    /// after 19 letters and adds a hyphen, while Spanish keeps the word whole and breaks at the
    /// space after it.
    /// </summary>
    [Theory]
    [InlineData("Engleski", "Supercalifragilisti-\nc espialidoso")]
    [InlineData("Spanski", "Supercalifragilistic\nespialidoso")]
    public void CaptionsWrapAtTheLastSpaceWithinTheLanguagesLimitOrBreakTheWord(string jezik, string wrapped)
    {
        PlayerPrefs.SetString("jezik", jezik);
        GameObject go = Make("Ime", null, false);
        TextMesh t = Add<TextMesh>(go, x => x.text = "Supercalifragilistic espialidoso");
        Add<FixTextLevelUpItems>(go);
        // The object is built hidden and shown only after its text is set; the wrapped text is
        // expected as soon as SetActive(true) returns.
        go.SetActive(true);
        Assert.Equal(wrapped, t.text);
    }

    [Fact]
    public void TestButtonsRaiseTheLevelAndAddEnergyByLevelThroughTheNamedObjects()
    {
        BuildLevels();
        KontrolaEnergija energy = null;
        // A second Build after BuildLevels lets KontrolaEnergija take the existing LevelKontroler
        // and the static KontrolaZvuka instance.
        Build(() => energy = Add<KontrolaEnergija>(Make("KontrolaEnergija"), k =>
        {
            k.kontrolaZvuka = KontrolaZvuka.kontrolaZvuka; k.levelKontroler = levels;
            k.dnevnaDugme = Add<DugmeSoba>(Make("DnevnaSobaDugme"), d => d.progres = Make("progres", d.transform).transform);
            k.kuhinjaDugme = k.kupatiloDugme = k.spavacaDugme = k.dnevnaDugme;
            k.strokaMat = new Material(); k.strokaZubi = new Material(); k.muve = Make("muve", null, false);
        }));
        // TestLevelUp gets only the HUD camera; the buttons it answers are found through the names
        // TestLevelUpDugme and TestXPDugme.
        GameObject levelUp = MakeButton("TestLevelUpDugme", new Vector3(-2, 3, 0)), xp = MakeButton("TestXPDugme", new Vector3(2, 3, 0));
        Add<TestLevelUp>(Make("TestLevelUp"), t => t.HudCamera = cam);
        Tap(levelUp, cam);
        Assert.Equal(2, Konstante.level);
        Assert.True(screen.activeSelf);
        // At level 2 the XP button is expected to raise dnevna energy from 50 to 90 and leave
        // poeniLevel at 40; after draining 90 and setting level 10, the same tap gives 70, so the
        // amount follows the level.
        Tap(xp, cam);
        Assert.Equal(50 + 40, energy.VratiEnergijuDnevna());
        Assert.Equal(40, PlayerPrefs.GetInt("poeniLevel"));
        energy.SmanjiEnergijuDnevna(90);
        Konstante.level = 10;
        Tap(xp, cam);
        Assert.Equal(70, energy.VratiEnergijuDnevna());
    }

    [Fact]
    public void TheFirstVisitAfterTheTutorialBringsTheLevelUpOnce()
    {
        // The flag is set before the scene is built; one frame later the level is 2, the screen is
        // open, the flag is cleared and poeniLevel is 0, so the level-up happens once.
        Konstante.omoguciLevelUpPosleTutorijala = true;
        BuildLevels();
        Engine.Frame();
        Assert.Equal(2, Konstante.level);
        Assert.True(screen.activeSelf);
        Assert.False(Konstante.omoguciLevelUpPosleTutorijala);
        Assert.Equal(0, PlayerPrefs.GetInt("poeniLevel"));
    }
}
