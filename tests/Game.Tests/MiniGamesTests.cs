using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Color Switch, tic-tac-toe, monkeys, fidget spinner scene and the Draw Lines level pick.
public class MiniGamesTests : GameTest
{
    /// <summary>
    /// Camera of the scene just built; Tap uses it to turn world positions into screen points, and
    /// it is also handed to the game as HudCamera.
    /// </summary>
    Camera cam;

    static TextMesh Txt(string name, Transform parent = null) { return Add<TextMesh>(Make(name, parent)); }
    /// <summary>
    /// Each call adds another AudioSource without a clip to the same object, so the several sounds
    /// of one script stay separate components.
    /// </summary>
    static AudioSource Zvuk(GameObject go) { return go.AddComponent<AudioSource>(); }

    // ---- Color Switch ----
    TapTheColorKontroler tap;
    /// <summary>
    /// Slot c * 5 + r holds column c, row r; the same array is given to the game as k.holder, so
    /// ActiveTiles sees exactly the tiles the game turns on and off (column 1, rows 1 and 2 are
    /// slots 6 and 7, the first round's pair).
    /// </summary>
    Transform[] holder = new Transform[15];
    GameObject pauza, kraj, revive1, revive2, missingBonus;
    TextMesh[] tekstovi;

    // Three columns of five tiles named "Zaba<index in holder>", each with its sprite parts; the HUD, pause and
    // end screens, and the two revive screens with their buttons.
    void BuildColorSwitch()
    {
        Build(() =>
        {
            cam = MakeCamera();
            Add<Komunikacija>(Make("Komunikacija"));
            GameObject tabla = Make("Tabla");
            for (int c = 0; c < 3; c++)
            {
                GameObject kolona = Make("Kolona" + c, tabla.transform);
                kolona.transform.localPosition = new Vector3(1.62f, 0, 0);
                for (int r = 0; r < 5; r++)
                {
                    // Tiles are buttons with box colliders so Tap can hit them; the number in the
                    // name matches the slot in holder.
                    GameObject zaba = MakeButton("Zaba" + (c * 5 + r), Vector3.zero, kolona.transform);
                    // Rows sit 1.2 apart from y -2.4 to 2.4, and z 5 keeps them in front of the
                    // camera at z -10.
                    zaba.transform.localPosition = new Vector3(0, r * 1.2f - 2.4f, 5);
                    Add<StanjeElementa>(zaba);
                    GameObject telo = Make("Telo", zaba.transform);
                    Add<Animation>(telo);
                    for (int i = 0; i < 12; i++) Add<SpriteRenderer>(Make("Deo" + i, telo.transform));
                    holder[c * 5 + r] = zaba.transform;
                }
            }
            pauza = Make("Pauza", null, false);
            kraj = Make("KrajIgre", null, false);
            missingBonus = Make("MissingBonus", null, false);
            revive1 = Make("Revive1", null, false);
            revive2 = Make("Revive2", null, false);
            foreach (GameObject ekran in new[] { revive1, revive2 })
            {
                // Both revive screens place their three buttons at the same positions; tests reach
                // them through transform.Find on the screen they expect to be shown.
                MakeButton("YesDugme", new Vector3(-4, 3, 5), ekran.transform);
                MakeButton("NoDugme", new Vector3(-4, 1, 5), ekran.transform);
                MakeButton("XBonusDugme", new Vector3(-4, -1, 5), ekran.transform);
                // prviEkran is true only for revive1, by reference comparison; brojKoinaBonus is
                // the screen's own "Bonus" text, which the second-screen test reads.
                Add<ReviveEkranTapTheColor>(ekran, r => { r.prviEkran = ekran == revive1; r.HudCamera = cam; r.missingBonus = missingBonus; r.brojKoinaBonus = Txt("Bonus", ekran.transform); });
            }
            MakeButton("PauzaDugme", new Vector3(5, 3, 5));
            // Twelve texts for the localization script; right after the build index 0 reads
            // "Score" and index 4 "Tap to start".
            tekstovi = Enumerable.Range(0, 12).Select(i => Txt("Tekst" + i)).ToArray();
            foreach (TextMesh t in tekstovi) t.gameObject.AddComponent<MeshRenderer>();
            Add<XMLMiniTapTheColor>(Make("Lokalizacija"), x => x.Tekstovi = tekstovi);
            tap = Add<TapTheColorKontroler>(tabla, k =>
            {
                k.HudCamera = cam;
                k.pozMuzika = Zvuk(tabla); k.tapSound = Zvuk(tabla); k.kadPogine = Zvuk(tabla); k.zvukDugme = Zvuk(tabla);
                k.boje = new Color32[2]; k.finalBojaMasna = new Color32[2];
                // Three opaque colours; PaletaBojaMasne gets its own copy through ToArray, so a
                // change to one palette array does not reach the other.
                k.PaletaBoja = new Color32[] { new Color32(255, 0, 0, 255), new Color32(0, 0, 255, 255), new Color32(0, 255, 0, 255) };
                k.PaletaBojaMasne = k.PaletaBoja.ToArray();
                k.holder = holder;
                k.pauzaObjekat = pauza; k.krajIgreEkran = kraj; k.revievEkran = revive1; k.revievEkran2 = revive2;
                k.scoreHudTXT = Txt("Score"); k.coinHudTXT = Txt("Coins"); k.ukupnoTXT = Txt("Ukupno");
                k.scoreKrajTXT = Txt("ScoreKraj"); k.highScoreKrajTXT = Txt("HighScore"); k.timerText = Txt("Timer");
                k.timerSkale = Make("TimerBar").transform; k.tajmerGame = Make("Tajmer");
            });
            // Set after the controller exists but still inside the Build block, so each revive
            // screen has it before any Awake or OnEnable runs.
            revive1.GetComponent<ReviveEkranTapTheColor>().kontrola = tap;
            revive2.GetComponent<ReviveEkranTapTheColor>().kontrola = tap;
        });
        // One frame after the build, so the first round is already laid out when a test looks at
        // the board.
        Engine.Frame();
    }

