/*
 * Exercises the game's shared services and core screens through scenes built inside Build
 * callbacks, then drives them with taps, key presses and simulated time from Engine.Run and
 * Engine.Frame. Static helpers assemble recurring setups: Services adds the Komunikacija object
 * and a sound bank, Flow wires dialogs to KontrolaDijaloga and KontrolaProtokaKrozEkrane, and Ad
 * builds a HUD with a pause button and a two-layout native ad over it. The tests read results from
 * components, Time.timeScale, AudioListener.volume, PlayerPrefs, Konstante statics and the
 * recorded request list Telefon.Zahtevi. Because of that, every assertion depends on the order of
 * calls made after Build.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Shared services and the rest of the start-and-core part.
public class CoreTests : GameTest
{
    /// <summary>
    /// Builds a mono 44100 Hz clip of 44100 × seconds samples, so the default clip lasts one
    /// second. The sound bank test relies on this: after a 2 s run, a one-shot sound has ended.
    /// </summary>
    static AudioClip Clip(float seconds = 1f) { return AudioClip.Create("clip", (int)(44100 * seconds), 1, 44100, false); }
    /// <summary>
    /// Adds an AudioSource carrying a fresh one-second clip, so a component has a playable sound
    /// whose isPlaying the tests can check.
    /// </summary>
    static AudioSource Source(GameObject go) { return Add<AudioSource>(go, a => a.clip = Clip()); }

    // The object "Komunikacija" and the sound bank "KontrolaZvuka" with n sounds.
    static KontrolaZvuka Services(int n = 25)
    {
        Add<Komunikacija>(Make("Komunikacija"));
        // The default of 25 sounds keeps index 20 in range; the dialog and full-screen tests
        // expect that sound to start.
        return MakeSounds(n, 1f);
    }

    // Pause.
    [Fact]
    public void CorePauseButtonPausesThroughKobeGlavni()
    {
        Camera cam = null; GameObject hud = null, pauza = null, dugme = null; HudSkripta skripta = null;
        Build(() =>
        {
            cam = MakeCamera();
            hud = Make("HUD");
            pauza = Make("PauzaEkran", null, false);
            // kobeGlavni carries HUDSpikes with the HUD and pause screen it toggles; the pause
            // screen starts inactive.
            Add<HUDSpikes>(Make("kobeGlavni"), h => { h.HUD = hud; h.pauzaGame = pauza; });
            // The button sits at z 5, in front of the camera, so Tap can hit it; it is parented to
            // the HUD the tap is expected to hide.
            dugme = MakeButton("PauzaDugme", new Vector3(0, 0, 5), hud.transform);
            skripta = Add<HudSkripta>(hud, s => s.dugme = Source(hud));
        });
        // One tap is expected to play the button sound, hide the HUD and show the pause screen.
        Tap(dugme, cam);
        Assert.True(skripta.dugme.isPlaying);
        Assert.False(hud.activeSelf);
        Assert.True(pauza.activeSelf);
    }

    [Fact]
    public void CoreBackKeyPausesOrClosesTheAdThatIsUp()
    {
        GameObject hud = null, pauza = null;
        Build(() =>
        {
            Services();
            hud = Make("HUD");
            pauza = Make("PauzaEkran", null, false);
            Add<HUDSpikes>(Make("kobeGlavni"), h => { h.HUD = hud; h.pauzaGame = pauza; });
        });
        // With the ad flag set, the first Escape is expected to record a close request in
        // Telefon.Zahtevi, clear the flag and leave the HUD and pause screen untouched; only the
        // second Escape pauses.
        Konstante.Chartboost = true;
        Key(KeyCode.Escape);
        Assert.Contains("SkloniChartboost", Telefon.Zahtevi);
        Assert.False(Konstante.Chartboost);
        Assert.True(hud.activeSelf);
        Assert.False(pauza.activeSelf);
        Key(KeyCode.Escape);
        Assert.False(hud.activeSelf);
        Assert.True(pauza.activeSelf);
    }

    // Sound bank, music under a panel, slider notches.
    [Fact]
    public void CoreSoundBankPlaysLoopsAndStopsByIndexAndIsSilentWithMusicOff()
    {
        SoundControl sc = null;
        // Three sources on one object. Index 1 is switched to loop, so it outlasts the 2 s run,
        // while the one-shot at index 0 ends with its 1 s clip.
        Build(() => { GameObject go = Make("Sounds"); sc = Add<SoundControl>(go, s => s.Sounds = new[] { Source(go), Source(go), Source(go) }); });
        sc.Sounds[1].loop = true;
        sc.PustiZvuk(0);
        sc.PustiLoop(1);
        Engine.Run(2f);
        Assert.False(sc.Sounds[0].isPlaying);
        Assert.True(sc.Sounds[1].isPlaying);
        // PuzirajLoop is expected to stop the looping source, and ZaustaviZvuk a one-shot started
        // just before it.
        sc.PuzirajLoop(1);
        Assert.False(sc.Sounds[1].isPlaying);
        sc.PustiZvuk(0);
        sc.ZaustaviZvuk(0);
        Assert.False(sc.Sounds[0].isPlaying);
        // With MuzikaOn set to 0, neither a one-shot nor a loop is expected to start.
        PlayerPrefs.SetInt("MuzikaOn", 0);
        sc.PustiZvuk(2);
        sc.PustiLoop(2);
        Assert.False(sc.Sounds[2].isPlaying);
    }

    [Fact]
    public void CoreMusicPausesUnderAPanelAndResumesUnlessItIsTheEndScreen()
    {
        AudioSource muzika = null; GameObject panel = null, kraj = null;
        Build(() =>
        {
            muzika = Source(Make("Muzika"));
            muzika.loop = true;
            // Both panels start inactive, so enabling them triggers the KontrolaPozadinskogZvuka
            // handlers that share the one music source.
            panel = Make("PauzaEkran", null, false);
            kraj = Make("KrajEkran", null, false);
            Add<KontrolaPozadinskogZvuka>(panel, k => k.pozadinskaMuz = muzika);
            Add<KontrolaPozadinskogZvuka>(kraj, k => k.pozadinskaMuz = muzika);
        });
        muzika.Play();
        panel.SetActive(true);
        Assert.False(muzika.isPlaying);
        panel.SetActive(false);
        Assert.True(muzika.isPlaying);
        // Closing the end screen is expected not to resume the music that opening it paused.
        kraj.SetActive(true);
        kraj.SetActive(false);
        Assert.False(muzika.isPlaying);
    }

    [Fact]
    public void CoreVolumeSliderClicksAtItsNotchesButNotTheFirst()
    {
        SliderZvuk slider = null; RectTransform rt = null;
        Build(() =>
        {
            GameObject go = Make("Slider");
            rt = go.AddComponent<RectTransform>();
            slider = Add<SliderZvuk>(go, s => s.dugme = Source(go));
        });
        // Positions tried in order, with the click expected at each: only 150 and 226 are expected
        // to click; 75, 160 and 240 stay silent.
        float[] pozicije = { 75, 150, 160, 226, 240 };
        bool[] klik = { false, true, false, true, false };
        for (int i = 0; i < pozicije.Length; i++)
        {
            // Stopping the source before each move means isPlaying shows only a click made in the
            // frame that follows.
            slider.dugme.Stop();
            rt.localPosition = new Vector3(0, pozicije[i], 0);
            Engine.Frame();
            Assert.Equal(klik[i], slider.dugme.isPlaying);
        }
    }

    // The sound bank everyone calls: delayed animation sounds, loops, fades, and silence with music off.
    [Fact]
    public void CoreSoundControllerDelaysStopsAndFadesAndIsSilentWithMusicOff()
    {
        KontrolaZvuka z = null;
        Build(() => z = Services(4));
        Assert.Same(z, KontrolaZvuka.kontrolaZvuka);
        // Trace: sounds 0 and 1 are due at 0.5 s and 0.2 s, so after 0.3 s only sound 1 is
        // playing.
        z.PustiZvukSaKasnjenjemFunkcija(0, 0.5f);
        z.PustiZvukSaKasnjenjemFunkcija(1, 0.2f);
        Engine.Run(0.3f);
        Assert.True(z.zvuci[1].isPlaying);
        Assert.False(z.zvuci[0].isPlaying);
        // After the stop call and another 0.5 s (0.8 s in all, past sound 0's 0.5 s delay),
        // neither sound plays. The call is therefore expected to cancel the pending sound as well
        // as stop the playing one.
        z.ZaustaviZvukeZaAnimacije();
        Engine.Run(0.5f);
        Assert.False(z.zvuci[0].isPlaying || z.zvuci[1].isPlaying);
        z.PustiLoop(2);
        z.PustiLoop(3);
        // The volume is set after the loop starts, so the fade's end state can be checked against
        // 0.8.
        z.zvuci[3].volume = 0.8f;
        Engine.Run(2f);
        // The fade is expected to finish within 0.7 s, stop the source and put its volume back to
        // 0.8, leaving the other loop playing.
        z.FadeOutZvuk(3);
        Engine.Run(0.7f);
        Assert.False(z.zvuci[3].isPlaying);
        Assert.Equal(0.8f, z.zvuci[3].volume);
        Assert.True(z.zvuci[2].isPlaying);
        z.ZaustaviSveZvuke();
        Assert.False(z.zvuci[2].isPlaying);
        // With music off, the interface, one-shot and loop calls all stay silent.
        PlayerPrefs.SetInt("MuzikaOn", 0);
        z.PustiZvukInterface(0);
        z.PustiZvuk(1);
        z.PustiLoop(2);
        Assert.False(z.zvuci[0].isPlaying || z.zvuci[1].isPlaying || z.zvuci[2].isPlaying);
    }

    // Dialog and screen switchers.
    // The main scene's dialogs under KontrolaDijaloga, with the pet's 3D room and animator, and the flow above them.
    static KontrolaProtokaKrozEkrane Flow(params GameObject[] dijalozi)
    {
        // The dialog and flow scripts share this object; the avatar object carries the Animator
        // handed to KontrolaAnimacija.
        GameObject go = Make("KontrolaProtoka");
        Animator anim = Add<Animator>(Make("Avatar"));
        KontrolaAnimacija animacije = Add<KontrolaAnimacija>(anim.gameObject, a => a.avatarAnimator = anim);
        KontrolaDijaloga kd = Add<KontrolaDijaloga>(go, k => { k.dijaloziSvi = dijalozi; k.sve3D = Make("Sve3D"); k.animacije = animacije; });
        return Add<KontrolaProtokaKrozEkrane>(go, k => k.kontrolaDijaloga = kd);
    }

    [Fact]
    public void CoreDialogSwitcherShowsOneDialogWithItsSoundAndClosingRestoresTimeAndIdlesThePet()
    {
        KontrolaZvuka zvuk = null; KontrolaDijaloga kd = null; GameObject[] d = null;
        Build(() => { zvuk = Services(); d = new[] { Make("d0"), Make("d1"), Make("d2") }; kd = Flow(d).kontrolaDijaloga; });
        Animator anim = kd.animacije.avatarAnimator;
        // Showing dialog 1 is expected to leave only it active and to start sound 20.
        kd.PrikaziDijalog(1);
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(d, g => g.activeSelf));
        Assert.True(zvuk.zvuci[20].isPlaying);
        // BrojAnimacije is set to 7 and time is stopped, so closing can be seen to reset both:
        // timeScale back to 1 and the animation integer to 0.
        anim.SetInteger("BrojAnimacije", 7);
        Time.timeScale = 0f;
        kd.UgasiDijaloge();
        Assert.False(d[1].activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, anim.GetInteger("BrojAnimacije"));
        // A sleeping pet, or a hidden 3D room, is left as it is.
        anim.SetInteger("BrojAnimacije", 7);
        // Each guard is checked in turn, first with spavaAvatar set and then with the Sve3D room
        // hidden; after both closes the integer is still 7.
        Konstante.spavaAvatar = true;
        kd.UgasiDijaloge();
        Konstante.spavaAvatar = false;
        kd.sve3D.SetActive(false);
        kd.UgasiDijaloge();
        Assert.Equal(7, anim.GetInteger("BrojAnimacije"));
    }

    [Fact]
    public void CoreFullScreenAndColouringDialogSwitchersShowOneAndHideAll()
    {
        KontrolaZvuka zvuk = null; KontrolaFullScreenEkrana fs = null; DialogsControl dc = null; ScrollRect scroll = null;
        Build(() =>
        {
            zvuk = Services();
            fs = Add<KontrolaFullScreenEkrana>(Make("Ekrani"), k => k.ekraniFullScreen = new[] { Make("e0"), Make("e1", null, false) });
            Add<CommunicationColoringPages>(Make("CommunicationColoringPages"), c => c.scrControl = Add<ScreensControl>(Make("Screens"), s => s.screens = new GameObject[0]));
            scroll = Add<ScrollRect>(Make("Scroll"));
            dc = Add<DialogsControl>(Make("Dialogs"), k => { k.dialogs = new[] { Make("low0", null, false), Make("low1", null, false) }; k.rectScrol = new[] { scroll }; });
        });
        Engine.Frame();
        // Switching to screen 1 is expected to hide screen 0, which starts active, and to play
        // sound 20.
        fs.UkljuciEkran(1);
        Assert.False(fs.ekraniFullScreen[0].activeSelf);
        Assert.True(fs.ekraniFullScreen[1].activeSelf);
        Assert.True(zvuk.zvuci[20].isPlaying);
        fs.UgasiSveEkrane();
        Assert.False(fs.ekraniFullScreen[1].activeSelf);

        // The low-memory call is expected to show the second dialog, disable the scroll view and
        // add a request with a ":no" argument to Telefon.Zahtevi.
        dc.LowMemoryDialog("");
        Assert.True(dc.dialogs[1].activeSelf);
        Assert.False(scroll.enabled);
        Assert.Contains("UgasiBanerBojanke:no", Telefon.Zahtevi);
        dc.TurnOffAllDialogs();
        Assert.False(dc.dialogs[1].activeSelf);
        Assert.True(scroll.enabled);
        // EnableLastDialog is expected to bring back the dialog the low-memory call showed.
        dc.EnableLastDialog();
        Assert.True(dc.dialogs[1].activeSelf);
    }

    [Fact]
    public void CoreMainSceneMicrophoneNoticeClosesAllDialogs()
    {
        Camera cam = null; KontrolaZvuka zvuk = null; GameObject mic = null, drugi = null;
        Build(() =>
        {
            cam = MakeCamera("HudCamera");
            zvuk = Services();
            mic = Make("MikrofonEkran");
            drugi = Make("Drugi");
            // Both the notice and a second dialog are registered with the flow, so the check after
            // the tap covers dialogs other than the notice.
            KontrolaProtokaKrozEkrane flow = Flow(mic, drugi);
            Add<MIkrofonEkranGlavnaScena>(mic, m => { m.HudCamera = cam; m.kontrolaProtoka = flow; });
            MakeButton("OkDugme", new Vector3(0, 0, 5), mic.transform);
        });
        // The flag is expected to be set by the time Build returns, with the notice already up.
        Assert.True(Konstante.dialogActive);
        Tap(GameObject.Find("OkDugme"), cam);
        Assert.False(mic.activeSelf);
        Assert.False(drugi.activeSelf);
        Assert.False(Konstante.dialogActive);
        // Closing is expected to play sound 0.
        Assert.True(zvuk.zvuci[0].isPlaying);
    }

    // Layout fitted to a 1080x1920 portrait screen.
    [Fact]
    public void CoreLayoutFitsAPortraitScreenAndSpreadsThePresentShareButtons()
    {
        // The expected numbers below assume this screen size; the string preference is expected to
        // decide which share buttons show.
        Screen.width = 1080; Screen.height = 1920;
        PlayerPrefs.SetString("ImaTwitter", "da");
        Camera cam = null, hudCam = null; Transform leva = null, desna = null, sredina = null;
        PodesiVelicinuDijaloga dijalog = null; GameObject levo = null, kanvas = null; Transform[] dugmici = null;
        Build(() =>
        {
            cam = MakeCamera();
            // A second camera is named HudCamera and left untagged, unlike the camera made just
            // before it.
            hudCam = MakeCamera("HudCamera", "Untagged");
            Add<CameraRect>(Make("CameraRect"), c => c.camera = cam);
            leva = Make("leva").transform; desna = Make("desna").transform; sredina = Make("sredina").transform;
            // Only leva is given a position. The expected results show desna taking leva's y and
            // z, with the x mirrored: -1.298461 and 1.298461.
            leva.localPosition = new Vector3(0, 2, 1);
            Add<PodesiRam>(Make("Ram"), r => { r.levaStranaRam = leva; r.desnaStranaRam = desna; r.sredinaRam = sredina; });
            dijalog = Add<PodesiVelicinuDijaloga>(Make("Dijalog"), d =>
            {
                d.gore = Make("gore").transform; d.dole = Make("dole").transform;
                d.sredinaCrveno = Make("crveno").transform; d.sredinaOkvir = Make("okvir").transform;
                // With pomeraj on and visinaDijaloga 1, the first frame is expected to give ends
                // at 0.511 and -0.476 and y scales of 2 and 2.34.
                d.pomeraj = true; d.visinaDijaloga = 1f;
            });
            levo = Make("Levo");
            levo.transform.position = new Vector3(1, 1, 10);
            Add<ZalepiNaMain>(levo, z => z.kamera = hudCam);
            kanvas = Make("Kanvas");
            // Anchored at (5, 7); the layout is expected to move only x, to -225.
            kanvas.AddComponent<RectTransform>().anchoredPosition = new Vector2(5, 7);
            Add<ZalepiKanvas>(kanvas);
            dugmici = new Transform[5];
            for (int i = 0; i < 5; i++) dugmici[i] = Make("Dugme" + i).transform;
            // Five share buttons. With the preference set, the test expects buttons 0, 2 and 4
            // shown, spaced 1.875 apart around 0.
            Add<SrediDugmice>(Make("Share"), d => { d.DugmiciDole = dugmici; d.HudCamera = hudCam; });
        });
        Engine.Frame();
        Rect r = cam.rect;
        // The camera viewport is expected at x 0.06, y 0.27, width 0.88 and height 0.48, compared
        // within 1e-4 by Near.
        Assert.Equal(new[] { 0.06f, 0.27f, 0.88f, 0.48f }, new[] { r.x, r.y, r.width, r.height }, new Near());
        Assert.Equal(1.16713f, sredina.localScale.x, 4);
        Assert.Equal(new Vector3(-1.298461f, 2, 1), leva.localPosition);
        Assert.Equal(new Vector3(1.298461f, 2, 1), desna.localPosition);
        Assert.Equal(new[] { 0.511f, -0.476f, 2f, 2.34f }, new[] { dijalog.gore.localPosition.y, dijalog.dole.localPosition.y, dijalog.sredinaCrveno.localScale.y, dijalog.sredinaOkvir.localScale.y }, new Near());
        // Raising the height from 1 to 2 is expected to take the frame's y scale from 2.34 to
        // 3.68.
        dijalog.PodesiVisinu(2f);
        Assert.Equal(3.68f, dijalog.sredinaOkvir.localScale.y, 4);
        // Levo, placed at (1, 1, 10), is expected to move to x -2.8125 with y and z kept.
        Assert.Equal(new Vector3(-2.8125f, 1, 10), levo.transform.position);
        Assert.Equal(new Vector2(-225, 7), kanvas.GetComponent<RectTransform>().anchoredPosition);
        Assert.Equal(new[] { true, false, true, false, true }, System.Array.ConvertAll(dugmici, d => d.gameObject.activeSelf));
        Assert.Equal(new[] { -1.875f, 0f, 1.875f }, new[] { dugmici[0].position.x, dugmici[2].position.x, dugmici[4].position.x }, new Near());
    }

    /// <summary>
    /// Float comparer for the array asserts: values within 1e-4 of each other count as equal.
    /// </summary>
    class Near : System.Collections.Generic.IEqualityComparer<float>
    {
        public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 1e-4f; }
        /// <summary>
        /// Every value hashes to 0, so nearby values never disagree on hash, and equality rests on
        /// Equals alone.
        /// </summary>
        public int GetHashCode(float f) { return 0; }
    }

    // Effects.
    [Fact]
    public void CoreShakeReturnsTheCameraAndTimedEffectsRemoveTheirObjects()
    {
        Transform cam = null; CameraShake shake = null; GameObject unistava = null, gasi = null, efekat = null, efekatGasi = null;
        Build(() =>
        {
            cam = MakeCamera().transform;
            // The parent offset of (10, 0, 0) makes the camera's local position differ from the
            // world position (1, 2, 3) that the return check compares.
            cam.SetParent(Make("CameraRig").transform);   // a camera under an offset parent
            cam.parent.position = new Vector3(10, 0, 0);
            cam.position = new Vector3(1, 2, 3);
            // The shake object starts inactive; enabling it starts the shake and disabling it ends
            // it.
            shake = Add<CameraShake>(Make("Shake", null, false), c => c.camTransform = cam);
            unistava = Make("Unistava");
            // Two 1 s timers: the one with UnistiUgasi set is expected to be destroyed, the other
            // only deactivated.
            Add<unisti>(unistava, u => { u.vreme = 1f; u.UnistiUgasi = true; });
            gasi = Make("Gasi");
            Add<unisti>(gasi, u => u.vreme = 1f);
            efekat = Make("Efekat");
            efekatGasi = Make("EfekatGasi");
            foreach (GameObject e in new[] { efekat, efekatGasi })
            {
                // Half-second particle systems, started by hand because playOnAwake is off; one
                // auto-destruct is set to only deactivate.
                ParticleSystem ps = Add<ParticleSystem>(e, p => { p.playOnAwake = false; p.duration = 0.5f; p.startLifetime = 0.5f; });
                ps.Play();
            }
            Add<CFX_AutoDestructShuriken>(efekat);
            Add<CFX_AutoDestructShuriken>(efekatGasi, c => c.OnlyDeactivate = true);
        });
        shake.gameObject.SetActive(true);
        Engine.Frame();
        // After one frame the camera is off its start but within 0.7 of it; disabling the shake
        // puts it back exactly.
        Assert.NotEqual(new Vector3(1, 2, 3), cam.position);
        Assert.True((cam.position - new Vector3(1, 2, 3)).magnitude <= 0.7f + 1e-4f);
        shake.gameObject.SetActive(false);
        Assert.Equal(new Vector3(1, 2, 3), cam.position);
        // At 0.8 s every object still exists and is active; after 1.2 s more (2 s in all) the 1 s
        // timers and the finished particles have acted. A destroyed object tests false through
        // Unity's object-to-bool conversion.
        Engine.Run(0.8f);
        Assert.True(unistava && gasi.activeSelf && efekat && efekatGasi.activeSelf);
        Engine.Run(1.2f);
        Assert.False(unistava);
        Assert.True(gasi && !gasi.activeSelf);
        Assert.False(efekat);
        Assert.True(efekatGasi && !efekatGasi.activeSelf);
    }

    [Fact]
    public void CoreRandomTextSlidesAndGlowPulseRunTheirCourse()
    {
        GameObject tekst = null, t1 = null, t2 = null; MenjanjeSlika slika = null; JaviZasijavanje javi = null; Transform zvezda = null;
        Build(() =>
        {
            tekst = Make("Tekst", null, false);
            t1 = Make("t1", tekst.transform); t2 = Make("t2", tekst.transform);
            Add<RandomText>(tekst, r => { r.t1 = t1; r.t2 = t2; });
            slika = Add<MenjanjeSlika>(Make("Slika"));
            slika.transform.localPosition = new Vector3(0, 1, 0);
            zvezda = Make("Zvezda").transform;
            Make("Sjaj", zvezda);
            Add<ZasijavanjeElemenata>(zvezda.gameObject);
            javi = Add<JaviZasijavanje>(Make("Animacija"), j => j.objekatKojiZasijava = zvezda);
        });
        Engine.Frame();
        int prvi = 0;
        // Forty enable cycles: exactly one of t1 and t2 must be active each time, and each must
        // turn up at least once.
        for (int i = 0; i < 40; i++)
        {
            tekst.SetActive(true);
            Assert.NotEqual(t1.activeSelf, t2.activeSelf);
            if (t1.activeSelf) prvi++;
            tekst.SetActive(false);
        }
        Assert.InRange(prvi, 1, 39);

        // Slide trace: the first slide goes from the centre to -7.5 over the 3 s run. The
        // right-to-centre slide jumps to 7.5 at once and is back at 0 after 3 s. Disabling the
        // object restores its starting (0, 1, 0).
        slika.ODSredineNaLevo();
        Engine.Run(3f);
        Assert.Equal(-7.5f, slika.transform.localPosition.x, 2);
        slika.ODDesnoNaSredinu();
        Assert.Equal(7.5f, slika.transform.localPosition.x);
        Engine.Run(3f);
        Assert.Equal(0f, slika.transform.localPosition.x, 2);
        slika.gameObject.SetActive(false);
        Assert.Equal(new Vector3(0, 1, 0), slika.transform.localPosition);

        // The Sjaj child starts inactive. The glow is expected to scale the star to 1.2 with Sjaj
        // on at 0.3 s, turn Sjaj off by 1 s, and return the scale to 1 by 1.5 s.
        GameObject sjaj = zvezda.GetChild(0).gameObject;
        Assert.False(sjaj.activeSelf);
        javi.PocniZasijavanje();
        Engine.Run(0.3f);
        Assert.Equal(new Vector3(1.2f, 1.2f, 1.2f), zvezda.localScale);
        Assert.True(sjaj.activeSelf);
        Engine.Run(0.7f);
        Assert.False(sjaj.activeSelf);
        Engine.Run(0.5f);
        Assert.Equal(Vector3.one, zvezda.localScale);
        // Ending a glow 0.1 s in is expected to restore the scale at once.
        javi.PocniZasijavanje();
        Engine.Run(0.1f);
        javi.ZavrsiZasijavanje();
        Assert.Equal(Vector3.one, zvezda.localScale);
    }

    [Fact]
    public void CorePolygonImageReplacesTheQuadWithTheSpritesPolygon()
    {
        // A 100×100 sprite with a centred pivot, whose geometry is overridden by one triangle in
        // pixel coordinates.
        Sprite sprite = Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f));
        sprite.OverrideGeometry(new[] { new Vector2(0, 0), new Vector2(100, 0), new Vector2(50, 100) }, new ushort[] { 0, 1, 2 });
        PolygonImage efekat = null;
        Build(() =>
        {
            GameObject go = Make("Slika");
            Add<Image>(go, i => i.sprite = sprite);
            efekat = Add<PolygonImage>(go);
        });
        // A quad from (-50, -50) to (50, 50) stands for the Image's default mesh before the effect
        // runs.
        var vh = new VertexHelper();
        foreach (var p in new[] { new Vector2(-50, -50), new Vector2(-50, 50), new Vector2(50, 50), new Vector2(50, -50) })
            vh.AddVert(p, new Color32(255, 255, 255, 255), Vector2.zero);
        vh.AddTriangle(0, 1, 2); vh.AddTriangle(2, 3, 0);
        efekat.ModifyMesh(vh);
        var mesh = new Mesh();
        vh.FillMesh(mesh);
        // Each sprite vertex minus the 50-pixel pivot: for example, (50, 100) gives (0, 50), and
        // its UV is (50/100, 100/100) = (0.5, 1). The quad's two triangles give way to the single
        // polygon triangle.
        Assert.Equal(new[] { new Vector3(-50, -50, 0), new Vector3(50, -50, 0), new Vector3(0, 50, 0) }, mesh.vertices);
        Assert.Equal(new[] { 0, 1, 2 }, mesh.triangles);
        Assert.Equal(new Vector2(0.5f, 1f), mesh.uv[2]);
    }

    // The native full-screen ad, over a game whose pause button (HudSkripta) taps through the Physics wrapper.
    static NativeInterstitialController Ad(Camera cam, bool spreman1, bool spreman2)
    {
        // The pause setup is built first, with the pause button at x 3 so it does not overlap the
        // ad's buttons at x 0, -1 and -2.
        Services();
        GameObject hud = Make("HUD");
        Add<HUDSpikes>(Make("kobeGlavni"), h => { h.HUD = hud; h.pauzaGame = Make("PauzaEkran", null, false); });
        MakeButton("PauzaDugme", new Vector3(3, 0, 5), hud.transform);
        Add<HudSkripta>(hud, s => s.dugme = Source(hud));
        // The ad object and both layouts start inactive; enabling the ad object is what shows the
        // ad.
        GameObject go = Make("NativeInterstitial", null, false);
        var layouts = new[] { Make("Dijalog1", go.transform, false), Make("Dijalog2", go.transform, false) };
        Image Slika(string ime, Transform t) { GameObject g = Make(ime, t); g.AddComponent<RectTransform>(); return Add<Image>(g); }
        Text Tekst(string ime, Transform t) { return Add<Text>(Make(ime, t)); }
        // Ad data for one layout: spreman sets both readiness flags, and n is appended to the
        // title, description and choices link so a test can tell which data filled the texts.
        NativeInterstitialData Data(bool spreman, string n)
        {
            var d = ScriptableObject.CreateInstance<NativeInterstitialData>();
            d.imaNativeAdInterstitial = d.imaVelikuSlikuNativeIntersititial = spreman;
            d.adtitleFaceInterstitial = "Naslov" + n; d.adDescriptionInterstitial = "Opis" + n;
            d.adAdChoiceUrlInterstitial = "https://adchoices.example/" + n;
            return d;
        }
        Transform l1 = layouts[0].transform, l2 = layouts[1].transform;
        MakeButton("Install1Dugme", new Vector3(-1, 0, 5), l1);
        MakeButton("Install2Dugme", new Vector3(-1, 0, 5), l2);
        MakeButton("adchoicesDugme", new Vector3(-2, 0, 5), l1);
        return Add<NativeInterstitialController>(go, n =>
        {
            n.HudCamera = cam; n.dijalozi = layouts;
            // Both close buttons share a name; GameObject.Find returns only active objects, so a
            // tap by name hits the close button of the layout that is up.
            n.closeDugme = MakeButton("xDugmeNativeInterstitial", new Vector3(0, 0, 5), l1);
            n.closeDugmed2 = MakeButton("xDugmeNativeInterstitial", new Vector3(0, 0, 5), l2);
            n.slikaNative = Slika("logo1", l1); n.slikaBigNative = Slika("big1", l1);
            n.slikaNative2 = Slika("logo2", l2); n.slikaBigNative2 = Slika("big2", l2);
            n.titleTXT = Tekst("t1", l1); n.descriptionTXT = Tekst("o1", l1); n.callToActionTXT = Tekst("c1", l1);
            n.titleTXTd2 = Tekst("t2", l2); n.descriptionTXTd2 = Tekst("o2", l2); n.callToActionTXTd2 = Tekst("c2", l2);
            n.dijalogData1 = Data(spreman1, "1"); n.dijalogData2 = Data(spreman2, "2");
        });
    }

    static void Png(string path, int w, int h)
    {
        // Writes a PNG of the given size under Application.persistentDataPath, creating the folder
        // first; the path is passed with a leading slash.
        Directory.CreateDirectory(Path.GetDirectoryName(Application.persistentDataPath + path));
        File.WriteAllBytes(Application.persistentDataPath + path, new Texture2D(w, h).EncodeToPNG());
    }

    [Fact]
    public void CoreNativeAdShowsTheReadyLayoutPausesAndBlocksTapsUntilClosed()
    {
        // Images the ad is expected to load: a 50×50 logo and a 200×100 big image.
        Png("/NativeAdImage/logointerstitial.png", 50, 50);
        Png("/NativeAdImage/bigImageinterstitial.png", 200, 100);
        Camera cam = null; NativeInterstitialController ad = null;
        Build(() => { cam = MakeCamera(); ad = Ad(cam, false, true); });
        GameObject hud = GameObject.Find("HUD"), pauza = GameObject.Find("kobeGlavni").GetComponent<HUDSpikes>().pauzaGame;
        // A timeScale other than 1 shows that closing restores the earlier value rather than 1.
        Time.timeScale = 0.5f;
        ad.gameObject.SetActive(true);
        // Only the second data is ready, so the second layout is expected to show.
        Assert.True(ad.dijalozi[1].activeSelf);
        Assert.False(ad.dijalozi[0].activeSelf);
        Assert.Equal("Naslov2", ad.titleTXTd2.text);
        Assert.Equal("Opis2", ad.descriptionTXTd2.text);
        Assert.Equal(50, ad.slikaNative2.sprite.texture.width);
        // The 200×100 big image is expected at 1284×642, keeping its 2:1 shape.
        Assert.Equal(new Vector2(1284, 642), ad.slikaBigNative2.GetComponent<RectTransform>().sizeDelta);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Konstante.Chartboost && Konstante.prikazanNativeInterstitial);
        // While the ad is up, a tap on the pause button must not pause.
        Tap(GameObject.Find("PauzaDugme"), cam);
        Assert.False(pauza.activeSelf);

        Tap(GameObject.Find("xDugmeNativeInterstitial"), cam);
        Assert.False(ad.gameObject.activeSelf);
        Assert.False(ad.dijalozi[1].activeSelf);
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal(1f, AudioListener.volume);
        Assert.False(Konstante.prikazanNativeInterstitial);
        // Closing is expected to mark the second data as used and to request a new ad for it.
        Assert.False(ad.dijalogData2.SpremnaReklamaSaSlikom());
        Assert.Contains("UcitajNoviNativeInterstitialAd2", Telefon.Zahtevi);
        // The ad flag is expected to clear only after a delay of at most 1.2 s; after that the
        // pause button works again.
        Engine.Run(1.2f);
        Assert.False(Konstante.Chartboost);
        Tap(GameObject.Find("PauzaDugme"), cam);
        Assert.True(pauza.activeSelf);
        Assert.False(hud.activeSelf);
    }

    [Fact]
    public void CoreNativeAdButtonsOpenTheAdOrItsChoicesAndBackOrNoReadyAdCloseIt()
    {
        Camera cam = null; NativeInterstitialController ad = null;
        Build(() => { cam = MakeCamera(); ad = Ad(cam, true, false); });
        ad.gameObject.SetActive(true);
        Assert.True(ad.dijalozi[0].activeSelf);
        Assert.Equal("Naslov1", ad.titleTXT.text);
        Tap(GameObject.Find("adchoicesDugme"), cam);
        // The choices button opens the first data's link and leaves the ad up.
        Assert.Equal(new[] { "https://adchoices.example/1" }, Application.openedUrls);
        Assert.True(ad.gameObject.activeSelf);
        Tap(GameObject.Find("Install1Dugme"), cam);
        Assert.False(ad.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("OtvoriNativeInterstitialAd", Telefon.Zahtevi);
        Assert.Contains("UcitajNoviNativeInterstitialAd", Telefon.Zahtevi);

        // Only the big-image flag is set again before reopening. Escape plus a 0.2 s frame is
        // expected to close the ad, with time back at 1.
        ad.dijalogData1.imaVelikuSlikuNativeIntersititial = true;
        ad.gameObject.SetActive(true);
        Key(KeyCode.Escape);
        Engine.Frame(0.2f);
        Assert.False(ad.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        // With no ad ready the screen turns itself off and leaves time and sound as they were.
        ad.gameObject.SetActive(true);
        Assert.False(ad.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, AudioListener.volume);
    }
}
