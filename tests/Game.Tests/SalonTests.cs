/*
 * Builds a manicure scene and drives it through taps, drags, key presses and simulated time,
 * checking the shelves, purchases, nail painting, stickers, rings, tutorial steps, dialogs, posing
 * and leaving through the loader. BuildSalon registers the ring and sticker prefabs, wires
 * MainMenuManikir to each part it coordinates and runs one frame, so a test starts from a menu
 * already set up from PlayerPrefs. Tests choose the starting state by writing PlayerPrefs and
 * Konstante first; Returning skips the tutorial and intro dialogs. Two tests save, call
 * Engine.Reset and rebuild to check what a second visit restores.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SalonTests : GameTest
{
    /// <summary>
    /// Handles into the built scene; arrays are filled by index so tests can check ruke[step − 1],
    /// lakovi[i], or srce, dijamant and zlato per finger.
    /// </summary>
    class Salon
    {
        public Camera main, hud;
        public MainMenuManikir menu;
        public KontrolaZvuka zvuk;
        public GameObject[] ruke = new GameObject[15];
        public GameObject[] lakovi = new GameObject[6], srce = new GameObject[4], dijamant = new GameObject[4], zlato = new GameObject[4], brisaci = new GameObject[4];
        public Renderer[] bojeLakova = new Renderer[6];
        public SpriteRenderer stiker;
        public GameObject dialog1, dialog2, reset, loader, poziranje, policeLak, policeStik, policePrst, shop, hudGO, stikerLoader, dete, lakiranje, stikeri, kontroleri, fotograf;
        public Transform decals, decalsMask;
        public Texture2D nokti, maska;
        public Animator ruka, rukaHolder, cetkice;
        public SliderLakovi slider;
        public Transform sadrzaj, kamera2;
    }

    /// <summary>
    /// Each renderer gets its own material, since tests compare colours object by object.
    /// </summary>
    static MeshRenderer Rend(GameObject go) { return Add<MeshRenderer>(go, r => r.sharedMaterial = new Material()); }
    static GameObject Btn(string name, float x, float y, Transform parent = null) { return MakeButton(name, new Vector3(x, y, 5f), parent); }
    /// <summary>
    /// The ring's renderer sits two levels down at c/m; tests read its colour through
    /// GetChild(0).GetChild(0).
    /// </summary>
    static GameObject Ring(string name)
    {
        GameObject r = Make(name);
        Rend(Make("m", Make("c", r.transform).transform));
        return r;
    }
    static Camera Cam(string name, float x, string tag)
    {
        Camera c = MakeCamera(name, tag);
        c.transform.position = new Vector3(x, 0f, 0f);
        return c;
    }

    // The manicure scene as far as the jobs touch it: 3D buttons seen by the main camera at the origin, HUD buttons
    // seen by a HUD camera at x = 100; the three shelves, the posing screen and the dialogs start hidden.
    static Salon BuildSalon(bool dialogs = false)
    {
        var s = new Salon();
        // The ring prefab holds three hidden shapes in the order Srce, Dijamant, Zlato, the order
        // the saved shape index follows: PostavljenNaPrst2 = 2 shows zlato[2], and 1 shows
        // dijamant[2].
        Resources.RegisterPrefab("ResourcesManikir/Rings/HolderPrstenjePrefab", () =>
        {
            GameObject p = Make("HolderPrstenjePrefab");
            GameObject[] oblici = { Make("Srce", p.transform, false), Make("Dijamant", p.transform, false), Make("Zlato", p.transform, false) };
            foreach (GameObject o in oblici) Rend(o);
            Add<PodesiPrstenPojedinacan>(p, k => { k.prstenje = oblici; k.deloviBoje = oblici; });
            return p;
        });
        // The sticker prefab's sprite sits at h/s, the path the sticker test reads on the shelf.
        Resources.RegisterPrefab("ResourcesManikir/Stickers/StikerManikir", () =>
        {
            GameObject p = Make("StikerManikir");
            Add<SpriteRenderer>(Make("s", Make("h", p.transform).transform));
            return p;
        });
        Build(() =>
        {
            var ruke = Make("RukeHolderSve");
            // Fifteen tutorial hints; step n is expected to show ruke[n − 1] and hide the others.
            for (int i = 0; i < 15; i++) s.ruke[i] = Make("Ruka" + i, ruke.transform);
            Add<PodesiRukeManikir>(ruke, r => r.sveRuke = s.ruke.Select(g => g.transform).ToArray());
            Add<Komunikacija>(Make("Komunikacija"));
            s.main = Cam("MainCamera", 0f, "MainCamera");
            s.hud = Cam("HudCamera", 100f, "Untagged");
            Camera rtCam = Cam("RtCamera", -100f, "Untagged");
            // Ten sounds, so zvuci[7] and zvuci[8], checked after sticker and ring drops, exist.
            s.zvuk = MakeSounds(10, 1f);
            s.shop = Make("CeoShop", null, false);
            s.hudGO = Make("CeoHUD");
            s.stikerLoader = Make("LoaderStikeri", null, false);

            GameObject meni = Make("MeniManikir");
            s.menu = Add<MainMenuManikir>(meni);
            MainMenuManikir m = s.menu;
            m.sounds = s.zvuk; m.HudCamera = s.hud; m.MainCamera = s.main;
            // Six bottle objects; the saved polish index picks the active one: 4 for both 4 and
            // 25, and 0 for 3, in the tests below.
            for (int i = 0; i < 6; i++) { s.lakovi[i] = Make("Lak" + i); s.bojeLakova[i] = Rend(Make("Boja" + i)); }
            m.lakoviObjekti = s.lakovi; m.bojeLakovaObjekti = s.bojeLakova.Select(r => r.gameObject).ToArray();
            m.prstenjeObjekti = new[] { Make("P0"), Make("P1"), Make("P2") };
            m.bojePrstenjaObjekti = new[] { Rend(Make("PB0")).gameObject, Rend(Make("PB1")).gameObject, Rend(Make("PB2")).gameObject };
            s.stiker = Add<SpriteRenderer>(Make("StikerIkonica"));
            m.stickerSprite = s.stiker;
            s.dialog1 = Make("Dialog1", null, dialogs); s.dialog2 = Make("Dialog2", null, false);
            m.dialog1 = s.dialog1; m.dialog2 = s.dialog2;
            // Five finger colliders at x = −6, −4, −2, 0, 2 on y = 2; KolajderPrst0 and
            // KolajderPrst2 open painting on fingers 0 and 2.
            m.kolajderiPrsti = Enumerable.Range(0, 5).Select(i => Btn("KolajderPrst" + i, -6f + 2f * i, 2f)).ToArray();
            m.donjiMeniAnimator = Add<Animator>(Make("DonjiMeni"));
            s.rukaHolder = m.rukaHolderAnim = Add<Animator>(Make("RukaHolder"));
            s.ruka = m.rukaAnim = Add<Animator>(Make("Ruka"));
            s.cetkice = m.cetkiceAnim = Add<Animator>(Make("Cetkice"));
            m.dugmeZaOdzumiranje = Make("Odzumiranje"); m.dugmeZaZumiranje = Make("Zumiranje"); m.dugmeZaNext = Make("Next");
            m.lakiranjeObjekat = Make("LakO"); m.lakiranjeObjekat2 = Make("LakO2"); m.prstenjeObjekat = Make("PrstO");
            m.lakiranjeAktivno = Make("LA"); m.prstenjeAktivno = Make("PA"); m.lakiranjeNeaktivno = Make("LN"); m.prstenjeNeaktivno = Make("PN");
            for (int i = 0; i < 4; i++) { s.srce[i] = Ring("Srce" + i); s.dijamant[i] = Ring("Dijamant" + i); s.zlato[i] = Ring("Zlato" + i); }
            m.srcePrstenje = s.srce; m.dijamantPrstenje = s.dijamant; m.zlatnoPrstenje = s.zlato;
            // Four ring markers at x = −2, 0, 2, 4 on y = 1; ring drops at (2, 1) and (0, 1) are
            // expected on fingers 2 and 1, and a drop at y = −1 is cancelled.
            m.obelezivaciPrstenje = Enumerable.Range(0, 4).Select(i => { var o = Make("Obelezivac" + i); o.transform.position = new Vector3(-2f + 2f * i, 1f, 3.915949f); return o; }).ToArray();
            // The holder starts at (−1, −4, 5), and after every drag the tests expect it back
            // here.
            GameObject prstenHolder = Make("PrstenHolder"); prstenHolder.transform.position = new Vector3(-1f, -4f, 5f);
            MakeButton("HolderPrstenjeDugme", new Vector3(-1f, -4f, 5f), prstenHolder.transform);
            m.prstenHolder = prstenHolder.transform;
            m.prstenIkonica = Make("PrstenIkonica");
            string[] prsti = { "KaziPrst", "SrednjiPrst", "DomaliPrst", "MaliPrst" };
            // Per finger: a select button on y = 4 and a hidden brisac whose delete button is on y
            // = 3. All four delete buttons share one name; GameObject.Find returns only active
            // objects, so with one brisac shown the name resolves to that finger's button.
            for (int i = 0; i < 4; i++) { Btn("PrstenDugme" + prsti[i], -6f + 2f * i, 4f); s.brisaci[i] = Make("Brisac" + i, null, false); Btn("ObrisiPrstenjeDugme", -6f + 2f * i, 3f, s.brisaci[i].transform); }
            m.brisaciPrstena = s.brisaci;
            GameObject stikerHolder = Make("StikerHolder"); stikerHolder.transform.position = new Vector3(-5f, -4f, 5f);
            MakeButton("StikerHolderDugme", new Vector3(-5f, -4f, 5f), stikerHolder.transform);
            m.stikerHolder = stikerHolder.transform;
            // Three nail locators at x = −2, 0, 2 on y = 1; a sticker dropped at (0, 1) goes to
            // finger 1, the locator at x = 0.
            m.lokatoriNoktiju = Enumerable.Range(0, 3).Select(i => { var o = Make("Lokator" + i); o.transform.position = new Vector3(-2f + 2f * i, 1f, 5.43f); return o.transform; }).ToArray();
            Btn("DugmeDoleLakovi", -7f, -4f); Btn("DugmeDolePrstenje", -3f, -4f); Btn("DugmeDoleZoom", 1f, -4f);
            Btn("DugmeDoleFinish", 3f, -4f); Btn("DugmeReset", 5f, -4f); Btn("DugmeClose", 7f, -4f); Btn("CetkicaColl2", 7.5f, 3f);

            // The nail painter (child 1 of KontroleriBojenje) and the sticker editor (child 0).
            s.kontroleri = Make("KontroleriBojenje");
            s.stikeri = Make("KontrolaStikera", s.kontroleri.transform, false);
            s.lakiranje = Make("KontrolaLakiranja", s.kontroleri.transform, false);
            Make("Uputstvo", s.lakiranje.transform);
            s.decals = Make("Decals").transform; s.decalsMask = Make("DecalsMask").transform;
            // The nail texture starts all white, so the reset test can tell a painted pixel from
            // one restored to white.
            s.nokti = new Texture2D(512, 512); s.maska = new Texture2D(512, 512);
            s.nokti.SetPixels(Enumerable.Repeat(Color.white, 512 * 512).ToArray());
            var skin = Add<SkinnedMeshRenderer>(Make("Nokti"));
            Add<BojenjeNoktijuSve>(s.kontroleri, b =>
            {
                b.rt = new RenderTexture(512, 512, 0); b.rtMask = new RenderTexture(512, 512, 0);
                b.tekturaZaNokti = s.nokti; b.tekturaMaskaZaGlitter = s.maska; b.noktiSkin = skin;
                b.noktiDokBojiMat = new Material(); b.noktiNormalanMat = new Material();
                b.holderDecals = s.decals; b.holderMaskDecals = s.decalsMask;
            });
            GameObject decal = Make("BrushDecal"); decal.transform.position = new Vector3(0f, 0f, -50f); Add<SpriteRenderer>(decal);
            s.dete = Make("DeteKolajder", null, false);
            // The painting stroke runs across this object's position, along y = −1.5 at z = 6.
            s.dete.transform.position = new Vector3(0f, -1.5f, 6f); s.dete.transform.localScale = new Vector3(4f, 1.5f, 1f);
            Add<MeshCollider>(s.dete, c => c.sharedMesh = new Mesh());
            Add<KontrolaLakiranja>(s.lakiranje, k =>
            {
                k.sounds = s.zvuk; k.deteKolajder = s.dete; k.MainCamera = s.main; k.maskeIspredZaNokte = new GameObject[0];
                k.holderDecals = s.decals; k.holderDecalsMask = s.decalsMask; k.brushDecal = decal; k.menuManikir = m; k.canvasCam = rtCam;
            });
            // Nail positions indexed by finger; a sticker on finger 1 is expected at localPosition
            // Vector3.one, entry 1.
            Add<KontrolaStikera>(s.stikeri, k => { k.stikerDecal = decal; k.holderDecals = s.decals; k.pozicijeNoktiju = new[] { Vector3.zero, Vector3.one, Vector3.right, Vector3.up, Vector3.left }; });
            m.kontrolaLakiranja = s.lakiranje; m.kontrolaStikera = s.stikeri;

            // Reset dialog, intro dialogs and the loader to the main scene.
            s.reset = Make("DialogReset", null, false);
            Add<Resetmanikir>(s.reset, r => { r.HudCamera = s.hud; r.kojiZvuk = s.zvuk; r.manikirSkripta = m; });
            // Yes, No and x land at x = 98, 100 and 102: 98 plus twice their index in the list.
            foreach (string b in new[] { "YesDugme", "NoDugme", "xDugme" }) MakeButton(b, new Vector3(98f + 2f * Array.IndexOf(new[] { "YesDugme", "NoDugme", "xDugme" }, b), 0f, 5f), s.reset.transform);
            // Dialog1 leads to dialog2; dialog1 starts shown only when BuildSalon gets dialogs:
            // true, and dialog2 always starts hidden.
            Add<NailSaloonDialog1>(s.dialog1, d => { d.HudCamera = s.hud; d.kojiZvuk = s.zvuk; d.ekran2 = s.dialog2; });
            Add<NailSaloonDialog1>(s.dialog2, d => { d.HudCamera = s.hud; d.kojiZvuk = s.zvuk; d.isDialog2 = true; });
            // Both dialogs get an xDugme and an OKDugme at the same spots; with one dialog shown,
            // GameObject.Find resolves the name to that dialog's button.
            foreach (GameObject d in new[] { s.dialog1, s.dialog2 }) { MakeButton("xDugme", new Vector3(102f, 2f, 5f), d.transform); MakeButton("OKDugme", new Vector3(100f, 2f, 5f), d.transform); }
            s.loader = Make("LoaderMain", null, false);
            Add<SpriteRenderer>(Make("splash 1", s.loader.transform));
            // The loader targets build index 2, the scene the dialogs test registers and waits
            // for.
            Add<LoaderKaSceni>(s.loader, l => l.kojaScena = 2);
            m.loaderMain = s.loader; m.dialogReset = s.reset;

            // Posing screen and its camera control; the photo taker object.
            s.poziranje = Make("Poziranje", null, false);
            s.kamera2 = Make("KameraRotacija2").transform;
            var kk = Add<KontrolaKamereManikir>(Make("KontrolaKamere"), k =>
            {
                k.HudCamera = s.hud; k.MainCamera = s.main; k.rukaAnim = s.ruka; k.rukaHolderAnim = s.rukaHolder;
                k.aktivni = new[] { Make("A0"), Make("A1"), Make("A2") }; k.neaktivni = new[] { Make("N0"), Make("N1"), Make("N2") };
                k.cameraRotateTrans = Make("KameraRotacija").transform; k.cameraRotateTrans2 = s.kamera2;
            });
            Add<PoziranjeEkran>(s.poziranje, p => { p.sounds = s.zvuk; p.kontrolaKamere = kk; p.HudCamera = s.hud; p.MainCamera = s.main; p.strelica = Make("Strelica"); p.loaderMain = s.loader; p.glavniMeni = meni; });
            // Pose buttons StanjeDugme1 to 3 at x = −2, 0, 2; the third is expected to set
            // StanjeRuka to 2 and show A2.
            for (int i = 1; i <= 3; i++) Btn("StanjeDugme" + i, -4f + 2f * i, 4f, s.poziranje.transform);
            Btn("DugmeDoleFinish", 3f, -2f, s.poziranje.transform); Btn("BackDugme", -7f, 4f, s.poziranje.transform);
            MakeButton("closeNailDugmeShare", new Vector3(100f, 4f, 5f), s.poziranje.transform);
            s.fotograf = Make("TakeScreenShotDrugeScene");
            Add<ScreenShotKontrolerDrugeScene>(s.fotograf, t => { t.shareEkran = Make("7ShareSlikeEkran", null, false); t.sakrijNaSlici = new GameObject[0]; t.slika = Make("SlikaDruge"); t.MaterijalSlike = new Material(); });
            m.poziranjeEkran = s.poziranje;

            // The three shelves: polish, stickers, rings.
            s.policeLak = Shelf("PoliceLakovi", s, meni, out Transform[] lakDugmad, out s.slider);
            Add<PodesiPolice>(s.policeLak, p =>
            {
                p.sounds = s.zvuk; p.HudCamera = s.hud; p.MainCamera = s.main; p.lakoviSlider = s.slider; p.glavniMeni = meni; p.itemiMeni = s.policeLak;
                p.menuManikir = m; p.ceoHUD = s.hudGO; p.ceoShop = s.shop; p.bojeObjekti = new GameObject[0];
                p.bojeLakova = new[] { new Color(1f, 0f, 0f, 1f), new Color(0f, 1f, 0f, 1f), new Color(0f, 0f, 1f, 1f) };
                // Polish and ring prices use a Text label at child 0; sticker prices use a
                // TextMesh label behind a Pozadina child.
                p.ceneLakova = lakDugmad.Select(t => Price(t, 0, false)).ToArray();
                // Item 1 is owned and items 2 and 3 cost 100 and 500, so with 150 coins item 2 can
                // be bought, leaving 50, while item 3 leads to the shop.
                p.elementi = new[] { new PodesiPolice.Element { bought = true }, new PodesiPolice.Element { price = 100 }, new PodesiPolice.Element { price = 500 } };
            });
            s.policeStik = Shelf("PoliceStikeri", s, meni, out Transform[] stikDugmad, out SliderLakovi ss);
            Add<PodesiStikeri>(s.policeStik, p =>
            {
                p.HudCamera = s.hud; p.MainCamera = s.main; p.stikeriSlajder = ss; p.glavniMeni = meni; p.itemiMeni = s.policeStik; p.loader = s.stikerLoader; p.menuManikir = m;
                p.drzaciStikera = stikDugmad; p.ceneLakova = stikDugmad.Select(t => Price(t, 1, true)).ToArray();
                p.elementi = new[] { new PodesiStikeri.Element { bought = true }, new PodesiStikeri.Element { price = 100 }, new PodesiStikeri.Element { price = 500 } };
            });
            s.policePrst = Shelf("PolicePrstenje", s, meni, out Transform[] prstDugmad, out SliderLakovi sp);
            Add<PodesiPrstenje>(s.policePrst, p =>
            {
                p.sounds = s.zvuk; p.HudCamera = s.hud; p.MainCamera = s.main; p.prstenjeSlider = sp; p.glavniMeni = meni; p.itemiMeni = s.policePrst;
                p.ceoHUD = s.hudGO; p.ceoShop = s.shop; p.menuManikir = m;
                p.bojePrstenja = new[] { new Color(1f, 0f, 0f, 1f), new Color(0f, 1f, 0f, 1f), new Color(0f, 0f, 1f, 1f) };
                p.drzaciPrstenja = prstDugmad; p.ceneLakova = prstDugmad.Select(t => Price(t, 0, false)).ToArray();
                p.elementi = new[] { new PodesiPrstenje.ElementPrsten { bought = true }, new PodesiPrstenje.ElementPrsten { price = 100 }, new PodesiPrstenje.ElementPrsten { price = 500 } };
            });
            // Shelf order in itemiMeni: polish, stickers, rings.
            m.itemiMeni = new[] { s.policeLak, s.policeStik, s.policePrst };
        });
        Engine.Frame();
        return s;
    }

    // A hidden shelf with items LakDugme1..3, arrows, close and coins buttons, and a three-page slider.
    static GameObject Shelf(string name, Salon s, GameObject meni, out Transform[] items, out SliderLakovi slider)
    {
        GameObject shelf = Make(name, null, false);
        // Items LakDugme1 to 3 sit at x = −2, 0, 2 on y = 0.
        items = Enumerable.Range(1, 3).Select(i => Btn("LakDugme" + i, -4f + 2f * i, 0f, shelf.transform).transform).ToArray();
        Btn("DugmeStrelicaLevo", -6f, -3f, shelf.transform); Btn("DugmeStrelicaDesno", 6f, -3f, shelf.transform);
        Btn("DugmeClose", 7f, 3f, shelf.transform); Btn("CoinsHolderDugme", -7f, 3f, shelf.transform);
        GameObject content = Make("Content", shelf.transform); content.AddComponent<RectTransform>();
        var scroll = Add<ScrollRect>(Make("Scroll", shelf.transform), r => r.content = content.GetComponent<RectTransform>());
        Camera main = s.main;
        // The three page dots T0 to T2 match the three scroll pages the paging test reaches.
        slider = Add<SliderLakovi>(shelf, l => { l.rectScroll = scroll; l.MainCamera = main; l.tackiceStanja = new[] { Make("T0", shelf.transform), Make("T1", shelf.transform), Make("T2", shelf.transform) }; });
        // Overwritten by each call, so after BuildSalon s.sadrzaj holds the last shelf's content,
        // the rings shelf.
        s.sadrzaj = content.transform;
        return shelf;
    }

    // A price tag under the item: its label (Text, or TextMesh at child 1) says the price.
    static GameObject Price(Transform item, int labelIndex, bool textMesh)
    {
        GameObject tag = Make("Cena", item);
        // With labelIndex 1 a Pozadina child is made first, so Natpis lands at child 1.
        if (labelIndex == 1) Make("Pozadina", tag.transform);
        GameObject label = Make("Natpis", tag.transform);
        if (textMesh) Add<TextMesh>(label); else Add<Text>(label);
        return tag;
    }

    /// <summary>
    /// Taps, through the main camera, the active object with that name.
    /// </summary>
    static void Tap3D(Salon s, string name) { Tap(GameObject.Find(name), s.main); }

    // Holds the pointer on an object for half a second, drags it to a world point and lets go there.
    static void Drag(Salon s, string from, Vector3 to)
    {
        // The 0.5 s hold before moving matters: the last test releases a shelf item after 0.3 s
        // and expects no purchase.
        Input.PressMouse(s.main.WorldToScreenPoint(GameObject.Find(from).transform.position));
        Engine.Run(0.5f);
        Vector3 p = s.main.WorldToScreenPoint(to);
        Input.mousePosition = p;
        Engine.Frame();
        Input.ReleaseMouse(p);
        Engine.Frame();
    }

    /// <summary>
    /// Marks the tutorial and the intro dialog as already seen, so the scene opens on the plain
    /// menu.
    /// </summary>
    static void Returning() { PlayerPrefs.SetString("PrikazaoTutorijalManikir", "x"); PlayerPrefs.SetString("PrikazanDialogNails", "x"); }

    [Fact]
    public void SalonEnterStartsTheTutorialAndShowsTheChosenPolishStickerAndRings()
    {
        // Saved choices the scene should show on entry: bottle 4 in green, sticker 2, and ring
        // shape 2 (zlato) on finger 2 in blue.
        PlayerPrefs.SetInt("TrenutnoSelektovanIndexLaka", 4);
        PlayerPrefs.SetString("TrenutnoSelektovanaBojaLaka", "00FF00FF");
        PlayerPrefs.SetInt("TrenutnoSelektovanIndexStikera", 2);
        PlayerPrefs.SetInt("PostavljenNaPrst2", 2);
        PlayerPrefs.SetString("PostavljenaBojaNaPrst2", "0000FFFF");
        Salon s = BuildSalon();
        // Without the tutorial key the tutorial starts at step 1 with hint ruke[0], and the key is
        // written straight away.
        Assert.True(MainMenuManikir.tutorijalManikirAktivan);
        Assert.Equal(1, MainMenuManikir.stanjeTutorijalaManikir);
        Assert.True(PlayerPrefs.HasKey("PrikazaoTutorijalManikir"));
        Assert.True(s.ruke[0].activeSelf);
        Assert.False(s.ruke[1].activeSelf);
        Assert.True(Konstante.BioUManikir);
        Assert.Equal(new[] { 4 }, Enumerable.Range(0, 6).Where(i => s.lakovi[i].activeSelf));
        Assert.Equal(Color.green, s.bojeLakova[4].material.color);
        Assert.Equal("2", s.stiker.sprite.name);
        Assert.True(s.zlato[2].activeSelf);
        Assert.False(s.zlato[0].activeSelf || s.srce[2].activeSelf);
        Assert.Equal(Color.blue, s.zlato[2].transform.GetChild(0).GetChild(0).GetComponent<Renderer>().material.color);
    }

    [Fact]
    public void PolishShelfSelectsOwnedBuysWithCoinsOpensShopWhenShortAndPages()
    {
        Returning();
        // Coins are set in both PlayerPrefs and Konstante; the purchase is expected to bring both
        // to 150 − 100 = 50.
        PlayerPrefs.SetInt("brojKoina", 150);
        Konstante.brojKoina = 150;
        Salon s = BuildSalon();
        Tap3D(s, "DugmeDoleLakovi");
        Assert.True(s.policeLak.activeSelf);
        Assert.False(s.menu.gameObject.activeSelf);
        // The owned item hides its price tag, and item 2 shows "100".
        Assert.False(s.policeLak.transform.Find("LakDugme1/Cena").gameObject.activeSelf);
        Assert.Equal("100", s.policeLak.transform.Find("LakDugme2/Cena/Natpis").GetComponent<Text>().text);

        Tap3D(s, "LakDugme2");
        Assert.Equal(50, Konstante.brojKoina);
        Assert.Equal(50, PlayerPrefs.GetInt("brojKoina"));
        Assert.True(PlayerPrefs.HasKey("KupljenLak1"));
        // Buying item 2 also selects it: index 1 and its colour, bojeLakova[1], saved as
        // "00FF00FF", and the shelf gives way to the menu.
        Assert.Equal("00FF00FF", PlayerPrefs.GetString("TrenutnoSelektovanaBojaLaka"));
        Assert.Equal(1, PlayerPrefs.GetInt("TrenutnoSelektovanIndexLaka"));
        Assert.True(s.menu.gameObject.activeSelf);

        Tap3D(s, "DugmeDoleLakovi");
        Assert.False(s.policeLak.transform.Find("LakDugme2/Cena").gameObject.activeSelf);
        // Tapping the owned item 1 selects index 0 without paying.
        Tap3D(s, "LakDugme1");
        Assert.Equal(0, PlayerPrefs.GetInt("TrenutnoSelektovanIndexLaka"));
        Tap3D(s, "DugmeDoleLakovi");
        // Item 3 costs 500 against 50 coins: the shop opens, the HUD hides and nothing is bought.
        Tap3D(s, "LakDugme3");
        Assert.True(s.shop.activeSelf);
        Assert.False(s.hudGO.activeSelf);
        Assert.Equal(50, Konstante.brojKoina);
        Assert.False(PlayerPrefs.HasKey("KupljenLak2"));

        // Pages sit at x = −300, −975 and −1650, 675 apart: one right arrow moves from −300 to
        // −975 and shows dot T1.
        RectTransform content = s.policeLak.transform.Find("Content").GetComponent<RectTransform>();
        Tap3D(s, "DugmeStrelicaDesno");
        Engine.Run(1.5f);
        Assert.Equal(-975f, content.localPosition.x, 1);
        Assert.True(s.policeLak.transform.Find("T1").gameObject.activeSelf);
        // A swipe: the ScrollRect reports its normalized position while the finger is down.
        Vector3 p = s.main.WorldToScreenPoint(new Vector3(0f, -2f, 5f));
        Input.PressMouse(p);
        Engine.Frame();
        // A swipe ending at normalized position 0.9 settles on the last page at −1650; two left
        // arrows then go back two pages to −300 and dot T0.
        s.slider.ValueOfScroolChanged(new Vector2(0.9f, 0f));
        Input.ReleaseMouse(p);
        Engine.Frame();
        Engine.Run(1.5f);
        Assert.Equal(-1650f, content.localPosition.x, 1);
        Tap3D(s, "DugmeStrelicaLevo");
        Tap3D(s, "DugmeStrelicaLevo");
        Engine.Run(1.5f);
        Assert.Equal(-300f, content.localPosition.x, 1);
        Assert.True(s.policeLak.transform.Find("T0").gameObject.activeSelf);
    }

    [Fact]
    public void PaintingANailLaysDecalsBakesThemOnReleaseAndKeepsTheNailsForTheNextVisit()
    {
        Returning();
        PlayerPrefs.SetString("TrenutnoSelektovanaBojaLaka", "00FF00FF");
        PlayerPrefs.SetInt("TrenutnoSelektovanIndexLaka", 1);
        Salon s = BuildSalon();
        // Zoom alone leaves the painter hidden; tapping finger 0 opens it and sets StanjeFingers
        // to 1.
        Tap3D(s, "DugmeDoleZoom");
        Assert.False(s.lakiranje.activeSelf);
        Tap3D(s, "KolajderPrst0");
        Assert.True(s.lakiranje.activeSelf);
        Assert.Equal(0, KontrolaLakiranja.kojiPrst);
        Assert.Equal(1, s.rukaHolder.GetInteger("StanjeFingers"));
        // The brush button picks brush type 2 and StanjeCetkica 3; glitter stays off for polish
        // index 1.
        Tap3D(s, "CetkicaColl2");
        Assert.Equal(2, KontrolaLakiranja.tipCetkice);
        Assert.Equal(3, s.cetkice.GetInteger("StanjeCetkica"));
        Assert.False(BojenjeNoktijuSve.glitterUkljucen);

        // Thirteen frames move the pointer from x = −1.5 to 1.5 in 0.25 steps along y = −1.5, z =
        // 6.
        Input.PressMouse(s.main.WorldToScreenPoint(new Vector3(-1.5f, -1.5f, 6f)));
        Engine.Frame();
        for (float x = -1.5f; x <= 1.5f; x += 0.25f)
        {
            Input.mousePosition = s.main.WorldToScreenPoint(new Vector3(x, -1.5f, 6f));
            Engine.Frame();
        }
        // Stroke steps are expected to lay green decals and white mask decals in pairs, at scale
        // 0.4.
        Assert.True(s.decals.childCount > 3);
        Assert.Equal(s.decals.childCount, s.decalsMask.childCount);
        Assert.All(s.decals.Cast<Transform>(), d => Assert.Equal(Color.green, d.GetComponent<SpriteRenderer>().color));
        Assert.All(s.decalsMask.Cast<Transform>(), d => Assert.Equal(Color.white, d.GetComponent<SpriteRenderer>().color));
        Assert.Equal(new Vector3(0.4f, 0.4f, 1f), s.decals.GetChild(0).localScale);
        // Within 0.3 s of release the decals are gone and pixel (100, 100) of the nail texture
        // reads fully transparent.
        Input.ReleaseMouse(Input.mousePosition);
        Engine.Run(0.3f);
        Assert.Equal(0, s.decals.childCount + s.decalsMask.childCount);
        Assert.Equal(new Color32(0, 0, 0, 0), (Color32)s.nokti.GetPixel(100, 100));

        // The painter is hidden, prefs saved and the engine reset; the rebuilt scene makes a fresh
        // white texture, so a transparent pixel there must come from what the first visit kept.
        s.kontroleri.SetActive(false);
        PlayerPrefs.Save();
        Engine.Reset();
        Salon again = BuildSalon();
        Assert.Equal(new Color32(0, 0, 0, 0), (Color32)again.nokti.GetPixel(100, 100));
    }

    [Fact]
    public void RingsAreBoughtDraggedOntoAFingerAndRemovedAfterConfirming()
    {
        Returning();
        Konstante.brojKoina = 150;
        Salon s = BuildSalon();
        Tap3D(s, "DugmeDolePrstenje");
        Engine.Frame();
        Assert.True(s.policePrst.activeSelf);
        // Shelf item 2 is expected to show the Dijamant shape of its ring prefab.
        Assert.True(s.policePrst.transform.Find("LakDugme2/HolderPrstenjePrefab(Clone)/Dijamant").gameObject.activeSelf);
        Tap3D(s, "LakDugme2");
        Assert.Equal(50, Konstante.brojKoina);
        Assert.True(PlayerPrefs.HasKey("KupljenPrsten1"));
        // The selected ring colour is the second entry of bojePrstenja, saved as "00FF00FF".
        Assert.Equal("00FF00FF", PlayerPrefs.GetString("TrenutnoSelektovanaBojaPrstena"));
        Assert.True(s.menu.gameObject.activeSelf);

        // Dropping near marker 2 saves shape 1 and green for finger 2, shows dijamant[2] in green,
        // returns the holder and plays zvuci[8].
        Drag(s, "HolderPrstenjeDugme", new Vector3(2f, 1f, 5f));
        Assert.Equal(1, PlayerPrefs.GetInt("PostavljenNaPrst2"));
        Assert.Equal("00FF00FF", PlayerPrefs.GetString("PostavljenaBojaNaPrst2"));
        Assert.True(s.dijamant[2].activeSelf);
        Assert.Equal(Color.green, s.dijamant[2].transform.GetChild(0).GetChild(0).GetComponent<Renderer>().material.color);
        Assert.Equal(new Vector3(-1f, -4f, 5f), s.menu.prstenHolder.position);
        Assert.True(s.zvuk.zvuci[8].isPlaying);

        // Tapping a finger button shows its delete button; zoom hides it but keeps the ring;
        // confirming the deletion stores −1 and hides the ring.
        Tap3D(s, "PrstenDugmeDomaliPrst");
        Assert.True(s.brisaci[2].activeSelf);
        Tap3D(s, "DugmeDoleZoom");
        Assert.False(s.brisaci[2].activeSelf);
        Assert.True(s.dijamant[2].activeSelf);
        Tap3D(s, "PrstenDugmeDomaliPrst");
        Tap3D(s, "ObrisiPrstenjeDugme");
        Assert.Equal(-1, PlayerPrefs.GetInt("PostavljenNaPrst2"));
        Assert.False(s.dijamant[2].activeSelf);
    }

    [Fact]
    public void StickersAreBoughtOrSentToTheShopAndDraggedOntoANail()
    {
        Returning();
        Konstante.brojKoina = 150;
        Salon s = BuildSalon();
        Tap3D(s, "StikerHolderDugme");
        Engine.Frame();
        Assert.True(s.policeStik.activeSelf);
        Assert.Equal("2", s.policeStik.transform.Find("LakDugme3/StikerManikir(Clone)/h/s").GetComponent<SpriteRenderer>().sprite.name);
        // The sticker shelf labels item 3 with the TextMesh price "500".
        Assert.Equal("500", s.policeStik.transform.Find("LakDugme3/Cena/Natpis").GetComponent<TextMesh>().text);
        // An unaffordable sticker sets upaliShopIzManikira and shows the sticker loader, leaving
        // coins at 150.
        Tap3D(s, "LakDugme3");
        Assert.True(Konstante.upaliShopIzManikira);
        Assert.True(s.stikerLoader.activeSelf);
        Assert.Equal(150, Konstante.brojKoina);
        // Item 2 costs 100: coins fall to 50, it is bought and selected as index 1, and the menu's
        // sticker icon shows sprite "1".
        Tap3D(s, "LakDugme2");
        Assert.Equal(50, Konstante.brojKoina);
        Assert.True(PlayerPrefs.HasKey("KupljenStiker1"));
        Assert.Equal(1, PlayerPrefs.GetInt("TrenutnoSelektovanIndexStikera"));
        Assert.True(s.menu.gameObject.activeSelf);
        Assert.Equal("1", s.stiker.sprite.name);

        // Dropping at (0, 1) opens the sticker editor for finger 1 with StanjeFingers 2 and one
        // decal of sprite "1" at nail position 1.
        Drag(s, "StikerHolderDugme", new Vector3(0f, 1f, 5f));
        Assert.True(s.stikeri.activeSelf);
        Assert.Equal(1, KontrolaStikera.kojiPrst);
        Assert.Equal(2, s.rukaHolder.GetInteger("StanjeFingers"));
        Assert.Equal(1, s.decals.childCount);
        Assert.Equal("1", s.decals.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(Vector3.one, s.decals.GetChild(0).localPosition);

        // Zoom closes the editor and clears the decal within 0.3 s.
        Tap3D(s, "DugmeDoleZoom");
        Engine.Run(0.3f);
        Assert.False(s.stikeri.activeSelf);
        Assert.Equal(0, s.decals.childCount);
    }

    [Fact]
    public void TutorialStepsAdvanceOnlyThroughEachStepsOwnAction()
    {
        // Without Returning the tutorial is active; At checks both the step number and that step's
        // hint.
        Salon s = BuildSalon();
        void At(int step) { Assert.Equal(step, MainMenuManikir.stanjeTutorijalaManikir); Assert.True(s.ruke[step - 1].activeSelf); }
        // Out-of-turn actions at step 1 (ring shelf, reset, tapping the hand) change nothing.
        Tap3D(s, "DugmeDolePrstenje");
        Tap3D(s, "DugmeReset");
        Tap(s.dete, s.main);
        Assert.False(s.policePrst.activeSelf || s.reset.activeSelf);
        At(1);
        Tap3D(s, "DugmeDoleLakovi");
        At(2);
        // At step 2 buying item 2 and closing the shelf are ignored; only item 1 moves on.
        Tap3D(s, "LakDugme2");
        Tap3D(s, "DugmeClose");
        Assert.True(s.policeLak.activeSelf);
        Tap3D(s, "LakDugme1");
        At(3);
        Tap(s.dete, s.main);
        At(4);
        Tap3D(s, "DugmeDoleZoom");
        At(5);
        Tap3D(s, "KolajderPrst2");
        At(6);
        Tap(s.dete, s.main);
        At(7);
        // Steps 8 and 12 are never seen here: the sticker holder goes from 7 to 9 and the ring
        // shelf from 11 to 13.
        Tap3D(s, "StikerHolderDugme");
        At(9);
        Tap3D(s, "LakDugme1");
        At(10);
        Drag(s, "StikerHolderDugme", new Vector3(0f, 1f, 5f));
        At(11);
        Tap3D(s, "DugmeDolePrstenje");
        At(13);
        Tap3D(s, "LakDugme1");
        At(14);
        // The final drop at x = 0 puts shape 0 (srce) on finger 1, ends the tutorial at step 15
        // and hides every hint.
        Drag(s, "HolderPrstenjeDugme", new Vector3(0f, 1f, 5f));
        Assert.Equal(15, MainMenuManikir.stanjeTutorijalaManikir);
        Assert.False(MainMenuManikir.tutorijalManikirAktivan);
        Assert.Equal(0, PlayerPrefs.GetInt("PostavljenNaPrst1"));
        Assert.DoesNotContain(s.ruke, r => r.activeSelf);
    }

    [Fact]
    public void DialogsResetBackKeyAndLeavingThroughTheLoader()
    {
        // Only the tutorial key is set, so the intro dialogs run; dialog1 is built shown.
        PlayerPrefs.SetString("PrikazaoTutorijalManikir", "x");
        // Scene 2 adds the GlavnaScena object the test looks for once the loader arrives.
        SceneManager.Register(1, "Medju", () => Add<MedjuScenaLoader>(Make("MedjuScenaLoader")));
        SceneManager.Register(2, "Glavna", () => Make("GlavnaScena"));
        // A srce ring on finger 0, which only the Yes path should remove.
        PlayerPrefs.SetInt("PostavljenNaPrst0", 0);
        Salon s = BuildSalon(dialogs: true);
        // Back on dialog1 moves to dialog2 and sets StanjeFingers to 2; OK then closes dialog2.
        Key(KeyCode.Escape);
        Assert.False(s.dialog1.activeSelf);
        Assert.True(s.dialog2.activeSelf);
        Assert.Equal(2, s.rukaHolder.GetInteger("StanjeFingers"));
        Tap(GameObject.Find("OKDugme"), s.hud);
        Assert.False(s.dialog2.activeSelf);

        // No and x both close the reset dialog and keep the ring; Yes removes it (−1) and paints
        // the nail texture white again, turning the red pixel back.
        Tap3D(s, "DugmeReset");
        Assert.True(s.reset.activeSelf);
        Tap(GameObject.Find("NoDugme"), s.hud);
        Assert.False(s.reset.activeSelf);
        Tap3D(s, "DugmeReset");
        Tap(GameObject.Find("xDugme"), s.hud);
        Assert.False(s.reset.activeSelf);
        Assert.True(s.srce[0].activeSelf);
        s.nokti.SetPixel(5, 5, Color.red);
        Tap3D(s, "DugmeReset");
        Tap(GameObject.Find("YesDugme"), s.hud);
        Assert.False(s.reset.activeSelf);
        Assert.Equal(-1, PlayerPrefs.GetInt("PostavljenNaPrst0"));
        Assert.False(s.srce[0].activeSelf);
        Assert.Equal(Color.white, s.nokti.GetPixel(5, 5));

        // The first back press resets StanjeFingers to 0 and stays; the second shows the loader,
        // which must reach build index 2 within 5 s.
        Key(KeyCode.Escape);
        Assert.Equal(0, s.rukaHolder.GetInteger("StanjeFingers"));
        Assert.False(s.loader.activeSelf);
        Key(KeyCode.Escape);
        Assert.True(s.loader.activeSelf);
        Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().buildIndex == 2, 5f));
        Assert.NotNull(GameObject.Find("GlavnaScena"));

        PlayerPrefs.Save();
        Engine.Reset();
        // On the second visit dialog1 is not shown and dialog2 opens directly.
        Salon again = BuildSalon(dialogs: true);
        Assert.False(again.dialog1.activeSelf);
        Assert.True(again.dialog2.activeSelf);
    }

    [Fact]
    public void PosingChoosesAPoseTurnsTheCameraTakesThePhotoAndGoesBack()
    {
        Returning();
        Salon s = BuildSalon();
        // Finish opens posing with the Strelica hint; pose 3 sets StanjeRuka to 2, shows A2
        // instead of A0 and removes the hint.
        Tap3D(s, "DugmeDoleFinish");
        Assert.True(s.poziranje.activeSelf);
        Assert.False(s.menu.gameObject.activeSelf);
        Assert.True(GameObject.Find("Strelica") != null);
        Tap(s.poziranje.transform.Find("StanjeDugme3").gameObject, s.main);
        Assert.Equal(2, s.ruka.GetInteger("StanjeRuka"));
        Assert.NotNull(GameObject.Find("A2"));
        Assert.Null(GameObject.Find("A0"));
        Assert.Null(GameObject.Find("Strelica"));

        // Dragging one unit right along y = −3 turns KameraRotacija2 to 30 degrees about y.
        Input.PressMouse(s.main.WorldToScreenPoint(new Vector3(0f, -3f, 5f)));
        Engine.Frame();
        Input.mousePosition = s.main.WorldToScreenPoint(new Vector3(1f, -3f, 5f));
        Engine.Frame();
        Input.ReleaseMouse(Input.mousePosition);
        Engine.Frame();
        Assert.Equal(30f, s.kamera2.localEulerAngles.y, 2);

        // Within 1 s of Finish exactly one Photo01.png exists under dataDir and the share screen
        // opens; back then closes only the share screen.
        Tap(s.poziranje.transform.Find("DugmeDoleFinish").gameObject, s.main);
        Engine.Run(1f);
        GameObject share = s.fotograf.GetComponent<ScreenShotKontrolerDrugeScene>().shareEkran;
        Assert.Single(Directory.GetFiles(dataDir, "Photo01.png", SearchOption.AllDirectories));
        Assert.True(share.activeSelf);
        Key(KeyCode.Escape);
        Assert.False(share.activeSelf);
        Assert.True(s.poziranje.activeSelf);

        // Back restores the menu, a camera angle of 0 and StanjeRuka 0.
        Tap(s.poziranje.transform.Find("BackDugme").gameObject, s.main);
        Assert.False(s.poziranje.activeSelf);
        Assert.True(s.menu.gameObject.activeSelf);
        Assert.Equal(0f, s.kamera2.localEulerAngles.y);
        Assert.Equal(0, s.ruka.GetInteger("StanjeRuka"));
    }

    [Fact]
    public void PolishIndexPicksTheBottleSetAndTheGlitter()
    {
        Returning();
        // Index 25 shows bottle 4 with glitter on; after index 3 is saved, hiding and showing the
        // menu reloads it as bottle 0 with glitter off.
        PlayerPrefs.SetInt("TrenutnoSelektovanIndexLaka", 25);
        Salon s = BuildSalon();
        Assert.Equal(new[] { 4 }, Enumerable.Range(0, 6).Where(i => s.lakovi[i].activeSelf));
        Assert.True(BojenjeNoktijuSve.glitterUkljucen);
        PlayerPrefs.SetInt("TrenutnoSelektovanIndexLaka", 3);
        s.menu.gameObject.SetActive(false);
        s.menu.gameObject.SetActive(true);
        Assert.Equal(new[] { 0 }, Enumerable.Range(0, 6).Where(i => s.lakovi[i].activeSelf));
        Assert.False(BojenjeNoktijuSve.glitterUkljucen);
    }

    [Fact]
    public void DropsAwayFromTheHandAreCancelledAndSlowPressesDoNotBuy()
    {
        Returning();
        Konstante.brojKoina = 150;
        Salon s = BuildSalon();
        Tap3D(s, "DugmeDolePrstenje");
        Tap3D(s, "LakDugme1");
        // A ring drop at (2, −1), below the markers, is cancelled: nothing saved, no ring shown,
        // and the holder returns.
        Drag(s, "HolderPrstenjeDugme", new Vector3(2f, -1f, 5f));
        Assert.False(PlayerPrefs.HasKey("PostavljenNaPrst2"));
        Assert.DoesNotContain(s.srce.Concat(s.dijamant).Concat(s.zlato), r => r.activeSelf);
        Assert.Equal(new Vector3(-1f, -4f, 5f), s.menu.prstenHolder.position);

        Tap3D(s, "StikerHolderDugme");
        Tap3D(s, "LakDugme1");
        // A sticker dropped at (7, 4.5), away from the hand, plays zvuci[7] and leaves the editor
        // closed with no decal.
        Drag(s, "StikerHolderDugme", new Vector3(7f, 4.5f, 5f));
        Assert.True(s.zvuk.zvuci[7].isPlaying);
        Assert.False(s.stikeri.activeSelf);
        Assert.Equal(0, s.decals.childCount);
        Assert.Equal(new Vector3(-5f, -4f, 5f), s.menu.stikerHolder.position);

        Tap3D(s, "StikerHolderDugme");
        // A 0.3 s press on item 2 buys nothing and leaves the shelf open.
        Input.PressMouse(s.main.WorldToScreenPoint(GameObject.Find("LakDugme2").transform.position));
        Engine.Run(0.3f);
        Input.ReleaseMouse(Input.mousePosition);
        Engine.Frame();
        Assert.Equal(150, Konstante.brojKoina);
        Assert.False(PlayerPrefs.HasKey("KupljenStiker1"));
        Assert.True(s.policeStik.activeSelf);
    }
}