    /// <summary>
    /// Read in holder order, so index 0 is the lowest active slot.
    /// </summary>
    StanjeElementa[] ActiveTiles() { return holder.Where(h => h.gameObject.activeSelf).Select(h => h.GetComponent<StanjeElementa>()).ToArray(); }

    // Taps tiles of the minority colour until all match, then waits for the tap animation.
    void SolveRound()
    {
        StanjeElementa[] tiles = ActiveTiles();
        // vecina is the colour to keep: blue when at least half are blue, so a tie goes to blue.
        // With two tiles, one blue: 1 * 2 >= 2, so the other tile is tapped; a tap flips a tile's
        // state, as the first test checks.
        bool vecina = tiles.Count(t => t.plavoStanje) * 2 >= tiles.Length;
        foreach (StanjeElementa t in tiles.Where(t => t.plavoStanje != vecina)) Tap(t.gameObject, cam);
        // Long enough for the solved round to finish and the next one to be drawn, the same wait
        // the first test uses before reading the coins.
        Engine.Run(1.1f);
    }

    [Fact]
    public void ColorSwitchBuildsFlipsSpeedsUpPausesAndEndsPayingCoins()
    {
        BuildColorSwitch();
        Assert.Equal("Score", tekstovi[0].text);
        Assert.Equal("Tap to start", tekstovi[4].text);
        // The first round shows only the pair in slots 6 and 7, in different colours, so one tap
        // makes them match.
        StanjeElementa[] prva = ActiveTiles();
        Assert.Equal(new[] { holder[6], holder[7] }, prva.Select(t => t.transform));
        Assert.NotEqual(prva[0].plavoStanje, prva[1].plavoStanje);

        bool pre = prva[0].plavoStanje;
        Tap(prva[0].gameObject, cam);
        Assert.NotEqual(pre, prva[0].plavoStanje);
        Assert.NotEqual("0", tap.scoreHudTXT.text);
        Engine.Run(1.1f);
        // The solved round pays three coins.
        Assert.Equal("3", tap.coinHudTXT.text);
        StanjeElementa[] druga = ActiveTiles();
        Assert.Contains(druga, t => t.plavoStanje != druga[0].plavoStanje);

        // While paused the timer text must not change over three seconds; hiding the pause screen
        // and calling Odpauziraj lets it run again.
        Tap(GameObject.Find("PauzaDugme"), cam);
        Assert.True(pauza.activeSelf);
        string vreme = tap.timerText.text;
        Engine.Run(3f);
        Assert.Equal(vreme, tap.timerText.text);
        pauza.SetActive(false);
        tap.Odpauziraj();
        Engine.Run(3f);
        Assert.NotEqual(vreme, tap.timerText.text);

        // With no more taps the game ends within ten seconds; with videoReklamaSpremna as the game
        // starts it, the end screen shows and the revive screen does not.
        Engine.Run(10f);
        Assert.True(kraj.activeSelf);
        Assert.False(revive1.activeSelf);
        // The three coins of the one solved round are saved, and the score is saved and shown as
        // the high score.
        Assert.Equal(3, PlayerPrefs.GetInt("brojKoina"));
        Assert.Equal(tap.scoreHudTXT.text, PlayerPrefs.GetInt("scoreTapTheColor").ToString());
        Assert.Equal(tap.scoreHudTXT.text, tap.highScoreKrajTXT.text);
    }

