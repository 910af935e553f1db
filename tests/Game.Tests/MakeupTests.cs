/*
 * Builds a makeup table by hand and drives it with simulated mouse input through a camera. The
 * tests check panel switching, brush drags that paint a 64 by 64 face texture, the 18-slot
 * eyeshadow carousel, photo saving and the two tutorial dialogs. BuildMakeup returns a Scena
 * holding the objects the tests read back. The Press, MoveTo and Release helpers turn world points
 * into mouse input with one frame each, and the teeth tests borrow them. TeethCheckupTests calls
 * the tooth-brushing and check-up controllers directly and reads animator integers and sound
 * sources over run time, then checks a blend shape weight clamp.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MakeupTests : GameTest
{
    /// <summary>
    /// Handles to the objects BuildMakeup creates, so tests reach them directly instead of by name;
    /// paneli and obelezi are indexed in type-button order, and senke by eyeshadow brush number.
    /// </summary>
    class Scena
    {
        public Camera cam, hud;
        public KontrolaMenijaSminkanje meni;
        public GameObject[] paneli = new GameObject[4], obelezi = new GameObject[4];
        public Animator zeka;
        public KontrolaZvuka zvuk;
        public Texture2D lice;
        public GameObject root, share, slika, dijalog1, dijalog2;
        public Material slikana;
        public Transform[] senke = new Transform[18];
    }

    /// <summary>
    /// Index 0 is expected to play on a type tap, and index 2 during eyeshadow and lipstick drags.
    /// </summary>
    static KontrolaZvuka Zvuci(int n)
    {
        return MakeSounds(n, 1f);
    }
    static GameObject Brush(string name, Vector3 pos, Color color, Transform parent)
    {
        // A brush is a clickable button plus a MeshRenderer whose own material carries the brush
        // color; the face pixels checked later are tinted with these colors.
        GameObject b = MakeButton(name, pos, parent);
        Add<MeshRenderer>(b, r => { r.sharedMaterial = new Material(); r.sharedMaterial.color = color; });
        return b;
    }

    // The makeup table: type buttons at the top, each type's brushes on its panel, the face (a box at z = 3 with
    // the painted texture) in the middle, the eyeshadow brushes in an 18-slot carousel, the two tutorial dialogs.
    static Scena BuildMakeup(bool dialogs = false)
    {
        var s = new Scena();
        Build(() =>
        {
            Add<Komunikacija>(Make("Komunikacija"));
            s.cam = MakeCamera();
            // With the main camera at the origin, brushes at z 2.41 are nearer to it than the face
            // at z 3, and the type buttons at z 5 are farther.
            s.cam.transform.position = Vector3.zero;
            s.hud = MakeCamera("HudCamera", "Untagged");
            // The HUD camera sits at x 100, where the dialog buttons are placed, so dialog taps go
            // through it and not through the main camera.
            s.hud.transform.position = new Vector3(100f, 0f, 0f);
            s.zvuk = Zvuci(10);
            s.zeka = Add<Animator>(Make("Zeka"));
            s.lice = new Texture2D(64, 64);
            // The face starts all white, which the paint checks compare against.
            s.lice.SetPixels(Enumerable.Repeat(Color.white, 64 * 64).ToArray());
            GameObject face = MakeButton("Lice", new Vector3(0f, 0f, 3f));
            face.transform.localScale = new Vector3(2f, 2f, 0.1f);
            // The painter gets the face's BoxCollider and the texture it writes; the same
            // Texture2D is kept in s.lice, so tests read pixels straight from it.
            var painter = Add<TexturePainter>(Make("Painter"), p => { p.lice = face.GetComponent<BoxCollider>(); p.teksturaLica = s.lice; });

            s.root = Make("Sminkanje");
            GameObject meni = Make("Meni", Make("Sredina", s.root.transform).transform);
            string[] imena = { "SenkaDugme", "RumeniloDugme", "RuzDugme", "PuderDugme" };
            for (int i = 0; i < 4; i++)
            {
                // Type button i sits at x -6 + 4i, so at -6, -2, 2 and 6, and pairs with Panel i
                // and Obelezi i in the order Senka, Rumenilo, Ruz, Puder.
                MakeButton(imena[i], new Vector3(-6f + 4f * i, 4f, 5f), meni.transform);
                s.paneli[i] = Make("Panel" + i, s.root.transform);
                s.obelezi[i] = Make("Obelezi" + i, s.root.transform);
            }
            // The share screen starts inactive; Slikaj is expected to turn it on.
            s.share = Make("ShareSlikeEkran", null, false);
            s.slika = Make("Slika");
            s.slikana = new Material();
            // The menu component is added only after every object it points to exists, because the
            // Add callback fills its fields.
            s.meni = Add<KontrolaMenijaSminkanje>(meni, k =>
            {
                k.painter = painter; k.vrsteSminke = s.paneli; k.aktivnoObelezi = s.obelezi; k.zvuci = s.zvuk; k.pozicijaZecice = Make("Zecica").transform;
                k.slika = s.slika; k.SlikanaSlika1 = s.slikana; k.UgasiObjekat = Make("UgasiObjekat"); k.shareSlikeEkran = s.share;
            });

            // Eyeshadow: 18 brushes CetkaSenka0..17 in a carousel held 20x larger than the scene's units.
            GameObject holder = Make("CetkeSenka", s.paneli[0].transform);
            holder.transform.position = new Vector3(0f, -3f, 2.41f);
            // With the holder scaled by 20, a collider size of 0.04 is 0.8 world units, and slot
            // positions read as localPosition are in these small units; for example, -0.068 local
            // is -1.36 world x from the holder at x 0.
            holder.transform.localScale = Vector3.one * 20f;
            var cetke = new CetkaSenka[18];
            for (int i = 0; i < 18; i++)
            {
                // All 18 brushes start at the holder's position; PodesiCetke is expected to spread
                // them to their slots during the first run.
                s.senke[i] = Brush("CetkaSenka" + i, holder.transform.position, Color.red, holder.transform).transform;
                s.senke[i].GetComponent<BoxCollider>().size = Vector3.one * 0.04f;
                cetke[i] = Add<CetkaSenka>(s.senke[i].gameObject, c => c.senkaJe = true);
            }
            // PodesiCetke receives the brushes in index order, which the slot assertions rely on.
            var podesi = Add<PodesiCetke>(holder, p => { p.cetke = cetke; p.senkaJeHolder = true; });
            // Arrow buttons sit at x 6 and x -6, y -1, on the eyeshadow panel and are tapped
            // through the main camera.
            MakeButton("StrelicaSenkaDesno", new Vector3(6f, -1f, 5f), s.paneli[0].transform);
            MakeButton("StrelicaSenkaLevo", new Vector3(-6f, -1f, 5f), s.paneli[0].transform);
            // Every panel has its own drag component, and all of them share the Zeka animator and
            // the painter, so a drag on any panel writes the same animator and texture.
            Add<PomeranjeCetke>(s.paneli[0], p => { p.zechicaAnimator = s.zeka; p.painter = painter; p.podesiCetke = podesi; });
            Brush("CetkaRumenilo1", new Vector3(-2f, -3f, 2.41f), Color.magenta, s.paneli[1].transform);
            Add<PomeranjeRumenilo>(s.paneli[1], p => { p.zechicaAnimator = s.zeka; p.painter = painter; });
            Brush("CetkaRuz2", new Vector3(0f, -3f, 2.41f), Color.blue, s.paneli[2].transform);
            Add<PomeranjeRuz>(s.paneli[2], p => { p.zechicaAnimator = s.zeka; p.painter = painter; });
            Brush("CetkaPuder", new Vector3(2f, -3f, 2.41f), Color.yellow, s.paneli[3].transform);
            Add<PomeranjePuder>(s.paneli[3], p => { p.zechicaAnimator = s.zeka; p.painter = painter; });

            // One shared click clip of 44100 samples at 44100 Hz, so one second long, serves both
            // dialogs' AudioSources.
            var clip = AudioClip.Create("klik", 44100, 1, 44100, false);
            // Only the first dialog can start active, and only when dialogs is true; the second
            // always starts off and is reached through the first.
            s.dijalog1 = Make("Dijalog1", null, dialogs);
            s.dijalog2 = Make("Dijalog2", null, false);
            foreach (GameObject d in new[] { s.dijalog1, s.dijalog2 })
            {
                // Both dialogs get buttons with the same names at the same places; GameObject.Find
                // returns only active objects, so it picks the buttons of the dialog on screen.
                MakeButton("OKMakeupDugme", new Vector3(100f, 0f, 5f), d.transform);
                MakeButton("xDugmeRate", new Vector3(102f, 2f, 5f), d.transform);
            }
            Add<MakeupDijalog>(s.dijalog1, d => { d.HudCamera = s.hud; d.kojiZvuk = Add<AudioSource>(s.dijalog1, a => a.clip = clip); d.DrugiDijalog = s.dijalog2; });
            Add<MakeupDijalog2>(s.dijalog2, d => { d.HudCamera = s.hud; d.kojiZvuk = Add<AudioSource>(s.dijalog2, a => a.clip = clip); });
        });
        // One frame and then one second of run time let startup and the carousel layout settle
        // before a test begins.
        Engine.Frame();
        Engine.Run(1f);
        return s;
    }

    /// <summary>
    /// Each helper ends with one frame, so the game's input handling sees the new mouse state
    /// before the next assertion; Press and MoveTo project a world point through the given camera.
    /// </summary>
    internal static void Press(Camera cam, Vector3 world) { Input.PressMouse(cam.WorldToScreenPoint(world)); Engine.Frame(); }
    internal static void MoveTo(Camera cam, Vector3 world) { Input.mousePosition = cam.WorldToScreenPoint(world); Engine.Frame(); }
    internal static void Release() { Input.ReleaseMouse(Input.mousePosition); Engine.Frame(); }
    /// <summary>
    /// Index of the first active object, or -1 when none is; paired with Assert.Single to show
    /// exactly one is active.
    /// </summary>
    static int Shown(GameObject[] g) { return Array.FindIndex(g, x => x.activeSelf); }

    [Fact]
    public void MakeupTypeButtonsSwitchThePanels()
    {
        Scena s = BuildMakeup();
        Assert.Equal(0, Shown(s.paneli));
        Assert.Single(s.paneli, p => p.activeSelf);
        string[] imena = { "RumeniloDugme", "RuzDugme", "PuderDugme", "SenkaDugme" };
        // Taps go Rumenilo, Ruz, Puder and then back to Senka, so the steps check a switch to
        // panel 1, 2, 3 and finally 0.
        int[] panel = { 1, 2, 3, 0 };
        for (int i = 0; i < 4; i++)
        {
            Tap(GameObject.Find(imena[i]), s.cam);
            Assert.Equal(panel[i], Shown(s.paneli));
            Assert.Equal(panel[i], Shown(s.obelezi));
            Assert.Single(s.paneli, p => p.activeSelf);
            Assert.Single(s.obelezi, p => p.activeSelf);
        }
        Assert.True(s.zvuk.zvuci[0].isPlaying);
    }

    [Fact]
    public void BrushDragsFollowThePointerDriveTheFacePaintAndTheFaceIsKept()
    {
        Scena s = BuildMakeup();
        // Brush 1 comes from the eyeshadow carousel; its rest position is its slot after the
        // one-second settle.
        Transform brush = s.senke[1];
        Vector3 rest = brush.position;
        // Pressing the brush is expected to set the global painting flag and turn off the brush's
        // collider.
        Press(s.cam, rest);
        Assert.True(TexturePainter.farbanjeAktivno);
        Assert.False(brush.GetComponent<BoxCollider>().enabled);
        // The pointer aims at a face point at z 3, but the brush follows at its own depth of 2.41,
        // within 0.3 of the pointer's x and y.
        MoveTo(s.cam, new Vector3(0f, -0.2f, 3f));
        Assert.True(Vector3.Distance(new Vector3(0f, -0.2f, 2.41f), brush.position) < 0.3f);
        // No scrub sound yet after the first move; it is expected only after the next small move.
        Assert.False(s.zvuk.zvuci[2].isPlaying);
        MoveTo(s.cam, new Vector3(0.005f, 0f, 3f));
        // After the 0.005 move the animator holds x 0.75 and y 1 for the eyeshadow pose, and the
        // brush is tilted 2 degrees about z.
        Assert.Equal(0.75f, s.zeka.GetFloat("pozicijaXSenka"), 3);
        Assert.Equal(1f, s.zeka.GetFloat("pozicijaYSenka"));
        Assert.Equal(2f, brush.eulerAngles.z, 2);
        Assert.True(s.zvuk.zvuci[2].isPlaying);
        Release();
        // Pixel 32, 32 is the middle of the 64 by 64 texture; the red brush leaves it at full red
        // with green and blue equal and reduced, a red tint over white.
        Color painted = s.lice.GetPixel(32, 32);
        Assert.True(painted.r == 1f && painted.g < 0.6f && painted.g == painted.b);
        Assert.False(TexturePainter.farbanjeAktivno);
        // Release puts the brush back exactly at rest with its collider on, and sets the eyeshadow
        // y value to -1.
        Assert.Equal(rest, brush.position);
        Assert.True(brush.GetComponent<BoxCollider>().enabled);
        Assert.Equal(-1f, s.zeka.GetFloat("pozicijaYSenka"));
        Engine.Run(0.6f);
        Assert.False(s.zvuk.zvuci[2].isPlaying);   // faded out
        Engine.Frame();
        // A frame with no drag leaves the painted pixel unchanged.
        Assert.Equal(painted, s.lice.GetPixel(32, 32));

        // The other three brushes: their flag, animator value and paint.
        Tap(GameObject.Find("RuzDugme"), s.cam);
        // Lipstick: after the Ruz tap, its brush on panel 2 is dragged to y 0.5 on the face, and
        // blue paint is checked at pixel 32, 40, above the centre.
        Press(s.cam, GameObject.Find("CetkaRuz2").transform.position);
        MoveTo(s.cam, new Vector3(0f, 0.5f, 3f));
        Assert.True(TexturePainter.farbanjeAktivno);
        Assert.Equal(2f, s.zeka.GetFloat("pozicijaYRuz"));
        Assert.True(s.zvuk.zvuci[2].isPlaying);
        Assert.True(s.lice.GetPixel(32, 40).b > 0.4f && s.lice.GetPixel(32, 40).g < 0.6f);
        Release();
        Tap(GameObject.Find("RumeniloDugme"), s.cam);
        Press(s.cam, GameObject.Find("CetkaRumenilo1").transform.position);
        MoveTo(s.cam, new Vector3(0.05f, 0f, 3f));
        // The blush x value is 1.5 while dragging and is 0.5 again 0.6 s after release.
        Assert.Equal(1.5f, s.zeka.GetFloat("pozicijaXRumenilo"), 3);
        Release();
        Engine.Run(0.6f);
        Assert.Equal(0.5f, s.zeka.GetFloat("pozicijaXRumenilo"));
        Tap(GameObject.Find("PuderDugme"), s.cam);
        Press(s.cam, GameObject.Find("CetkaPuder").transform.position);
        MoveTo(s.cam, new Vector3(-0.7f, 0f, 3f));
        // Powder uses its own puderAktivan flag, plays no scrub sound, and paints yellow near the
        // left edge at pixel 9, 32 for a point at x -0.7.
        Assert.True(TexturePainter.puderAktivan);
        Assert.False(s.zvuk.zvuci[2].isPlaying);
        Assert.True(s.lice.GetPixel(9, 32).b < 0.6f && s.lice.GetPixel(9, 32).g > 0.9f);
        Release();
        Assert.False(TexturePainter.puderAktivan);

        // Escape, a full engine reset and a rebuild: the painted pixel is expected back in the new
        // texture. The not-white check keeps the comparison from passing on an unpainted face.
        Color face = s.lice.GetPixel(32, 32);
        Key(KeyCode.Escape);
        Engine.Reset();
        Scena again = BuildMakeup();
        Assert.NotEqual(Color.white, face);
        Assert.Equal(face, again.lice.GetPixel(32, 32));
    }

    [Fact]
    public void ArrowsRotateTheEyeshadowBrushesThroughTheirSlots()
    {
        Scena s = BuildMakeup();
        // Start slots in local x: brush 0 at -0.068, brush 2 at 0.0425 and brush 17 at -0.208.
        Assert.Equal(-0.068f, s.senke[0].localPosition.x, 3);
        Assert.Equal(0.0425f, s.senke[2].localPosition.x, 3);
        Assert.Equal(-0.208f, s.senke[17].localPosition.x, 3);
        // The right arrow moves each brush one slot on, wrapping 17 to 0. Brush 16 takes brush
        // 17's old slot at once. After 1 s, brush 17 is in brush 0's old slot, brush 0 is at
        // -0.0116, brush 2 is at 0.1578, and brush 16's stanjeCetke is 17.
        Tap(GameObject.Find("StrelicaSenkaDesno"), s.cam);
        Assert.Equal(-0.208f, s.senke[16].localPosition.x, 3);
        Engine.Run(1f);
        Assert.Equal(-0.068f, s.senke[17].localPosition.x, 3);
        Assert.Equal(-0.0116f, s.senke[0].localPosition.x, 3);
        Assert.Equal(0.1578f, s.senke[2].localPosition.x, 3);
        Assert.Equal(17, s.senke[16].GetComponent<CetkaSenka>().stanjeCetke);
        // Two left taps undo the right step and go one slot further, so brush 0 ends in slot 17 at
        // -0.208, brush 1 in slot 0 at -0.068 and brush 3 in slot 2 at 0.0425.
        Tap(GameObject.Find("StrelicaSenkaLevo"), s.cam);
        Tap(GameObject.Find("StrelicaSenkaLevo"), s.cam);
        Engine.Run(1f);
        Assert.Equal(-0.208f, s.senke[0].localPosition.x, 3);
        Assert.Equal(-0.068f, s.senke[1].localPosition.x, 3);
        Assert.Equal(0.0425f, s.senke[3].localPosition.x, 3);
    }

    [Fact]
    public void SlikajSavesANumberedPhotoTellsTheGalleryAndShowsItOnTheShareScreen()
    {
        Scena s = BuildMakeup();
        s.meni.Slikaj();
        // The frame lets the photo path reach the log before the test reads it.
        Engine.Frame();
        // The photos folder is made by the scene's photo controller; the test makes the one the path names.
        string path = Debug.messages.Last(m => m.EndsWith("Photo01.png"));
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        // One second of run time lets the capture write the file into the folder made above.
        Engine.Run(1f);
        Assert.True(File.Exists(path));
        Assert.StartsWith(dataDir, path);
        Assert.Equal(1, PlayerPrefs.GetInt("brojka"));
        // The gallery is told through a phone request string, OsveziGaleriju: followed by the
        // path.
        Assert.Contains("OsveziGaleriju:" + path, Telefon.Zahtevi);
        // The share texture is 1280 wide and the ratio is 1280 / 720 ≈ 1.778, so the photo quad is
        // 6 × 1.778 ≈ 10.67 wide.
        Assert.Equal(1280, s.slikana.mainTexture.width);
        Assert.Equal(1280f / 720f, ScreenShotKontroler.odnosShareSlika, 3);
        Assert.Equal(6f * 1280f / 720f, s.slika.transform.localScale.x, 3);
        Assert.True(s.share.activeSelf);
        Assert.False(s.root.activeSelf);
        // The share step turned the makeup root off; it is turned back on before the second shot,
        // which must give Photo02 and counter 2.
        s.root.SetActive(true);
        s.meni.Slikaj();
        Engine.Run(1f);
        Assert.True(File.Exists(path.Replace("Photo01", "Photo02")));
        Assert.Equal(2, PlayerPrefs.GetInt("brojka"));
    }

    [Fact]
    public void MakeupTutorialDialogShowsOnceAndHandsOverToTheSecond()
    {
        Scena s = BuildMakeup(dialogs: true);
        Assert.True(s.dijalog1.activeSelf);
        // Showing the first dialog is expected to store SminkanjeDijalog right away, before any
        // tap.
        Assert.True(PlayerPrefs.HasKey("SminkanjeDijalog"));
        // Dialog buttons are tapped through the HUD camera; OK hands over from dialog 1 to dialog
        // 2 and plays dialog 1's click.
        Tap(GameObject.Find("OKMakeupDugme"), s.hud);
        Assert.False(s.dijalog1.activeSelf);
        Assert.True(s.dijalog2.activeSelf);
        Assert.True(s.dijalog1.GetComponent<AudioSource>().isPlaying);
        Tap(GameObject.Find("xDugmeRate"), s.hud);
        Assert.False(s.dijalog2.activeSelf);
        // Prefs are saved before the reset, so the rebuilt table starts with the stored key; then
        // neither dialog shows, even with dialogs true.
        PlayerPrefs.Save();
        Engine.Reset();
        Scena again = BuildMakeup(dialogs: true);
        Assert.False(again.dijalog1.activeSelf);
        Assert.False(again.dijalog2.activeSelf);
    }
}

public class TeethCheckupTests : GameTest
{
    static KontrolaZvuka Zvuci()
    {
        // 100 sources, enough for sound indices up to 94 used below.
        return MakeSounds(100, 5f);
    }

    [Fact]
    public void ToothBrushingReactionsIdleLoopAndBrushingTheDirtAwayShowsCleanTeeth()
    {
        KontrolaAnimacija_PranjeZuba k = null;
        Camera cam = null;
        Build(() =>
        {
            var zvuk = Zvuci();
            cam = MakeCamera();
            k = Add<KontrolaAnimacija_PranjeZuba>(Make("KontrolaAnimacijaPranjeZuba"), a =>
            {
                a.ObjekatZaSlusanje = Make("Slusanje"); a.parentRukeZaTut = Make("RukeTut"); a.animatorPranjeZuba = Add<Animator>(Make("Zeka")); a.kojiZvuk = zvuk;
                a.kontrolaPranjaZuba = Add<KontrolaPranjaZuba>(Make("KontrolaPranjaZuba"), p =>
                {
                    p.prljavstine = new[] { MakeButton("Prljavo0", Vector3.left), MakeButton("Prljavo1", Vector3.right) };
                    p.cistiZubi = Make("Cisto", null, false); p.kojiZvuk = zvuk; p.MainCamera = cam; p.animacije = a;
                });
            });
        });
        Engine.Frame();
        Animator anim = k.animatorPranjeZuba;
        // Each entry pairs a reaction method with the IntSwitch value it sets and the sound index
        // it starts; -1 means no sound is checked.
        var reakcije = new (Action call, int state, int sound)[]
        {
            (k.BrknuoUDesnoOko, 2, 4), (k.BrknuoULevoOko, 1, 4), (k.UdaracUGlavu, 5, 58), (k.PipanjeUsta, 3, 94),
            (k.PokazeDaSuMuPrljaviZubi, 6, 2), (k.Namigne, 4, 5), (k.PustiAnimPricanje, 8, -1), (k.PustiAnimSlusanje, 7, -1),
            (k.PoceoPranjeZuba, 10, -1), (k.OpraoZube, 9, -1),
        };
        foreach (var r in reakcije)
        {
            // Each pass returns to idle, which shows the tutorial hands, lets 1 s pass, then stops
            // all sounds so that only the reaction's sound can be playing.
            k.PustiIdle();
            Assert.True(k.parentRukeZaTut.activeSelf);
            Engine.Run(1f);
            foreach (AudioSource a in k.kojiZvuk.zvuci) a.Stop();
            r.call();
            Assert.Equal(r.state, anim.GetInteger("IntSwitch"));
            // The reaction's sound is expected by 0.8 s, and the state must still hold 3 s later,
            // so a reaction does not fall back to idle within that time.
            Engine.Run(0.8f);
            if (r.sound >= 0) Assert.True(k.kojiZvuk.zvuci[r.sound].isPlaying);
            Engine.Run(3f);
            Assert.Equal(r.state, anim.GetInteger("IntSwitch"));
        }
        // The mouth's sideways position reaches the animator float unchanged.
        k.PodesiPomeranjeUstaVodoravno(0.3f);
        Assert.Equal(0.3f, anim.GetFloat("PomeranjeUstaVodoravno"));

        // The idle loop, every 3.1 s: dirty teeth on every third tick until brushing is done, then clean teeth and a wink.
        KontrolaPranjaZuba pranje = k.kontrolaPranjaZuba;
        k.PustiIdle();
        // 3.2 s is just past the first 3.1 s tick; the dirty-teeth state 6 is set then and is
        // still 6 one tick later.
        Engine.Run(3.2f);
        Assert.Equal(6, anim.GetInteger("IntSwitch"));
        Engine.Run(3.1f);
        Assert.Equal(6, anim.GetInteger("IntSwitch"));
        // Brushing: a press held over the spots turns them off; the first starts the brushing clip, the last the done clip.
        MakeupTests.Press(cam, pranje.prljavstine[0].transform.position);
        Assert.False(pranje.prljavstine[0].activeSelf);
        Assert.Equal(10, anim.GetInteger("IntSwitch"));
        MakeupTests.MoveTo(cam, pranje.prljavstine[1].transform.position);
        MakeupTests.Release();
        Assert.Equal(9, anim.GetInteger("IntSwitch"));
        Assert.False(pranje.cistiZubi.activeSelf);
        k.PustiIdle();   // the idle restarts from outside src (an animation event; the clips are not in the repository)
        Engine.Run(3.1f);
        // One tick after the restart the clean teeth show with their sound, and the tick after
        // that gives the wink state 4.
        Assert.True(pranje.cistiZubi.activeSelf);
        Assert.True(k.kojiZvuk.zvuci[pranje.zvukCistiZubi].isPlaying);
        Engine.Run(3.1f);
        Assert.Equal(4, anim.GetInteger("IntSwitch"));
    }

    [Fact]
    public void CheckUpsPlayTheirAnimationAndSoundsAndReturnToIdle()
    {
        KontrolaAnimacijaPregled k = null;
        GameObject pilule = null, srce = null, ruka = null, rukaStikeri = null;
        UkljuciRukuPregled rukaPregled = null;
        // Set before Build; the stickers hand is created inactive and is expected to be active by
        // the time it is checked below.
        PlayerPrefs.SetInt("NeotvoreniStikeri", 1);
        Build(() =>
        {
            var zvuk = Zvuci();
            k = Add<KontrolaAnimacijaPregled>(Make("KontrolaAnimacijaPregled"), a => { a.animatorPregled = Add<Animator>(Make("Zeka")); a.ObjekatZaSlusanje = Make("Slusanje"); a.kojiZvuk = zvuk; });
            GameObject sto = Make("Sto");
            sto.transform.position = new Vector3(0f, 1f, 0f);
            pilule = Make("Pilule", sto.transform, false);
            Add<AnimacijaPilule>(pilule);
            srce = Make("Srce", null, false);
            Add<AnimacijaSrceStetoskop>(srce);
            ruka = Make("RukaPregled", null, false);
            rukaPregled = Add<UkljuciRukuPregled>(Make("SobaPregled"), u => u.ruka = ruka);
            rukaStikeri = Make("RukaStikeri", null, false);
            Add<UkljuciRukuStikeri>(Make("StikeriSobaDugme"), u => { u.ruka = rukaStikeri; u.rukaZaSobuZaPregled = ruka; u.lvlUpNovi = Make("LvlUp", null, false); });
        });
        Engine.Frame();
        Animator anim = k.animatorPregled;
        AudioSource[] z = k.kojiZvuk.zvuci;
        // Each check has its animator state, the sounds it starts and their start times;
        // MeriPritisak starts sound 6 at 0.9 s and sound 10 at 2.2 s, so its run lasts 2.3 s
        // before both must play.
        var provere = new (Action call, int state, int[] sounds, float[] at)[]
        {
            (k.MeriPritisak, 6, new[] { 6, 10 }, new[] { 0.9f, 2.2f }), (k.MeriTemperaturu, 4, new[] { 9, 4 }, new[] { 0.1f, 0.5f }),
            (k.PijeVitamine, 3, new[] { 9, 3 }, new[] { 0.1f, 0.5f }), (k.GledaUMonitor, 5, new[] { 5 }, new[] { 0.3f }),
        };
        foreach (var p in provere)
        {
            // All sources are stopped first, so the not-yet-playing check starts from silence.
            foreach (AudioSource a in z) a.Stop();
            p.call();
            Assert.Equal(p.state, anim.GetInteger("BrojAnimacije"));
            Assert.All(p.sounds, i => Assert.False(z[i].isPlaying));
            Engine.Run(p.at.Last() + 0.1f);
            Assert.All(p.sounds, i => Assert.True(z[i].isPlaying));
            // VratiUIdlePoPotrebi with 1 s brings BrojAnimacije back to 0 within 1.1 s.
            k.VratiUIdlePoPotrebi(1f);
            Engine.Run(1.1f);
            Assert.Equal(0, anim.GetInteger("BrojAnimacije"));
        }
        // After 3.1 s of idle the state becomes 1.
        Engine.Run(3.1f);
        Assert.Equal(1, anim.GetInteger("BrojAnimacije"));

        // Gel start sets 7, moves to 8 within 0.55 s and starts sound 11 by 0.65 s; gel end sets
        // 9.
        k.StaviGelPocetak();
        Assert.Equal(7, anim.GetInteger("BrojAnimacije"));
        Engine.Run(0.55f);
        Assert.Equal(8, anim.GetInteger("BrojAnimacije"));
        Engine.Run(0.1f);
        Assert.True(z[11].isPlaying);
        k.StaviGelKraj();
        Assert.Equal(9, anim.GetInteger("BrojAnimacije"));
        // Finger tracking holds state 200 and writes the head position floats as given; the state
        // is still 200 after 4 s.
        k.PustiAnimPracenjePrsta();
        k.PratiPrstVod(0.4f);
        k.PratiPrstUsp(-0.2f);
        Assert.Equal(200, anim.GetInteger("BrojAnimacije"));
        Assert.Equal(0.4f, anim.GetFloat("PozicijaGlaveVodoravno"));
        Assert.Equal(-0.2f, anim.GetFloat("PozicijaGlaveUspravno"));
        Engine.Run(4f);
        Assert.Equal(200, anim.GetInteger("BrojAnimacije"));

        // The pill tray and the stethoscope slide in when shown.
        pilule.SetActive(true);
        srce.SetActive(true);
        // On enable the stethoscope snaps to world position (0, 0.5, -0.116) at zero scale and by
        // 2.75 s has grown to full scale at local y 0.88; the pills stay at their parent's origin
        // for at least 0.25 s before sliding to their offset.
        Assert.Equal(new Vector3(0f, 0.5f, -0.116f), srce.transform.position);
        Assert.Equal(Vector3.zero, srce.transform.localScale);
        Engine.Run(0.25f);
        Assert.Equal(Vector3.zero, pilule.transform.localPosition);
        Engine.Run(2.5f);
        Assert.Equal(new Vector3(-0.0011f, 0.5601f, -0.0373f), pilule.transform.localPosition);
        Assert.Equal(new Vector3(0f, 0.88f, -0.116f), srce.transform.localPosition);
        Assert.Equal(Vector3.one, srce.transform.localScale);

        // The check-up room's tutorial hand shows only while hidden, and then hides the stickers hand.
        Assert.True(rukaStikeri.activeSelf);
        // Activating the check-up hand also hides the stickers hand; deactivating it hides the
        // check-up hand.
        rukaPregled.AktivirajRukuSobeZaPregled();
        Assert.True(ruka.activeSelf);
        Assert.False(rukaStikeri.activeSelf);
        rukaPregled.DeaktivirajRukuSobeZaPregled();
        Assert.False(ruka.activeSelf);
    }

    [Fact]
    public void BlendShapeClampKeepsTheWeightUnderOneHundred()
    {
        SkinnedMeshRenderer skin = null;
        Build(() => { GameObject g = Make("Lice"); skin = Add<SkinnedMeshRenderer>(g); Add<TestSrediBlend>(g); });
        Engine.Frame();
        // Only weight index 1 is limited: 140 becomes 99.9 after a frame, index 2 keeps 140, and a
        // weight under 100, such as 60, is left alone.
        skin.SetBlendShapeWeight(1, 140f);
        skin.SetBlendShapeWeight(2, 140f);
        Engine.Frame();
        Assert.Equal(99.9f, skin.GetBlendShapeWeight(1));
        Assert.Equal(140f, skin.GetBlendShapeWeight(2));
        skin.SetBlendShapeWeight(1, 60f);
        Engine.Frame();
        Assert.Equal(60f, skin.GetBlendShapeWeight(1));
    }
}
