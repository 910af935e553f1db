/*
 * Builds a whole daily-reward scene in code, then moves it between days by rewriting the stored
 * last-claim time. The scene has ten day buttons with three looks each, three chests, a card
 * holder, the reward screen and the controller, which is wired to decor, dress-up, coin and flow
 * objects. Every test calls BuildCalendar first, and its last frame runs the launch check that
 * writes the stored time. The tests follow each HoursSinceLastClaim with Resume before they assert
 * the new state. Results are read back through Looks, the chest objects, Konstante counters and
 * PlayerPrefs keys.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using K = KontrolaDnevnihNagrada;

// Daily reward calendar: day from the stored time, claiming a day's cards, the card views, the shop grant.
public class RewardsDailyTests : GameTest
{
    K daily;
    DialyRewardEkran screen;
    /// <summary>
    /// One entry per calendar day in calendar order; Looks reports them in this same order.
    /// </summary>
    DugmeZadatak[] days = new DugmeZadatak[10];
    /// <summary>
    /// Indexed 0 to 2; the chest theory expects exactly one of them to be active after a resume.
    /// </summary>
    GameObject[] chests = new GameObject[3];
    Camera cam;
    GameObject claim;

    /// <summary>
    /// Builds a card with a single Items entry. n fills both the coin count and the toy count, so
    /// Card("Kesice", Igracka, 3) also holds 3 coins.
    /// </summary>
    static K.Karta Card(string ime, K.TipKarte tip, int n = 0, int diamonds = 0, int item = 0)
    {
        return new K.Karta { imeKarte = ime, tipKarte = tip, brojNovcica = n, brojDijamanta = diamonds, brojIgracaka = n, itemi = new[] { new K.Items { ikonicaItemi = item } } };
    }

    void BuildCalendar()
    {
        // The factory for the card prefab that the screen puts into the holder. The first test
        // finds the children Dobitak and Novcic by name, and the item and toy icons start
        // inactive.
        Resources.RegisterPrefab("Test/Karta", () =>
        {
            GameObject k = new GameObject("Karta");
            GameObject[] items = { new GameObject("Item0"), new GameObject("Item1") };
            foreach (GameObject i in items) { i.transform.SetParent(k.transform); i.SetActive(false); }
            GameObject toy = new GameObject("Igracka");
            toy.transform.SetParent(k.transform);
            toy.SetActive(false);
            GameObject coin = new GameObject("Novcic"), diamond = new GameObject("Dijamant"), amount = new GameObject("Dobitak");
            foreach (GameObject g in new[] { coin, diamond, amount }) g.transform.SetParent(k.transform);
            PodesiKartu p = k.AddComponent<PodesiKartu>();
            p.novcicIco = coin; p.dijamantIco = diamond; p.ikoniceItemi = items; p.igrackaIco = toy;
            p.ikoniceHrane = new GameObject[0]; p.dobitak = amount.AddComponent<TextMesh>();
            return k;
        });
        Build(() =>
        {
            cam = MakeCamera("HudCamera");
            GameObject decor = Make("Sobe", null, false);
            K.NagradeFinalno spisak = new K.NagradeFinalno();
            // Each day d pays 50+d coins (day 1 pays 51) plus 2 diamonds.
            for (int d = 0; d < 10; d++)
                spisak.Add(new K.Nagrade { kojiDan = "Dan" + d, sveKarte = new[] { Card("Koini", K.TipKarte.Novcic, 50 + d), Card("Dijamanti", K.TipKarte.Dijmanat, 0, 2) } });
            // Day 4 is replaced with a toy card of 3 and an Item card with icon index 1, which the
            // shop-grant test reads back.
            spisak[4].sveKarte = new[] { Card("Kesice", K.TipKarte.Igracka, 3), Card("Haljina", K.TipKarte.Item, 0, 0, 1) };
            Transform slajder = Make("Slajder").transform;
            for (int i = 0; i < 10; i++)
            {
                GameObject day = Make("Dan" + i, slajder);
                // Looks returns the index of the active child, so 0, 1 and 2 in the assertions
                // mean the first, second and third look.
                GameObject[] looks = { Make("Aktivan", day.transform), Make("Osvojio", day.transform), Make("Izgubio", day.transform) };
                days[i] = Add<DugmeZadatak>(day, z => z.stanja = looks);
            }
            for (int i = 0; i < 3; i++) chests[i] = Make("Kovceg" + i);
            Transform holder = Make("HolderKarte").transform;
            // Created inactive; the first test expects the flow to activate it on the frame after
            // a new day opens.
            GameObject ekran = Make("DailyRewardEkran", null, false);
            claim = MakeButton("PokupiDugme", new Vector3(0, -3, 0), ekran.transform);
            screen = Add<DialyRewardEkran>(ekran, s => { s.holderKarte = holder; s.kartaPrefab = (GameObject)Resources.Load("Test/Karta"); s.HudCamera = cam; });
            daily = Add<K>(Make("KontrolaDnevnihNagrada"), k =>
            {
                k.dnevnaKontrola = decor.AddComponent<DecorDnevna>(); k.kuhinjaKontrola = decor.AddComponent<DecorKuhinja>();
                k.kupatiloKontrola = decor.AddComponent<DecorKupatilo>(); k.spavacaKontrola = decor.AddComponent<DecorSpavaca>();
                k.dnevnaKontrola.catArray = new DecorDnevna.Category[0]; k.kuhinjaKontrola.catArray = new DecorKuhinja.Category[0];
                k.kupatiloKontrola.catArray = new DecorKupatilo.Category[0]; k.spavacaKontrola.catArray = new DecorSpavaca.Category[0];
                // One dress category with one element slot unlocked by Day5; the day-4 shop grant
                // is expected to set kupljenElement0_0.
                k.dressKontrola = Add<DressCharacter>(Make("DressUp"), d => d.kategorije = new[] { new DressCharacter.KategorijaElemenata { elementi = new GameObject[1], tipOtklj = new[] { Konstante.DayType.Day5 } } });
                k.kontrolaNovcica = Add<CoinsKontroler>(Make("Coins"), c =>
                {
                    c.coinsTexts = new TextMesh[0]; c.diamantsTexts = new TextMesh[0];
                    c.coinsUITexts = new Text[0]; c.diamantsUITexts = new Text[0];
                });
                k.kontrolaProtoka = MakeFlow(f => f.dnevneNagradeEkran = ekran);
                k.kovcezi = chests; k.holderKarte = holder; k.slajder = slajder; k.spisakNagrada = spisak; k.dilayRewardEkran = screen;
            });
            // Set after the controller exists so the screen and controller point at each other.
            screen.kontrolaDnevnihNagrada = daily;
        });
        Engine.Frame();   // Start: the launch check
    }

    static void HoursSinceLastClaim(double hours)
    {
        // Stored as the text of DateTime.ToBinary. For example, 25 hours gives the next day, and
        // 49 is past two days, which resets the streak.
        PlayerPrefs.SetString("StaroVremeDnevniZadatak", DateTime.Now.AddHours(-hours).ToBinary().ToString());
    }

    /// <summary>
    /// Leaves and returns to the app so the resume path runs against the rewritten time.
    /// </summary>
    static void Resume() { Engine.Pause(true); Engine.Pause(false); }

    /// <summary>
    /// For each day, the index of its first active look child, or -1 if none is active; {1,0,2,...}
    /// means day 0 is claimed, day 1 is open and the rest show the third look.
    /// </summary>
    int[] Looks() { return Array.ConvertAll(days, d => Array.FindIndex(d.stanja, s => s.activeSelf)); }

    [Fact]
    public void ADayLaterTheCalendarOpensTheDayAndClaimingGrantsItsCardsOnce()
    {
        BuildCalendar();
        Assert.True(PlayerPrefs.HasKey("StaroVremeDnevniZadatak"));   // the clock starts at the first launch
        Assert.False(Konstante.upaliDnevnenagradeEkran);

        // One day later: day 0 opens, takes its first look, and the first chest shows.
        HoursSinceLastClaim(25);
        Resume();
        Assert.Equal(0, PlayerPrefs.GetInt("kojiDanUsao"));
        Assert.Equal(new[] { 0, 2, 2, 2, 2, 2, 2, 2, 2, 2 }, Looks());
        Assert.True(chests[0].activeSelf);

        Engine.Frame();   // the main scene's flow shows the screen for the new day, once
        Assert.True(screen.gameObject.activeSelf);
        Assert.False(Konstante.upaliDnevnenagradeEkran);
        // Day 0 cards: the coin card reads 50 with its coin icon shown, and the diamond card hides
        // the coin icon.
        Transform card = screen.holderKarte.GetChild(0);
        Assert.Equal(2, screen.holderKarte.childCount);
        Assert.Equal("50", card.Find("Dobitak").GetComponent<TextMesh>().text);
        Assert.True(card.Find("Novcic").gameObject.activeSelf);
        Assert.False(screen.holderKarte.GetChild(1).Find("Novcic").gameObject.activeSelf);

        int coins = Konstante.brojKoina, diamonds = Konstante.brojDijamanata;
        // The claim pays 50 coins and 2 diamonds, writes PokupioDnevnuNagradu0, switches day 0 to
        // its second look and closes the screen.
        Tap(claim, cam);
        Assert.Equal(coins + 50, Konstante.brojKoina);
        Assert.Equal(diamonds + 2, Konstante.brojDijamanata);
        Assert.True(PlayerPrefs.HasKey("PokupioDnevnuNagradu0"));
        Assert.Equal(new[] { 1, 2, 2, 2, 2, 2, 2, 2, 2, 2 }, Looks());
        Assert.False(screen.gameObject.activeSelf);
        // A second direct claim on the same day must not pay again.
        daily.PokupiNagradu();
        Assert.Equal(coins + 50, Konstante.brojKoina);

        // 30 hours after the claim moves the calendar on to day 1.
        HoursSinceLastClaim(30);
        Resume();
        Assert.Equal(1, PlayerPrefs.GetInt("kojiDanUsao"));
        Assert.Equal(new[] { 1, 0, 2, 2, 2, 2, 2, 2, 2, 2 }, Looks());
    }

    [Fact]
    public void ItemAndStickerCardsAndTheShopGrantReachTheirTargetsWithoutAClaim()
    {
        BuildCalendar();
        int coins = Konstante.brojKoina;
        // Grants day 4 without a claim: 3 goes to brojKesicaIzShopa and the Day5 dress element is
        // unlocked.
        daily.DodajNagraduIzShopa(4);
        Assert.Equal(3, PlayerPrefs.GetInt("brojKesicaIzShopa"));
        Assert.True(PlayerPrefs.HasKey("kupljenElement0_0"));
        // Day 1 pays 50+1 = 51 coins but writes no claim key.
        daily.DodajNagraduIzShopa(1);
        Assert.Equal(coins + 51, Konstante.brojKoina);
        Assert.False(PlayerPrefs.HasKey("PokupioDnevnuNagradu1"));
        // Arguments are day and card index, so this reads back day 4's second card.
        Assert.Equal(K.TipKarte.Item, (K.TipKarte)daily.VratiElementeDnevnihZadataka(4, 1).tipKarte);
        Assert.Equal(1, daily.VratiElementeDnevnihZadataka(4, 1).ikonicaItema);
    }

    [Fact]
    public void MoreThanTwoDaysAwayResetsTheStreakAndAnUnclaimedDayStaysOpen()
    {
        BuildCalendar();
        HoursSinceLastClaim(25);
        Resume();
        // A second resume without a claim leaves day 0 as the open day.
        HoursSinceLastClaim(26);
        Resume();
        Assert.Equal(0, PlayerPrefs.GetInt("kojiDanUsao"));   // day 0 was not claimed
        daily.PokupiNagradu();
        // 49 hours is more than two days: the day index becomes -1, the claim key is removed and
        // every day shows its third look.
        HoursSinceLastClaim(49);
        Resume();
        Assert.Equal(-1, PlayerPrefs.GetInt("kojiDanUsao"));
        Assert.False(PlayerPrefs.HasKey("PokupioDnevnuNagradu0"));
        Assert.Equal(new[] { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 }, Looks());
    }

    [Theory]
    [InlineData(3, 1)]   // day 4, the 5th: middle chest
    [InlineData(7, 0)]   // day 8
    [InlineData(8, 2)]   // the last day: big chest
    public void TheOpenedDayPicksItsChest(int claimedDay, int chest)
    {
        BuildCalendar();
        // Marks claimedDay as claimed, so a day later claimedDay+1 opens: day 4 shows chest 1, day
        // 8 shows chest 0, and day 9 shows chest 2.
        PlayerPrefs.SetInt("kojiDanUsao", claimedDay);
        PlayerPrefs.SetString("PokupioDnevnuNagradu" + claimedDay, "sss");
        HoursSinceLastClaim(25);
        Resume();
        for (int i = 0; i < 3; i++) Assert.Equal(i == chest, chests[i].activeSelf);
    }
}