    /// <summary>
    /// Each case names the button, the coin total expected afterwards and whether the end screen
    /// follows. After one round worth 3 coins, Yes ends with 6 and No with 3; the bonus button on
    /// the first screen shows the missing-bonus screen instead, so the coin checks are skipped.
    /// </summary>
    [Theory]
    [InlineData("YesDugme", "6", true)]
    [InlineData("NoDugme", "3", true)]
    [InlineData("XBonusDugme", "", false)]
    public void ColorSwitchReviveScreenVideoNoOrMissingBonus(string dugme, string ukupno, bool krajPrikazan)
    {
        // Set before the build so a video is ready when the run ends and the first revive screen
        // shows instead of the end screen.
        Komunikacija.videoReklamaSpremna = true;
        BuildColorSwitch();
        SolveRound();
        // Twelve seconds without taps end the run.
        Engine.Run(12f);
        Assert.True(revive1.activeSelf);
        Assert.False(kraj.activeSelf);

        Tap(revive1.transform.Find(dugme).gameObject, cam);
        Assert.Equal(krajPrikazan, kraj.activeSelf);
        Assert.Equal(!krajPrikazan, missingBonus.activeSelf);
        Assert.False(revive1.activeSelf);
        if (!krajPrikazan) return;
        Assert.Equal(ukupno, tap.ukupnoTXT.text);
        Assert.Equal(ukupno, PlayerPrefs.GetInt("brojKoina").ToString());
    }

    [Fact]
    public void ColorSwitchSecondReviveScreenOffersDoubleCoinsAndEnds()
    {
        BuildColorSwitch();
        // The static is set as if 20 coins were won; enabling the second screen shows twice that
        // as "+40". GameTest restores the game's statics before each test, so the value does not
        // reach other tests.
        ReviveEkranTapTheColor.brojOsvojenihnovcica = 20;
        revive2.SetActive(true);
        Assert.Equal("+40", revive2.transform.Find("Bonus").GetComponent<TextMesh>().text);
        // Unlike on the first screen, this screen's bonus button leads straight to the end screen.
        Tap(revive2.transform.Find("XBonusDugme").gameObject, cam);
        Assert.True(kraj.activeSelf);
        Assert.False(missingBonus.activeSelf);
    }

    [Fact]
    public void ColorSwitchOverlayShowsOnTheFirstRunOnly()
    {
        GameObject overlay = null, glavni = null;
        // Both builds make the same objects: an inactive main screen and the overlay whose script
        // is given it.
        System.Action build = () => Build(() =>
        {
            glavni = Make("Glavni", null, false);
            overlay = Make("Tutorijal");
            Add<PodesiNaPocetkuTapTheColor>(overlay, p => p.glavniEkran = glavni);
        });
        build();
        Engine.Frame();
        Assert.True(overlay.activeSelf);
        Assert.False(glavni.activeSelf);
        // Any release ends the overlay; its position plays no part here.
        Input.ReleaseMouse(Vector3.zero);
        Engine.Frame();
        Assert.False(overlay.activeSelf);
        Assert.True(glavni.activeSelf);

        // Built again after Engine.Reset, the overlay must stay hidden: the first run marked by
        // the release above outlives the reset.
        Engine.Reset();
        build();
        Engine.Frame();
        Assert.False(overlay.activeSelf);
        Assert.True(glavni.activeSelf);
    }

