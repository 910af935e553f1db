using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Prize wheel (main and shop copies) and the spin-again button.
public class RewardsWheelTests : GameTest
{
    class Wheel
    {
        public Camera cam;
        public GameObject screen, room, shop, nagrade, stop, collect, watch, close;
        public Transform pivot;
        public GameObject[] sets = new GameObject[5];
        public PodesavanjePoljaNaTocku[] fields = new PodesavanjePoljaNaTocku[8];
        public TextMesh[] prizeTexts = new TextMesh[2];
    }

    static Wheel BuildWheel(bool shopCopy)
    {
        var w = new Wheel();
        Build(() =>
        {
            w.cam = MakeCamera("HudCamera");
            KontrolaZvuka zvuk = MakeSounds();
            KontrolaZvuka.kontrolaZvuka = zvuk;
            CoinsKontroler coins = Add<CoinsKontroler>(Make("Coins"), c =>
            {
                c.coinsTexts = new TextMesh[0]; c.diamantsTexts = new TextMesh[0];
                c.coinsUITexts = new Text[0]; c.diamantsUITexts = new Text[0];
            });
            w.room = Make("DnevnaSoba", null, false);
            w.shop = Make("ShopEkran", null, false);
            w.screen = Make("WheelEkran", null, false);
            w.close = MakeButton("CloseDugme", new Vector3(3, 3, 0), w.screen.transform);
            for (int i = 0; i < 5; i++) w.sets[i] = Make("Set" + i, w.screen.transform);
            w.stop = MakeButton("StopDugme", new Vector3(0, -3, 0), w.sets[0].transform);
            w.collect = MakeButton("CollectDugme", new Vector3(0, -3, 0), w.sets[2].transform);
            w.watch = MakeButton("WatchDugme", new Vector3(0, -3, 0), w.sets[3].transform);
            w.pivot = Make("Pivot", w.screen.transform).transform;
            Transform[] polja = new Transform[8];
            for (int i = 0; i < 8; i++)
            {
                GameObject f = Make("Polje" + i, w.pivot);
                GameObject[] ikonice = { Make("Koin", f.transform), Make("Dijamant", f.transform) };
                TextMesh t = Add<TextMesh>(Make("Kolicina", f.transform));
                w.fields[i] = Add<PodesavanjePoljaNaTocku>(f, p => { p.ikonice = ikonice; p.kolicinaTekst = t; });
                polja[i] = f.transform;
            }
            w.nagrade = Make("Nagrade", w.screen.transform);
            Transform[] holders = new Transform[2];
            for (int i = 0; i < 2; i++)
            {
                holders[i] = Make("Holder" + i, w.nagrade.transform).transform;
                Make("Ikonica", holders[i]);
                w.prizeTexts[i] = Add<TextMesh>(Make("Iznos", holders[i]));
            }
            GameObject jackpot = Make("JackPot", w.screen.transform);
            Animator anim = Add<Animator>(w.pivot.gameObject);
            Animation gore = Add<Animation>(Make("LampiceGore", w.screen.transform));
            Animation dole = Add<Animation>(Make("LampiceDole", w.screen.transform));
            Transform strelica = Make("Strelica", w.screen.transform).transform;
            if (shopCopy)
            {
                KontrolaProtokaKrozEkraneZaShop flow = Add<KontrolaProtokaKrozEkraneZaShop>(Make("KontrolaShop"), k => { k.wheelDijalog = w.screen; k.shopEkran = w.shop; });
                var wheel = w.screen.AddComponent<wheeloffortunePosebanShop>();
                Add<tocakSrecePosebanShop>(w.screen, t =>
                {
                    t.kotrolaProtoka = flow; t.kontrolaNovcica = coins; t.polja = polja; t.holderNagrada = holders;
                    t.nagrade = w.nagrade; t.nagradJackPot = jackpot; t.tocak = wheel; t.sviDugmici = w.sets;
                    t.pivotTocak = w.pivot; t.kontrolaZvuka = zvuk; t.zaGashenje = new GameObject[0];
                });
                wheel.HudCamera = w.cam; wheel.animTocka = anim; wheel.tocak = w.screen.GetComponent<tocakSrecePosebanShop>();
                wheel.strelica = strelica; wheel.lampiceGore = gore; wheel.lampiceDole = dole; wheel.kontrolaZvuka = zvuk;
            }
            else
            {
                KontrolaProtokaKrozEkrane flow = MakeFlow(k => { k.ekrani = new[] { w.screen }; k.prethodnaSoba = w.room; });
                var wheel = w.screen.AddComponent<wheeloffortune>();
                Add<tocakSrece>(w.screen, t =>
                {
                    t.kotrolaProtoka = flow; t.kontrolaNovcica = coins; t.polja = polja; t.holderNagrada = holders;
                    t.nagrade = w.nagrade; t.nagradJackPot = jackpot; t.tocak = wheel; t.sviDugmici = w.sets; t.pivotTocak = w.pivot;
                });
                wheel.HudCamera = w.cam; wheel.animTocka = anim; wheel.tocak = w.screen.GetComponent<tocakSrece>();
                wheel.strelica = strelica; wheel.lampiceGore = gore; wheel.lampiceDole = dole;
            }
            Add<Komunikacija>(Make("Komunikacija"));
        });
        return w;
    }

