/*
 * Builds the economy scenes in code and checks the wallet, the two shops, the chest, the reward
 * dialogs and the share and follow offers through taps, keys and pause cycles. EconomyTestBase
 * makes scene parts by reflection: Fill creates a named child for each empty engine-typed public
 * field, Wire first hands over given objects by type, and Offers fills an offer dialog's sorter
 * and tap slots. Scenes are made inside Build, then one frame runs before the tests tap or press
 * keys and read the statics in Konstante, PlayerPrefs and the phone requests in Telefon.Zahtevi.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Facebook.Unity;
using Firebase.Database;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Builders shared by the economy and social tests.
public abstract class EconomyTestBase : GameTest
{
    protected Camera cam;
    protected KontrolaZvuka zvuk;
    protected CoinsKontroler wallet;
    int buttons;

    protected EconomyTestBase()
    {
        // Both resets run per test, so the requests and data recorded by one test do not carry
        // into the next.
        FB.StandIn.Reset();
        FirebaseDatabase.StandIn.Reset();
        Konstante.listaSkorova.Clear(); // a list, which the statics' reset keeps as it is
    }

    // Camera, sounds, the phone bridge and the wallet; call inside Build.
    protected void Base()
    {
        cam = MakeCamera();
        zvuk = MakeSounds(142);
        Add<Komunikacija>(Make("Komunikacija"));
        wallet = Fill(Make("Novcici").AddComponent<CoinsKontroler>());
    }

    // A tap target with a collider, each at its own place in front of the camera.
    protected GameObject Btn(string name, Component parent)
    {
        // The counter belongs to the instance, so numbering restarts with each test; 12 buttons a
        // row, 1.2 apart, e.g. the 14th (n = 13) sits at (-5.8, -2.8, 0), so each tap's screen
        // point falls on one collider only.
        int n = buttons++;
        return MakeButton(name, new Vector3(-7f + (n % 12) * 1.2f, -4f + (n / 12) * 1.2f, 0f), parent.transform);
    }

    protected void TapName(string name) { Tap(GameObject.Find(name), cam); }

    // Sets each empty field whose type fits one of the parts, then fills the rest.
    protected static T Wire<T>(T c, params object[] parts) where T : Component
    {
        // Only public instance fields that are still null are set; value-type fields are never
        // null and are skipped.
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (f.GetValue(c) == null)
                foreach (object p in parts)
                    if (p != null && f.FieldType.IsInstanceOfType(p)) { f.SetValue(c, p); break; }
        // Fill runs after the wiring, so fields set here or earlier by hand are kept and only the
        // rest get children.
        return Fill(c);
    }

    // Fills the empty inspector fields (objects, texts, animators; arrays of six) with children named after the fields.
    protected static T Fill<T>(T c) where T : Component
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.GetValue(c) != null) continue;
            Type t = f.FieldType;
            // An array of parts gets six children named field name plus index, e.g. coinsTexts0 to
            // coinsTexts5, which is why the tests can read coinsUITexts[5].
            if (t.IsArray && IsPart(t.GetElementType()))
            {
                Array a = Array.CreateInstance(t.GetElementType(), 6);
                for (int i = 0; i < 6; i++) a.SetValue(Part(t.GetElementType(), f.Name + i, c.transform), i);
                f.SetValue(c, a);
            }
            else if (IsPart(t)) f.SetValue(c, Part(t, f.Name, c.transform));
        }
        return c;
    }

    /// <summary>
    /// A part is a GameObject or an engine component other than Camera; the game's own component
    /// types are never created here and stay null unless Wire supplies them.
    /// </summary>
    static bool IsPart(Type t)
    {
        return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(GameObject).Assembly && t != typeof(Camera));
    }

    static object Part(Type t, string name, Transform parent)
    {
        GameObject go = Make(name, parent);
        if (t == typeof(GameObject)) return go;
        if (t == typeof(Transform)) return go.transform;
        // Graphic components get a RectTransform added before the graphic itself.
        if (typeof(Graphic).IsAssignableFrom(t)) go.AddComponent<RectTransform>();
        // Returns the component if the new object already has one of that type, otherwise adds it.
        return go.GetComponent(t) ?? go.AddComponent(t);
    }

    // Gives an offer dialog one offer per (name, app key): order number = position, coins 10, 20, .., diamonds 1, 2, ..;
    // slot i is the tap target "Polje" + (i + 1).
    protected void Offers(Component dialog, params string[] imeIApp)
    {
        FieldInfo sf = dialog.GetType().GetField("sorter");
        object sorter = Activator.CreateInstance(sf.FieldType);
        // The sorter's type derives from a generic base whose first type argument is the offer
        // type, so offers are built for it without naming it.
        Type st = sf.FieldType.BaseType.GetGenericArguments()[0];
        var slots = new List<Transform>();
        // Names and app keys come in pairs, and a trailing odd name is ignored; e.g. the pair
        // INSTAShare, NemaInstagram at i = 2 gets order number 2, 30 coins, 3 diamonds and slot
        // Polje3.
        for (int i = 0; i < imeIApp.Length / 2; i++)
        {
            object s = Activator.CreateInstance(st);
            st.GetField("ime_Elementa").SetValue(s, imeIApp[2 * i]);
            st.GetField("kljucZaApp").SetValue(s, imeIApp[2 * i + 1]);
            st.GetField("RedniBroj").SetValue(s, i);
            st.GetField("vrednostNovcici").SetValue(s, 10 * (i + 1));
            st.GetField("vrednostDijmanti").SetValue(s, i + 1);
            // Engine-typed fields of each offer get their own children under the dialog, suffixed
            // with the offer index.
            foreach (FieldInfo f in st.GetFields().Where(f => IsPart(f.FieldType)))
                f.SetValue(s, Part(f.FieldType, f.Name + i, dialog.transform));
            sf.FieldType.GetMethod("Add").Invoke(sorter, new[] { s });
            slots.Add(Btn("Polje" + (i + 1), dialog).transform);
        }
        // The filled sorter and the slot array are set only after every offer is added.
        sf.SetValue(dialog, sorter);
        dialog.GetType().GetField("sveponude").SetValue(dialog, slots.ToArray());
        Fill(dialog.gameObject.AddComponent<PodesiVelicinuDijaloga>());
    }

    /// <summary>
    /// Requests are strings of the form category:name, e.g. InAppKupovina:PaketDijamanti1.
    /// </summary>
    protected static bool Asked(string zahtev) { return Telefon.Zahtevi.Contains(zahtev); }

    protected ShopZaCoinsPosebanEkran shop;
    protected KontrolaProtokaKrozEkraneZaShop shopFlow;
    protected SharePonudeDijalogPosebanShop shopShare;
    protected ShareFollowPonudePosebanShop shopFollow;

    // The shop scene: its flow, the shop under a holder, and the two offer dialogs (closed).
    protected void BuildShopScene()
    {
        Build(() =>
        {
            Base();
            // Both offer dialogs start inactive, which keeps them closed until a shop button opens
            // them.
            shopShare = Make("ShareDialog", null, false).AddComponent<SharePonudeDijalogPosebanShop>();
            shopFollow = Make("FollowDialog", null, false).AddComponent<ShareFollowPonudePosebanShop>();
            shopFlow = Make("Flow").AddComponent<KontrolaProtokaKrozEkraneZaShop>();
            // The holder gives the shop a parent, so closing can be checked on the parent's active
            // state.
            shop = Make("Shop", Make("ShopHolder").transform).AddComponent<ShopZaCoinsPosebanEkran>();
            shopFlow.sharePonudeDijalog = shopShare.gameObject;
            shopFlow.followPonudeDijalog = shopFollow.gameObject;
            shopFlow.shopEkran = shop.gameObject;
            shopFlow.rewardDijalog = Make("RewardDialog", null, false);
            // The flow's dialog fields are set before Fill, so Fill keeps them and only creates
            // the rest, such as rewardText.
            Fill(shopFlow);
            shop.objekatNaQuit = Make("Quit", null, false);
            Wire(shop, cam, zvuk, wallet, shopFlow, shopShare, shopFollow);
            // Fill made the scroll fields as plain GameObjects; the canvases are added to them
            // afterwards.
            shop.canvasScrollCoins.AddComponent<Canvas>();
            shop.canvasScrollDiamonds.AddComponent<Canvas>();
            foreach (Component d in new Component[] { shopShare, shopFollow }) Wire(d, cam, zvuk, wallet, shopFlow, shop);
            Offers(shopShare, "InviteDugme", "DefaultShare", "FBShare", "DefaultShare", "INSTAShare", "NemaInstagram");
            Offers(shopFollow, "LikeTaldevo", "DefaultShare", "LikePets", "NemaFacebook", "YTSubscribe", "Subscribe");
            // These buttons are added after Wire and Fill, so they are tap targets only, not
            // values of the shop's fields.
            foreach (string b in new[] { "CloseDuggme", "DugmeShopItemWatch", "DugmeShopItemHandfull", "DugmeShopItemPile", "DugmeShopItemShare",
                "DugmeShopItemFollow", "CoinsShopDugme", "DiamondsShopDugme", "DugmeKovceg1" })
                Btn(b, shop);
        });
        // One frame passes before a test looks at or taps the scene.
        Engine.Frame();
    }
}

public class EconomyTests : EconomyTestBase
{
    KontrolaProtokaKrozEkrane flow;
    KontrolaDijaloga dijalozi;
    ShopZaCoinsEkran mainShop;
    SharePonudeDijalog share;
    ShareFollowPonude follow;

    // The main scene's flow with its dialog list, the coin and premium shops, and the two offer dialogs (closed).
    void BuildMainScene()
    {
        Build(() =>
        {
            Base();
            share = Make("ShareDialog", null, false).AddComponent<SharePonudeDijalog>();
            follow = Make("FollowDialog", null, false).AddComponent<ShareFollowPonude>();
            flow = Make("Flow").AddComponent<KontrolaProtokaKrozEkrane>();
            dijalozi = Make("Dijalozi").AddComponent<KontrolaDijaloga>();
            // The main coin shop starts inactive and is wired with the two offer dialogs before
            // the flow refers to it.
            mainShop = Wire(Make("MainShop", null, false).AddComponent<ShopZaCoinsEkran>(), share, follow);
            flow.sharePonudeDijalog = share.gameObject;
            flow.followPonudeDijalog = follow.gameObject;
            flow.shopZaCoins = mainShop.gameObject;
            flow.shopZaPremium = Make("PremiumShop", null, false);
            flow.rewardDijalog = Make("RewardDialog", null, false);
            flow.dijalogDaCePonovoDaZatrudni = Make("PonovoDialog", null, false);
            // KontrolaDijaloga is given to the flow by type; its own fields are set by hand below
            // and never filled.
            Wire(flow, dijalozi);
            dijalozi.sve3D = Make("Sve3D", null, false);
            // Holds the dialogs the main scene switches between; MainDialog appends to it.
            dijalozi.dijaloziSvi = new[] { share.gameObject, follow.gameObject, flow.rewardDijalog };
            foreach (Component d in new Component[] { share, follow }) Wire(d, cam, zvuk, wallet, flow, mainShop);
            Offers(share, "InviteDugme", "DefaultShare", "FBShare", "DefaultShare", "INSTAShare", "NemaInstagram");
            Offers(follow, "LikeTaldevo", "DefaultShare", "LikePets", "NemaFacebook", "YTSubscribe", "Subscribe");
        });
        Engine.Frame();
    }

    // A dialog of the main scene, shown in the flow's dialog list.
    T MainDialog<T>(string name) where T : Component
    {
        T d = null;
        Build(() =>
        {
            d = Wire(Make(name).AddComponent<T>(), cam, zvuk, wallet, flow);
            // The dialog is appended, so it joins the list and the entries set in BuildMainScene
            // stay.
            dijalozi.dijaloziSvi = dijalozi.dijaloziSvi.Concat(new[] { d.gameObject }).ToArray();
            // All four buttons go on every dialog; each test taps only the names its dialog reacts
            // to.
            foreach (string b in new[] { "xDugmeNotEnough", "GoDugme", "xDugmeRewardDijalog", "OKDugme" }) Btn(b, d);
        });
        Engine.Frame();
        return d;
    }

    [Fact]
    public void EconomyWalletLoadsAddsWithTheCapSpendsOnlyWhenCoveredAndCountsTowardTheBalance()
    {
        // The coin count is stored before the wallet is built, so the wallet loads 1000 rather
        // than the 10000 seen in other tests.
        PlayerPrefs.SetInt("brojKoina", 1000);
        Build(Base);
        Engine.Frame();
        Assert.Equal(1000, Konstante.brojKoina);
        Assert.Equal(100, Konstante.brojDijamanata);
        Assert.Equal("1000", wallet.coinsTexts[0].text);

        // 101 is more than the 100 held, so the purchase fails and leaves the count; 100 then
        // succeeds and saves 0.
        Assert.False(wallet.ProveriDaLiImaDovoljnoDijamanataIKupi(101));
        Assert.Equal(100, Konstante.brojDijamanata);
        Assert.True(wallet.ProveriDaLiImaDovoljnoDijamanataIKupi(100));
        Assert.Equal(0, PlayerPrefs.GetInt("brojDijamanata"));

        // The saved value is 2200 at once, while the display counts up: 1400 after one frame and
        // 2200 after three seconds.
        wallet.PovecajBrojKoina(1200);
        Assert.Equal(2200, PlayerPrefs.GetInt("brojKoina"));
        Engine.Frame();
        Assert.Equal("1400", wallet.coinsTexts[0].text);
        Engine.Run(3f);
        Assert.Equal("2200", wallet.coinsUITexts[5].text);
        Assert.Equal("0", wallet.diamantsTexts[0].text);

        // Adding 200000000 diamonds stops at the cap of 99999999.
        wallet.PovecajBrojDijamanata(200000000);
        Assert.Equal(99999999, Konstante.brojDijamanata);
    }

    [Fact]
    public void EconomyShopShowsPricesSwitchesSectionsBuysCoinsWithDiamondsAndSendsDiamondPacksToTheStoreUnpaid()
    {
        PlayerPrefs.SetInt("brojDijamanata", 300);
        BuildShopScene();
        Assert.Equal("50", shop.ceneInapovaTXT[1].text);
        Assert.Equal("$1.99", shop.ceneInapovaDiamondsTXT[1].text);
        Assert.Equal("100", shop.ceneKovceziTXT[0].text);
        Assert.True(shop.coinsDeo.activeSelf);
        Assert.Equal("40", shop.brojKoinaFollow.text); // LikeTaldevo 10 + YTSubscribe 30; LikePets' app is missing

        // In the diamond section the handful pack only asks the store, so the diamond count stays
        // at 300.
        TapName("DiamondsShopDugme");
        Assert.True(shop.diamondsDeo.activeSelf);
        Assert.False(shop.coinsDeo.activeSelf);
        TapName("DugmeShopItemHandfull");
        Assert.True(Asked("InAppKupovina:PaketDijamanti1"));
        Assert.Equal(300, Konstante.brojDijamanata);

        // In the coin section the same button costs 50 diamonds (300 to 250) and adds 500 coins
        // (10000 to 10500).
        TapName("CoinsShopDugme");
        TapName("DugmeShopItemHandfull");
        Assert.Equal(250, Konstante.brojDijamanata);
        Assert.Equal(10500, Konstante.brojKoina);

        TapName("CloseDuggme");
        Assert.True(shop.objekatNaQuit.activeSelf);
        Assert.False(shop.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void EconomyShopRulesTooFewDiamondsNoNetworkVideoChestsOffersAndBack()
    {
        // 120 diamonds are too few for the pile, which leaves the count and switches to the
        // diamond section.
        PlayerPrefs.SetInt("brojDijamanata", 120);
        BuildShopScene();
        TapName("DugmeShopItemPile");
        Assert.Equal(120, Konstante.brojDijamanata);
        Assert.True(shop.diamondsDeo.activeSelf);

        TapName("DugmeShopItemWatch");
        Assert.True(Asked("PustiVideoReklame:shopDiamonds"));
        // Without network the store is not asked; the phone is asked for a toast instead.
        Konstante.ImaNet = false;
        TapName("DugmeShopItemHandfull");
        Assert.True(Asked("RazneFunkcije:NemaNetToast"));
        Assert.False(Asked("InAppKupovina:PaketDijamanti1"));

        // The first chest costs 100 of the 120 diamonds, leaving 20, and is saved both in prefs
        // and in the static flag.
        shop.SendMessage("UpaliShopZaKovcege");
        TapName("DugmeKovceg1");
        Assert.Equal(20, Konstante.brojDijamanata);
        Assert.True(PlayerPrefs.HasKey("kovceg1kupljen") && KovceziSoba.kupioKovceg1);
        Assert.True(shop.kovceg1Otvoren.activeSelf && !shop.kovceg1Zatvoren.activeSelf && !shop.rewards[0].activeSelf);

        TapName("DugmeShopItemShare");
        Assert.True(shopShare.gameObject.activeSelf);
        TapName("DugmeShopItemFollow");
        Assert.True(shopFollow.gameObject.activeSelf);

        Key(KeyCode.Escape);
        Assert.True(shop.objekatNaQuit.activeSelf);
    }

    [Fact]
    public void EconomyChestGrantsItsBundleOnceAndRevealsOneCardPerTapThenOpensThePremiumShop()
    {
        BuildMainScene();
        // The flag is set before the chest is built, so the chest grants its bundle while the
        // scene is built.
        KovceziSoba.kupioKovceg1 = true;
        KovceziSoba chest = null;
        Build(() =>
        {
            DressCharacter model = Make("Model").AddComponent<DressCharacter>();
            model.kategorije = new[] { new DressCharacter.KategorijaElemenata
            {
                elementi = new[] { Make("Sesir", model.transform), Make("Kapa", model.transform) },
                tipOtklj = new[] { Konstante.DayType.Chest2, Konstante.DayType.Chest1 },
            } };
            model.imenaOstalihElemenata = new[] { "Sare", "Tufne" };
            GameObject sobe = Make("Sobe", null, false);
            ItemsControllScript items = Add<ItemsControllScript>(Make("Items"), i =>
            {
                i.dressCharacter = model;
                i.dnevnaSoba = Add<DecorDnevna>(sobe, d => d.catArray = new[] { new DecorDnevna.Category { elements = new DecorDnevna.ElementList {
                    new DecorDnevna.Element { tipOtklj = Konstante.DayType.Chest1 }, new DecorDnevna.Element { tipOtklj = Konstante.DayType.Chest2 } } } });
                i.kuhinjaSoba = Add<DecorKuhinja>(sobe, d => d.catArray = new DecorKuhinja.Category[0]);
                i.kupatiloSoba = Add<DecorKupatilo>(sobe, d => d.catArray = new DecorKupatilo.Category[0]);
                i.spavacaSoba = Add<DecorSpavaca>(sobe, d => d.catArray = new DecorSpavaca.Category[0]);
            });
            chest = Make("Kovcezi").AddComponent<KovceziSoba>();
            chest.dressCharacterSlicice = model;
            chest.sliciceKovceg1 = new[]
            {
                new KovceziSoba.JednaSlicicaUKarti { ime = "kapa", categoryIndex = 0, elementIndex = 1 },
                new KovceziSoba.JednaSlicicaUKarti { ime = "tufne", elementIndex = 1, idexZaOstalo = 2, deoOdece = false },
                new KovceziSoba.JednaSlicicaUKarti { ime = "sesir", categoryIndex = 0, elementIndex = 0 },
                new KovceziSoba.JednaSlicicaUKarti { ime = "sesir", categoryIndex = 0, elementIndex = 0 },
            };
            Wire(chest, cam, zvuk, wallet, flow, items);
            for (int i = 0; i < 3; i++) Make("Ostalo" + i, chest.otherItemsHolder.transform);
            Btn("Pozadina", chest);
            Btn("CloseDuggme", chest);
        });
        // The bundle: 5 packets, 600 coins (10000 to 10600), and the Chest1 items, i.e. clothing
        // element 0_1 and room element 0, not the Chest2 ones.
        Assert.Equal(5, PlayerPrefs.GetInt("brojKesicaIzShopa"));
        Assert.Equal(10600, Konstante.brojKoina);
        Assert.True(PlayerPrefs.HasKey("kupljenElement0_1") && !PlayerPrefs.HasKey("kupljenElement0_0"));
        Assert.Equal(new[] { true, false }, PlayerPrefsX.GetBoolArray("boughtDnevna0", false, 2));

        Engine.Run(0.5f);
        // Four cards, so three remain once the first shows; its name is shown as Kapa while the
        // card's ime is kapa.
        Assert.Equal("3", chest.ostaloKarataText1.text);
        Assert.Equal("Kapa", chest.imeElementa.text);
        Assert.True(chest.kartaAnim.GetBool("show"));

        TapName("Pozadina");
        Engine.Run(1.1f);
        Assert.Equal("2", chest.ostaloKarataText2.text);
        Assert.Equal("Tufne", chest.imeElementa.text);
        // The Tufne card is no clothing piece, so the other-items holder shows its child 2; three
        // children were made so that index exists.
        Assert.True(chest.otherItemsHolder.activeSelf && chest.otherItemsHolder.transform.GetChild(2).gameObject.activeSelf);

        // Back during a card swap closes the chest; opened again, it still takes taps.
        TapName("Pozadina");
        Engine.Run(0.2f);
        Key(KeyCode.Escape);
        Assert.True(flow.shopZaPremium.activeSelf && !chest.gameObject.activeSelf);
        flow.shopZaPremium.SetActive(false);
        chest.gameObject.SetActive(true);
        Engine.Run(0.5f);
        TapName("Pozadina");
        Engine.Run(1.1f);
        // After reopening the count goes on from where it was, down to 0 on the third text, with
        // the premium shop still closed.
        Assert.Equal("0", chest.ostaloKarataText3.text);
        Assert.False(flow.shopZaPremium.activeSelf);
        TapName("Pozadina");
        Assert.True(flow.shopZaPremium.activeSelf);
        Assert.False(chest.gameObject.activeSelf);
        chest.gameObject.SetActive(true);
        // Reopening the chest grants nothing again: coins and packets stay as after the first
        // grant.
        Assert.Equal(10600, Konstante.brojKoina);
        Assert.Equal(5, PlayerPrefs.GetInt("brojKesicaIzShopa"));
    }

    [Fact]
    public void EconomyNotEnoughCoinsGoOpensTheCoinShopForTheRoomThatAskedAndXCloses()
    {
        BuildMainScene();
        NotEnoughCoinsDijalog d = MainDialog<NotEnoughCoinsDijalog>("NotEnough");
        // With the dress-up room object inactive, Go opens the coin shop on behalf of the day
        // room.
        d.dressUpSoba.SetActive(false);
        TapName("GoDugme");
        Assert.True(Konstante.shopIzDnevne && !Konstante.shopIzDressUp);
        Assert.True(mainShop.gameObject.activeSelf && Konstante.coinsShop);
        Assert.False(d.gameObject.activeSelf);

        Konstante.shopIzFrizidera = true;
        d.gameObject.SetActive(true);
        // Closing with x also clears the fridge flag set just before.
        TapName("xDugmeNotEnough");
        Assert.False(d.gameObject.activeSelf || Konstante.shopIzFrizidera);
    }

    [Fact]
    public void EconomyRewardDialogOpensAQueuedOfferOnceThenCloses()
    {
        BuildMainScene();
        RewardDijalogController d = MainDialog<RewardDijalogController>("Reward");
        // The static flag queues the follow offers: the first OK opens them and leaves the reward
        // dialog open, x then closes both.
        RewardDijalogController.upaliFollowPonudePosle = true;
        TapName("OKDugme");
        Assert.True(follow.gameObject.activeSelf);
        Assert.True(d.gameObject.activeSelf);
        TapName("xDugmeRewardDijalog");
        Assert.False(d.gameObject.activeSelf || follow.gameObject.activeSelf);
    }

    [Fact]
    public void EconomyShopRewardDialogShowsTheSectionsIconAndOpensAQueuedShareOffer()
    {
        BuildShopScene();
        TapName("DiamondsShopDugme");
        RewardDijalogControllerZaShop d = null;
        Build(() => { d = Wire(shopFlow.rewardDijalog.AddComponent<RewardDijalogControllerZaShop>(), cam, zvuk, shopFlow); Btn("OKDugme", d); });
        // The diamond section was chosen first, so the reward shows the diamond icon and +5.
        shopFlow.PodesiRewardDijalog(5);
        Engine.Frame();
        Assert.True(d.icoDiam.activeSelf && !d.icoCoin.activeSelf);
        Assert.Equal("+5", shopFlow.rewardText.text);
        RewardDijalogControllerZaShop.upaliSharePonudePosle = true;
        TapName("OKDugme");
        Assert.True(shopShare.gameObject.activeSelf && d.gameObject.activeSelf);
        // The queued share offer opens once; the second OK closes the reward dialog and the offer.
        TapName("OKDugme");
        Assert.False(d.gameObject.activeSelf || shopShare.gameObject.activeSelf);
    }

    [Fact]
    public void EconomyDoubleRewardShowsBothAmountsAndAfterTheOutroOffersToStartAgainOnce()
    {
        BuildMainScene();
        // Amounts are set on the statics before the dialog is built, so it shows them from the
        // start.
        RewardDijalogDoubleReward.coins = 300;
        RewardDijalogDoubleReward.diamonds = 5;
        RewardDijalogDoubleReward d = MainDialog<RewardDijalogDoubleReward>("DoubleReward");
        Assert.Equal("300", d.coinsReward.text);
        Assert.Equal("5", d.diamondsReward.text);
        // A level above the maximum with the outro marked seen makes OK open the start-again
        // dialog; the second OK only closes.
        Konstante.level = Konstante.maksimalniLevel + 1;
        PlayerPrefs.SetString("odgledaoOutro", "aaa");
        TapName("OKDugme");
        Assert.True(flow.dijalogDaCePonovoDaZatrudni.activeSelf);
        Assert.False(d.gameObject.activeSelf);

        flow.dijalogDaCePonovoDaZatrudni.SetActive(false);
        d.gameObject.SetActive(true);
        TapName("OKDugme");
        Assert.False(d.gameObject.activeSelf || flow.dijalogDaCePonovoDaZatrudni.activeSelf);
    }

    /// <summary>
    /// Follow rows tap Polje1 (LikeTaldevo, order 0, 10 coins); share rows tap Polje2 (FBShare,
    /// order 1, 20 coins); the saved key ends in that order number.
    /// </summary>
    [Theory]
    [InlineData(false, true, "Polje1", "RazneFunkcije:CallFBLikeCompany", "ponudaFollow0", 10)]
    [InlineData(true, true, "Polje1", "RazneFunkcije:CallFBLikeCompany", "ponudaFollow0", 10)]
    [InlineData(false, false, "Polje2", "RazneFunkcije:ShareSlikeFBIzSharePonude", "ponudaShare1", 20)]
    [InlineData(true, false, "Polje2", "RazneFunkcije:ShareSlikeFBIzSharePonude", "ponudaShare1", 20)]
    public void EconomyOffersListOpenOnesAskThePhoneAndCreditTheRewardOnceOnReturn(bool shopScene, bool followOffers, string polje, string zahtev, string kljuc, int koini)
    {
        if (shopScene) BuildShopScene(); else BuildMainScene();
        Konstante.coinsShop = true;
        Konstante.ImaNet = true;
        Component dialog = shopScene ? (followOffers ? (Component)shopFollow : shopShare) : (followOffers ? (Component)follow : share);
        GameObject reward = shopScene ? shopFlow.rewardDijalog : flow.rewardDijalog;
        Text rewardText = shopScene ? shopFlow.rewardText : flow.rewardText;
        dialog.gameObject.SetActive(true);
        Engine.Frame();
        // The second offer's app is missing for follow offers, the third's for share offers.
        Assert.True(GameObject.Find("Polje1") != null);
        Assert.Equal(followOffers, GameObject.Find("Polje2") == null);
        Assert.Equal(followOffers, GameObject.Find("Polje3") != null);

        TapName(polje);
        Assert.True(Asked(zahtev));
        // A pause and resume stands for coming back from the phone's app; the reward is credited
        // then, on top of the starting 10000 coins.
        Engine.Pause(true);
        Engine.Pause(false);
        Assert.Equal(10000 + koini, Konstante.brojKoina);
        Assert.True(PlayerPrefs.HasKey(kljuc));
        Assert.True(reward.activeSelf);
        Assert.Equal("+" + koini, rewardText.text);
        Assert.False(dialog.gameObject.activeSelf);

        // A second pause cycle credits nothing, so each opened offer pays once.
        Engine.Pause(true);
        Engine.Pause(false);
        Assert.Equal(10000 + koini, Konstante.brojKoina);
    }
}