    // ---- Tic-tac-toe ----
    T MakeBoard<T>(string name, bool active, Manager2P single, GameObject loader) where T : Manager2P
    {
        // One board; name and active decide which board is live, and single is the board to switch
        // to (null for the single-player board itself).
        GameObject go = Make(name, null, active);
        return Add<T>(go, m =>
        {
            m.zvukPotez = Zvuk(go); m.DugmeZvuk = Zvuk(go);
            m.PobedioText = Make("Pobedio", go.transform); m.NereshenoText = Make("Nereseno", go.transform);
            m.PorukaX = Make("PorukaX", go.transform); m.PorukaY = Make("PorukaY", go.transform);
            // SingleGornji is a separate inactive root object, turned on when play switches to the
            // single board.
            m.GornjiMulti = Make("GornjiMulti", go.transform); m.SingleGornji = Make("SingleGornji", null, false);
            m.TurnZnakX = Make("TurnX", go.transform); m.TurnZnakY = Make("TurnY", go.transform);
            m.Poruka = Make("Poruka", go.transform, false);
            m.Stanje = new int[9];
            // Result texts in the order X wins, O wins, draws, matching the brojPobedaX,
            // brojPobedaO and brojNereseno prefs.
            m.Rezultati = new[] { Txt("RezX", go.transform), Txt("RezO", go.transform), Txt("RezN", go.transform) };
            // Linije[0] is the line shown for a win on cells 0, 1, 2.
            m.Linije = Enumerable.Range(0, 8).Select(i => Make("Linija" + i, go.transform, false)).ToArray();
            m.PoljaXPolja = Enumerable.Range(0, 9).Select(i => Make("X" + i, go.transform, false)).ToArray();
            m.PoljaYPolja = Enumerable.Range(0, 9).Select(i => Make("O" + i, go.transform, false)).ToArray();
            // Cell i sits at x = i % 3 - 1, y = 1 - i / 3: cell 0 top left at (-1, 1), cell 4 at
            // the centre, cell 8 bottom right at (1, -1); the control buttons stand apart at x 4.
            for (int i = 0; i < 9; i++) MakeButton("Polje" + i, new Vector3(i % 3 - 1, 1 - i / 3, 5), go.transform);
            MakeButton("OKDugme", new Vector3(4, 3, 5), go.transform);
            MakeButton("1PL", new Vector3(4, 1, 5), go.transform);
            MakeButton("ExitDugme", new Vector3(4, -1, 5), go.transform);
            m.Singleplayer = single != null ? single.gameObject : null;
            m.loader = loader;
        });
    }

    Manager2P multi;
    Manager1P single;
    GameObject loader;
    void BuildTicTacToe()
    {
        Build(() =>
        {
            cam = MakeCamera();
            Add<Komunikacija>(Make("Komunikacija"));
            loader = Make("Loader", null, false);
            // The single board is built first, inactive, so the multi board can be given it; both
            // boards put their buttons at the same positions, and the tests expect taps to reach
            // only the active one.
            single = MakeBoard<Manager1P>("Singleplayer", false, null, loader);
            multi = MakeBoard<Manager2P>("Multi", true, single, loader);
        });
        Engine.Frame();
    }

    void Play(params int[] polja) { foreach (int p in polja) Tap(multi.transform.Find("Polje" + p).gameObject, cam); }