    static int Shown(GameObject[] sets) { return System.Array.FindIndex(sets, s => s.activeSelf); }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void WheelDrawsSpinsStopsOnAFieldCreditsItOnceAndLeaves(bool shopCopy)
    {
        Wheel w = BuildWheel(shopCopy);
        w.screen.SetActive(true);
        Assert.Equal(PodesavanjePoljaNaTocku.TipPoljaNagrade.Koini, w.fields[0].VratiTipNagrade());
        Assert.Equal(PodesavanjePoljaNaTocku.TipPoljaNagrade.Dijamanti, w.fields[2].VratiTipNagrade());
        Assert.InRange(w.fields[1].VratiKolicinuNagrade(), 100, 199);
        Assert.Equal(0, Shown(w.sets));
        Engine.Run(0.5f);
        Assert.Equal(10f, w.pivot.GetComponent<Animator>().speed);

        int coins = Konstante.brojKoina, diamonds = Konstante.brojDijamanata;
        w.pivot.localEulerAngles = new Vector3(0, 0, 100);   // field 2: diamonds
        Tap(w.stop, w.cam);
        Engine.Run(0.3f);
        int won = w.fields[2].VratiKolicinuNagrade();
        Assert.Equal(2, Shown(w.sets));
        Assert.True(w.nagrade.activeSelf);
        Assert.Equal(won.ToString(), w.prizeTexts[1].text);
        Assert.Equal(diamonds + won, Konstante.brojDijamanata);
        Assert.Equal(coins, Konstante.brojKoina);

        Tap(w.collect, w.cam);
        Assert.Equal(4, Shown(w.sets));          // no video ready
        Assert.Equal(diamonds + won, Konstante.brojDijamanata);

        Tap(w.close, w.cam);
        Assert.Equal(diamonds + won, Konstante.brojDijamanata);
        Assert.False(w.screen.activeSelf);
        Assert.True((shopCopy ? w.shop : w.room).activeSelf);
    }

    [Fact]
    public void WatchVideoGoesToTheAdsStandInAndDrawsANewSpin()
    {
        Wheel w = BuildWheel(false);
        w.screen.SetActive(true);
        Engine.Run(0.5f);
        Tap(w.stop, w.cam);
        Engine.Run(0.3f);
        Komunikacija.videoReklamaSpremna = true;
        Tap(w.collect, w.cam);
        Assert.Equal(3, Shown(w.sets));
        Tap(w.watch, w.cam);
        Assert.Contains("PustiVideoReklame tocakSrece", Debug.messages);
        Assert.Equal(0, Shown(w.sets));
        Assert.False(w.nagrade.activeSelf);
    }

    [Fact]
    public void CloseWhileSpinningStopsTheWheelInsteadOfLeaving()
    {
        Wheel w = BuildWheel(false);
        w.screen.SetActive(true);
        Engine.Run(0.5f);
        Tap(w.close, w.cam);
        Assert.True(w.screen.activeSelf);
        Assert.Equal(1, Shown(w.sets));
        Engine.Run(0.3f);
        Assert.Equal(2, Shown(w.sets));
    }

    [Fact]
    public void SpinAgainButtonCentresItsTextAndVideoIconAsOneGroup()
    {
        Text text = null;
        RectTransform icon = null;
        Build(() =>
        {
            GameObject t = Make("SpinAgainText");
            t.AddComponent<RectTransform>().anchoredPosition = new Vector2(10, 5);
            text = Add<Text>(t, x => { x.font = new Font("f"); x.fontSize = 40; x.text = "Spin again"; });   // 10 x 20
            GameObject i = Make("VideoIcon");
            icon = i.AddComponent<RectTransform>();
            Image image = Add<Image>(i);
            Add<CentrirajSpinAgainDugme>(Make("SpinAgain"), c => { c.spinAgainText = text; c.videoIcon = image; });
        });
        Engine.Frame();
        RectTransform rt = text.GetComponent<RectTransform>();
        Assert.Equal(10 - 36.5f, rt.anchoredPosition.x, 3);
        Assert.Equal(10 - 36.5f + 100 + 25 + 24, icon.anchoredPosition.x, 3);
        text.text = new string('W', 30);   // 600 wide, capped at 500
        Engine.Frame();
        Assert.Equal(10 - 36.5f, rt.anchoredPosition.x, 3);
        Assert.Equal(10 - 36.5f + 250 + 25 + 24, icon.anchoredPosition.x, 3);
    }
}
