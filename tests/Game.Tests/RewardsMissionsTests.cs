/*
 * Tests the missions feature end to end: BuildMissions registers the mission-button prefab and
 * builds a scene with four missions, the coin controller, the mission list and its screen, then
 * runs one frame. Each test reports progress through the static M.kontrolaMisija.IspunjenZadatak.
 * It then checks the results in PlayerPrefs, in the badge object, in the GooglePlay requests
 * logged on Telefon.Zahtevi and in the buttons the list puts under its slider holder. The fields
 * are filled by BuildMissions, so each test calls it before anything else.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using M = MisijeGlavnaKontrola;

// Missions: progress per mission, the missions screen, claiming a reward once, the unclaimed badge.
public class RewardsMissionsTests : GameTest
{
    M misije;
    KontrolaZadataka lista;
    /// <summary>
    /// badge, ekran and room are built inactive: badge is the object the list switches on while a
    /// finished mission is unclaimed, and room is where closing the screen returns to.
    /// </summary>
    GameObject ekran, badge, room;
    Camera cam;

    /// <summary>
    /// Builds one mission entry; once selects single-step mode (samoJedanZadatak) and otherwise
    /// repeated-step mode (viseIstihZadataka), never both. The name is the enum's text, which is
    /// also the PlayerPrefs key the progress count is read from, e.g. Mission3_Level_up_3_times.
    /// </summary>
    static M.Zadaci Mission(M.imeZadatka id, int xml, int needed, M.tipNagradeZaMisije tip, int reward, bool once = false)
    {
        return new M.Zadaci { ime_zadatka = id.ToString(), idZadatka = id, xmlBrojZaImeMisije = xml, viseIstihZadataka = !once, samoJedanZadatak = once,
            brojMisijaKojeTrebaIzvrsiti = needed, tipNagrade = tip, kolicinaNagrade = reward };
    }

    static Text UIText(string name, Transform parent) { return Make(name, parent).AddComponent<Text>(); }

    void BuildMissions()
    {
        // The prefab is registered before Build, so it is in place when the list creates its
        // buttons; every graphic and text field PodesiDugmeZaMisije fills is a separate child.
        Resources.RegisterPrefab("Misije/DugmeMisije", () =>
        {
            GameObject b = new GameObject("DugmeMisije");
            b.AddComponent<RectTransform>();
            b.AddComponent<Animator>();
            PodesiDugmeZaMisije p = b.AddComponent<PodesiDugmeZaMisije>();
            GameObject collect = MakeButton("CollectDugme", Vector3.zero, b.transform);
            collect.transform.localPosition = new Vector3(100, 0, 0);
            p.collectDugme = collect;
            p.grafikaNijeUzetaNagrada = Make("NijeUzeta", b.transform); p.grafikaUzetaNagrada = Make("Uzeta", b.transform);
            p.progressbarNotFull = Make("NotFull", b.transform); p.progressbarFull = Make("Full", b.transform);
            p.dijamantiNijePokupljena = Make("D1", b.transform); p.dijamantiNijeIspunjena = Make("D2", b.transform);
            p.stikeriNijePokupljena = Make("S1", b.transform); p.stikeriNijeIspunjena = Make("S2", b.transform);
            p.loaderBar = Make("Bar", b.transform).AddComponent<Image>();
            p.loaderBarDesno = Make("BarDesno", b.transform).AddComponent<RectTransform>();
            p.imeMisije2TXT = UIText("Ime", b.transform); p.loaderOdnos2TXT = UIText("Odnos", b.transform);
            p.brojDijamanataTXT = UIText("B1", b.transform); p.brojDijamanata2TXT = UIText("B2", b.transform);
            p.brojDijamanata3TXT = UIText("B3", b.transform); p.brojDijamanata4TXT = UIText("B4", b.transform);
            p.rewardTXT = UIText("Reward", b.transform); p.collectTXT = UIText("Collect", b.transform);
            return b;
        });
        Build(() =>
        {
            cam = MakeCamera("HudCamera");
            KontrolaZvuka zvuk = MakeSounds();
            Make("GooglePlay").AddComponent<GPlaySkripta>();
            Make("MisijeNotifikacija").AddComponent<Animator>();
            badge = Make("BrojNeSakupljenih", null, false);
            // List order matters: the mission at index i is saved as zadatak plus i and shown as
            // MisijaDugme plus i, so Mission3 is index 0 and Mission5, fourth in the list, starts
            // inactive.
            misije = Add<M>(Make("MisijeGlavnaKontrola"), m => m.spisakZadataka = new M.ZadaciFinalno {
                Mission(M.imeZadatka.Mission3_Level_up_3_times, 3, 3, M.tipNagradeZaMisije.Dijamanti, 5),
                Mission(M.imeZadatka.Mission0_Go_through_the_tutorial, 0, 1, M.tipNagradeZaMisije.Novcici, 100, true),
                Mission(M.imeZadatka.Mission13_Level_up_5_times, 13, 5, M.tipNagradeZaMisije.Novcici, 50),
                Mission(M.imeZadatka.Mission5_Play_Clash_of_Pets_game_10_times, 5, 10, M.tipNagradeZaMisije.Dijamanti, 3) });
            CoinsKontroler coins = Add<CoinsKontroler>(Make("Coins"), c =>
            {
                c.coinsTexts = new TextMesh[0]; c.diamantsTexts = new TextMesh[0];
                c.coinsUITexts = new Text[0]; c.diamantsUITexts = new Text[0];
            });
            Transform holder = Make("SliderHolder").transform;
            holder.localScale = new Vector3(0.01f, 0.01f, 1);
            lista = Add<KontrolaZadataka>(Make("KontrolaZadatakaMisija"), k =>
            {
                k.kontrolaNovcica = coins; k.xmlParser = Make("Xml").AddComponent<xmlParserKojiVracaTekst>();
                // The badge array holds the single unclaimed-missions indicator that the list
                // toggles.
                k.sliderHolder = holder; k.brojNeSakupljenihMisija = new[] { badge };
            });
            room = Make("Soba", null, false);
            ekran = Make("MisijeEkran", null, false);
            // The flow's prethodnaSoba is the room, which closing the screen activates.
            KontrolaProtokaKrozEkrane flow = MakeFlow(k => { k.ekrani = new[] { ekran }; k.prethodnaSoba = room; });
            Add<MisijaEkran>(ekran, e => { e.HudCamera = cam; e.kojiZvuk = zvuk; e.kontrolaProtoka = flow; });
            MakeButton("CloseDugme", new Vector3(3, 3, 0), ekran.transform);
        });
        Engine.Frame();   // Start: the main scene's flow activates the first three missions not collected
    }

    /// <summary>
    /// The suffix is the mission's index in spisakZadataka, not the button's position, so after
    /// mission 0 is claimed Button(0) is null while Button(3) appears.
    /// </summary>
    Transform Button(int mission) { return lista.sliderHolder.Find("MisijaDugme" + mission); }

    [Fact]
    public void FinishedMissionIsListedWithProgressAndItsRewardIsClaimedOnce()
    {
        BuildMissions();
        // Three single steps reach the 3 needed and finish index 0; Mission13 gets 2 of 5 in one
        // call; Mission5 is not among the active missions, so its call leaves its count at 0.
        for (int i = 0; i < 3; i++) M.kontrolaMisija.IspunjenZadatak(M.imeZadatka.Mission3_Level_up_3_times, 1, 0);
        M.kontrolaMisija.IspunjenZadatak(M.imeZadatka.Mission13_Level_up_5_times, 2, 0);
        M.kontrolaMisija.IspunjenZadatak(M.imeZadatka.Mission5_Play_Clash_of_Pets_game_10_times, 1, 0);
        Assert.Equal(3, PlayerPrefs.GetInt("Mission3_Level_up_3_times"));
        Assert.Equal("ispunjen", PlayerPrefs.GetString("zadatak0"));
        Assert.False(PlayerPrefs.HasKey("zadatak2"));
        Assert.Equal(0, PlayerPrefs.GetInt("Mission5_Play_Clash_of_Pets_game_10_times"));   // not active
        Assert.True(badge.activeSelf);
        // The first four GooglePlay requests are one per Mission3 call and then one for the
        // Mission13 call.
        Assert.Equal(new[] { "GooglePlay:PodesiProgress:0:1", "GooglePlay:PodesiProgress:0:1", "GooglePlay:PodesiProgress:0:1", "GooglePlay:PodesiProgress:1:1" }, Telefon.Zahtevi.Where(z => z.StartsWith("GooglePlay:")).ToArray()[..4]);

        ekran.SetActive(true);
        // Opening the screen creates one button per active mission, three here.
        Assert.Equal(3, lista.sliderHolder.childCount);
        PodesiDugmeZaMisije first = Button(0).GetComponent<PodesiDugmeZaMisije>();
        Assert.Equal("Level up 3 times", first.imeMisije2TXT.text);
        Assert.Equal("3 / 3", first.loaderOdnos2TXT.text);
        Assert.Equal("x5", first.brojDijamanataTXT.text);
        Assert.Equal("Reward", first.rewardTXT.text);
        Assert.Equal("Collect", first.collectTXT.text);
        Assert.True(first.grafikaNijeUzetaNagrada.activeSelf);
        Assert.Equal("2 / 5", Button(2).GetComponent<PodesiDugmeZaMisije>().loaderOdnos2TXT.text);
        // The bar fill is progress over target: 2 / 5 = 0.4.
        Assert.Equal(0.4f, Button(2).GetComponent<PodesiDugmeZaMisije>().loaderBar.fillAmount, 3);

        int diamonds = Konstante.brojDijamanata;
        // Claiming pays mission 0's reward of 5 diamonds, sets pokupioNagradu0, and replaces its
        // button with the next uncollected mission. The badge turns off because no finished
        // mission stays unclaimed.
        Tap(first.collectDugme, cam);
        Engine.Run(1f);
        Assert.Equal(diamonds + 5, Konstante.brojDijamanata);
        Assert.True(PlayerPrefs.HasKey("pokupioNagradu0"));
        Assert.Null(Button(0));
        Assert.NotNull(Button(3));
        Assert.False(badge.activeSelf);

        // Closing returns to the room, and a frame later the list holds no buttons; reopening
        // neither shows the claimed mission nor pays again.
        Tap(GameObject.Find("CloseDugme"), cam);
        Assert.True(room.activeSelf);
        Engine.Frame();
        Assert.Equal(0, lista.sliderHolder.childCount);
        ekran.SetActive(true);
        Assert.Null(Button(0));
        Assert.Equal(diamonds + 5, Konstante.brojDijamanata);
    }

    [Fact]
    public void SingleStepMissionsCompleteAtOnceAndDifferentSubtasksCountOnceEach()
    {
        BuildMissions();
        // Turns Mission13 into a distinct-subtask mission needing 2, so the third IspunjenZadatak
        // argument is an id that counts once.
        M.kontrolaMisija.spisakZadataka[2].viseIstihZadataka = false;
        M.kontrolaMisija.spisakZadataka[2].viseRazlicitihZadataka = true;
        M.kontrolaMisija.spisakZadataka[2].brojMisijaKojeTrebaIzvrsiti = 2;
        // The single-step tutorial mission (index 1, needing 1) completes on its first report.
        M.kontrolaMisija.IspunjenZadatak(M.imeZadatka.Mission0_Go_through_the_tutorial, 1, 0);
        Assert.Equal("ispunjen", PlayerPrefs.GetString("zadatak1"));
        M.kontrolaMisija.IspunjenZadatak(M.imeZadatka.Mission13_Level_up_5_times, 1, 7);
        M.kontrolaMisija.IspunjenZadatak(M.imeZadatka.Mission13_Level_up_5_times, 1, 7);
        Assert.Equal(1, PlayerPrefs.GetInt("Mission13_Level_up_5_times"));
        // A second id, 8, brings the count to 2 of 2 and finishes index 2; reporting id 9 after
        // that leaves the count at 2.
        M.kontrolaMisija.IspunjenZadatak(M.imeZadatka.Mission13_Level_up_5_times, 1, 8);
        Assert.Equal("ispunjen", PlayerPrefs.GetString("zadatak2"));
        M.kontrolaMisija.IspunjenZadatak(M.imeZadatka.Mission13_Level_up_5_times, 1, 9);
        Assert.Equal(2, PlayerPrefs.GetInt("Mission13_Level_up_5_times"));

        // The ten-outfit photo mission reports the second photo achievement.
        M.kontrolaMisija.spisakZadataka.Add(Mission(M.imeZadatka.Mission53_Take_a_picture_of_your_pet_in_10_different_outfits, 53, 10, M.tipNagradeZaMisije.Novcici, 10));
        // The mission is added at index 4 after startup, and reporting it still yields the
        // GooglePlay request checked below.
        M.kontrolaMisija.IspunjenZadatak(M.imeZadatka.Mission53_Take_a_picture_of_your_pet_in_10_different_outfits, 1, 0);
        Assert.Equal("GooglePlay:PodesiProgress:15:1", Telefon.Zahtevi.Last(z => z.StartsWith("GooglePlay:")));
    }
}