    [Fact]
    public void TicTacToeTurnsWinSavedCountsNewBoardExitAndSinglePlayerAgainstThePhone()
    {
        // Seeded counts: 2 X wins, 1 O win, 0 draws; the board shows them on start.
        PlayerPrefs.SetInt("brojPobedaXMulti", 2);
        PlayerPrefs.SetInt("brojPobedaOMulti", 1);
        PlayerPrefs.SetInt("brojNeresenoMulti", 0);
        BuildTicTacToe();
        Assert.Equal("2", multi.Rezultati[0].text);

        Play(0);
        // prviX tells whether the first mover plays X; if so, the O turn sign shows after that
        // move.
        bool prviX = multi.PoljaXPolja[0].activeSelf;
        Assert.NotEqual(prviX, multi.PoljaYPolja[0].activeSelf);
        Assert.Equal(prviX, multi.TurnZnakY.activeSelf);
        // Cell 0 again is taken and ignored, then 3, 1, 4, 2 alternate: the first mover holds 0,
        // 1, 2 and wins the top row, the other holds 3 and 4.
        Play(0, 3, 1, 4, 2);
        Assert.Equal(prviX, multi.PoljaXPolja[0].activeSelf);
        Assert.NotEqual(prviX, multi.PoljaXPolja[3].activeSelf);
        Assert.True(multi.Linije[0].activeSelf);
        Assert.True(multi.Poruka.activeSelf && multi.PobedioText.activeSelf);
        Assert.Equal(prviX, multi.PorukaX.activeSelf);
        // The winner's count rises by one: 2 to 3 for X, 1 to 2 for O.
        Assert.Equal(prviX ? 3 : 2, PlayerPrefs.GetInt(prviX ? "brojPobedaXMulti" : "brojPobedaOMulti"));
        Assert.Equal(prviX ? "3" : "2", multi.Rezultati[prviX ? 0 : 1].text);
        Play(5);   // a free cell while the result is shown: no move, the win is not counted again
        Assert.False(multi.PoljaXPolja[5].activeSelf || multi.PoljaYPolja[5].activeSelf);
        Assert.Equal(prviX ? 3 : 2, PlayerPrefs.GetInt(prviX ? "brojPobedaXMulti" : "brojPobedaOMulti"));

        // OK clears the board and counts one mini-game; the counter reads 1 because GameTest
        // restores the game's statics before each test.
        Tap(multi.transform.Find("OKDugme").gameObject, cam);
        Assert.False(multi.Poruka.activeSelf);
        Assert.False(multi.PoljaXPolja[0].activeSelf || multi.PoljaYPolja[0].activeSelf || multi.Linije[0].activeSelf);
        Assert.Equal(1, Konstante.brojacPartijaMiniGames);
        Assert.True(Konstante.odigraoMiniIgricu);

        Tap(multi.transform.Find("ExitDugme").gameObject, cam);
        Assert.True(loader.activeSelf);

        // 1PL hides the multi board and shows the single board with its header.
        Tap(multi.transform.Find("1PL").gameObject, cam);
        Assert.False(multi.gameObject.activeSelf);
        Assert.True(single.gameObject.activeSelf && multi.SingleGornji.activeSelf);
        Assert.False(multi.GornjiMulti.activeSelf);

        // Against the phone: each tap puts X, the phone answers with O, until a line or a full board ends the game.
        for (int i = 0; i < 9 && !single.Poruka.activeSelf; i++)
        {
            // -1 marks a free cell on the single board.
            if (single.Stanje[i] != -1) continue;
            Tap(single.transform.Find("Polje" + i).gameObject, cam);
            Assert.True(single.PoljaXPolja[i].activeSelf);
            Assert.True(single.Poruka.activeSelf || single.PoljaYPolja.Count(o => o.activeSelf) >= single.PoljaXPolja.Count(x => x.activeSelf));
        }
        int[] Broj(string v) => new[] { "brojPobedaX", "brojPobedaO", "brojNereseno" }.Select(k => PlayerPrefs.GetInt(k + v)).ToArray();
        // Exactly one result is recorded for single play; the multi sum is the three seeded
        // results plus this test's win.
        Assert.Equal(1, Broj("Single").Sum());
        Assert.Equal(4, Broj("Multi").Sum());
        Assert.Equal(Broj("Single").Select(b => b.ToString()), single.Rezultati.Select(r => r.text));
        Tap(single.transform.Find("OKDugme").gameObject, cam);
        Assert.False(single.Poruka.activeSelf);
    }

    [Fact]
    public void TicTacToeFullBoardWithoutLineIsADraw()
    {
        BuildTicTacToe();
        // The first mover takes 0, 2, 3, 7 and the second 1, 4, 5, 6: eight cells, no line. Cell 8
        // then fills the board with the first mover on 0, 2, 3, 7, 8, still no line, so a draw.
        Play(0, 1, 2, 4, 3, 5, 7, 6);
        Assert.False(multi.Poruka.activeSelf);
        Play(8);
        Assert.True(multi.Poruka.activeSelf && multi.NereshenoText.activeSelf);
        Assert.False(multi.PobedioText.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("brojNeresenoMulti"));
        Assert.Equal("1", multi.Rezultati[2].text);
    }

    // ---- Monkeys ----
    [Fact]
    public void MonkeysWalkFromTheStartTurnAtTheEdgesAndStopAsTheFlagsSay()
    {
        kretanjeMajmunaGore gore = null;
        kretanjeMajmunaDole dole = null;
        Build(() =>
        {
            // Two trigger borders at x -4 and 4, one unit wide and ten tall; the right one's inner
            // edge is at x 3.5.
            foreach (float x in new[] { -4f, 4f })
                Add<BoxCollider2D>(Make(x < 0 ? "KolGranicaLevo" : "KolGranicaDesno"), b => { b.size = new Vector2(1, 10); b.isTrigger = true; b.transform.position = new Vector3(x, 0, 0); });
            GameObject g = Make("MajmunGore"); g.transform.position = new Vector3(0, 2, 0);
            GameObject d = Make("MajmunDole"); d.transform.position = new Vector3(0, -2, 0);
            // Each monkey's own box is not a trigger; the borders are, so overlaps with them still
            // send trigger messages.
            gore = Add<kretanjeMajmunaGore>(g, m => { m.majmun = g; m.bomba = Add<SpriteRenderer>(Make("Bomba", g.transform)); m.kolMajmun = Add<BoxCollider2D>(g); });
            dole = Add<kretanjeMajmunaDole>(d, m => { m.majmun = d; m.bomba = Add<SpriteRenderer>(Make("Bomba", d.transform)); m.kolMajmun = Add<BoxCollider2D>(d); });
            // Granica at (2, -2) stands on the lower monkey's row and is given both monkeys.
            GameObject granica = Make("Granica"); granica.transform.position = new Vector3(2, -2, 0);
            Add<BoxCollider2D>(granica, b => b.isTrigger = true);
            Add<GranicaDesno>(granica, b => { b.majmunGore = gore; b.majmunDole = dole; });
            Add<kontrolaMajmuni>(Make("KontrolaMajmuni"));
        });
        float najdalje = 0f;
        // Tracks the upper monkey's largest x and stops once it is 0.5 back from it, that is, once
        // it has turned; fails if that takes more than 10 s.
        Assert.True(Engine.RunUntil(() => { najdalje = Mathf.Max(najdalje, gore.transform.position.x); return gore.transform.position.x < najdalje - 0.5f; }, 10f));
        // The turn comes near x 3, short of the right border's inner edge at 3.5.
        Assert.InRange(najdalje, 2.9f, 3.2f);
        Assert.True(kontrolaMajmuni.prviUdario);
        float doleX = dole.transform.position.x;
        // The lower monkey has stopped near x 1 on its own row and stays there for another second.
        Assert.InRange(doleX, 0.9f, 1.1f);
        Assert.Equal(-2f, dole.transform.position.y);
        Engine.Run(1f);
        Assert.Equal(doleX, dole.transform.position.x);
        float goreX = gore.transform.position.x;

        // kontrolaMajmuni.pauza holds the upper monkey still; once cleared it walks on leftward
        // after its turn.
        kontrolaMajmuni.pauza = true;
        Engine.Run(1f);
        Assert.Equal(goreX, gore.transform.position.x);
        kontrolaMajmuni.pauza = false;
        Engine.Run(1f);
        Assert.True(gore.transform.position.x < goreX);
    }

    // ---- Fidget spinner ----
    [Fact]
    public void FidgetSceneAddsThreeCoinsEachTimeAndCloseLeaves()
    {
        // Starts with 10 coins saved; each PovecajCoine adds 3, so two calls give 16 in both
        // Konstante.brojKoina and the prefs.
        PlayerPrefs.SetInt("brojKoina", 10);
        SkriptaFidgetScena fidget = null;
        Build(() =>
        {
            cam = MakeCamera();
            CoinsKontroler coins = Add<CoinsKontroler>(Make("Coins"), c => { c.coinsTexts = new TextMesh[0]; c.diamantsTexts = new TextMesh[0]; c.coinsUITexts = new UnityEngine.UI.Text[0]; c.diamantsUITexts = new UnityEngine.UI.Text[0]; });
            MakeButton("CloseDuggme", new Vector3(4, 3, 5));
            fidget = Add<SkriptaFidgetScena>(Make("Fidget"), f => { f.coinsController = coins; f.HudCamera = cam; f.novcici = Make("Novcici", null, false); f.loader = Make("Loader", null, false); });
        });
        Engine.Frame();
        fidget.PovecajCoine();
        fidget.PovecajCoine();
        Assert.Equal(16, Konstante.brojKoina);
        Assert.Equal(16, PlayerPrefs.GetInt("brojKoina"));
        Assert.True(fidget.novcici.activeSelf);
        Tap(GameObject.Find("CloseDuggme"), cam);
        Assert.True(fidget.loader.activeSelf);
    }

    // ---- Draw Lines ----
    static int drawLinesLoads;
    /// <summary>
    /// Assigned inside the factory, so it refers to the SelectLevelManualy of the latest load.
    /// </summary>
    SelectLevelManualy draw;
    void RegisterDrawLines()
    {
        // The factory runs on every load of scene 5 and counts it; it makes seven missions
        // "Mission 0" to "Mission 6", each on a child "Misija" under "Misija<i>", and an inactive
        // level holder with two groups of three TableLevels, IDs 0, 1, 2 and 10, 11, 12.
        SceneManager.Register(5, "DrawLines", () =>
        {
            drawLinesLoads++;
            GameObject misije = Make("Misije");
            for (int i = 0; i < 7; i++) Add<Mission>(Make("Misija", Make("Misija" + i, misije.transform).transform), m => m.missionTitle = "Mission " + i);
            GameObject leveli = Make("Leveli", null, false);
            GameObject sve = Make("Sve", leveli.transform);
            for (int g = 0; g < 2; g++)
            {
                GameObject grupa = Make("Grupa" + g, sve.transform);
                for (int l = 0; l < 3; l++) Add<TableLevel>(Make("Level" + l, grupa.transform), t => t.ID = g * 10 + l);
            }
            Add<Komunikacija>(Make("Komunikacija"));
            draw = Add<SelectLevelManualy>(Make("SelectLevel"), s =>
            {
                s.misijeHolder = misije; s.leveliHolder = leveli;
                s.sveOstalo = Make("SveOstalo", null, false); s.tutorijal = Make("Tutorijal", null, false);
                s.noviCanvas = Make("NoviCanvas"); s.tajmer = Make("Tajmer", null, false);
                s.krajEkran = Make("Kraj", null, false); s.revievEkranPrvi = Make("Revive1"); s.revievEkranDrugi = Make("Revive2");
            });
        });
        SceneManager.LoadScene(5);
        Engine.Frame();
    }

    [Fact]
    public void DrawLinesPicksByGamesPlayedTutorialOnceVideoRevivesAndReloads()
    {
        // Zeroed here so the count starts with this test's first load.
        drawLinesLoads = 0;
        RegisterDrawLines();
        // After 0.3 s the first game played picks mission 0 and shows the levels, with
        // partijaPoRedu at 1.
        Engine.Run(0.3f);
        Assert.Equal("Mission 0", Mission.selectedMission.missionTitle);
        Assert.True(draw.leveliHolder.activeSelf);
        Assert.Equal(1, SelectLevelManualy.partijaPoRedu);

        // With 20 games played Pokreni picks a board from 4 to 6, and the selected mission follows
        // it.
        SelectLevelManualy.partijaPoRedu = 20;
        draw.Pokreni();
        Assert.InRange(SelectLevelManualy.kojaTabla, 4, 6);
        Assert.Equal("Mission " + SelectLevelManualy.kojaTabla, Mission.selectedMission.missionTitle);

        // The first call unlocks the chosen level and shows the tutorial; the second hides it and
        // shows the rest with the timer.
        draw.MozeUcitavanje();
        Assert.False(TableLevel.selectedLevel.isLocked);
        Assert.True(draw.tutorijal.activeSelf && !draw.sveOstalo.activeSelf);
        draw.MozeUcitavanje();
        Assert.True(!draw.tutorijal.activeSelf && draw.sveOstalo.activeSelf && draw.tajmer.activeSelf);
        Assert.Equal(6, Enumerable.Range(0, 40).Select(_ => { draw.MozeUcitavanje(); return TableLevel.selectedLevel.ID; }).Distinct().Count());   // any level of any group

        // With no video ready the message changes nothing; once ready it marks the video watched
        // and shows the end screen without the first revive screen.
        GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "minigames5");
        Assert.False(draw.krajEkran.activeSelf);
        Komunikacija.videoReklamaSpremna = true;
        GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "minigames5");
        Assert.True(SelectLevelManualy.odgledaoVideoDrawLines);
        Assert.True(draw.krajEkran.activeSelf && !draw.revievEkranPrvi.activeSelf);

        // PromeniLevel and PromeniMisiju each load the scene again, so the count goes 1, 2, 3.
        draw.PromeniLevel();
        Engine.Frame();
        Assert.Equal(2, drawLinesLoads);
        draw.PromeniMisiju();
        Engine.Frame();
        Assert.Equal(3, drawLinesLoads);
    }
}
