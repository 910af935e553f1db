using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Shared services and the rest of the start-and-core part (issue 3).
public class CoreTests : GameTest
{
    static AudioClip Clip(float seconds = 1f) { return AudioClip.Create("clip", (int)(44100 * seconds), 1, 44100, false); }
    static AudioSource Source(GameObject go) { return Add<AudioSource>(go, a => a.clip = Clip()); }

    // The object "Komunikacija" and the sound bank "KontrolaZvuka" with n sounds.
    static KontrolaZvuka Services(int n = 25)
    {
        Add<Komunikacija>(Make("Komunikacija"));
        GameObject go = Make("KontrolaZvuka");
        var zvuci = new AudioSource[n];
        for (int i = 0; i < n; i++) zvuci[i] = Source(Make("zvuk" + i, go.transform));
        return Add<KontrolaZvuka>(go, k => k.zvuci = zvuci);
    }

    // Job 1: pause.
    [Fact]
    public void CorePauseButtonPausesThroughKobeGlavni()
    {
        Camera cam = null; GameObject hud = null, pauza = null, dugme = null; HudSkripta skripta = null;
        Build(() =>
        {
            cam = MakeCamera();
            hud = Make("HUD");
            pauza = Make("PauzaEkran", null, false);
            Add<HUDSpikes>(Make("kobeGlavni"), h => { h.HUD = hud; h.pauzaGame = pauza; });
            dugme = MakeButton("PauzaDugme", new Vector3(0, 0, 5), hud.transform);
            skripta = Add<HudSkripta>(hud, s => s.dugme = Source(hud));
        });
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

    // Job 2: sound bank, music under a panel, slider notches.
    [Fact]
    public void CoreSoundBankPlaysLoopsAndStopsByIndexAndIsSilentWithMusicOff()
    {
        SoundControl sc = null;
        Build(() => { GameObject go = Make("Sounds"); sc = Add<SoundControl>(go, s => s.Sounds = new[] { Source(go), Source(go), Source(go) }); });
        sc.Sounds[1].loop = true;
        sc.PustiZvuk(0);
        sc.PustiLoop(1);
        Engine.Run(2f);
        Assert.False(sc.Sounds[0].isPlaying);
        Assert.True(sc.Sounds[1].isPlaying);
        sc.PuzirajLoop(1);
        Assert.False(sc.Sounds[1].isPlaying);
        sc.PustiZvuk(0);
        sc.ZaustaviZvuk(0);
        Assert.False(sc.Sounds[0].isPlaying);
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
        float[] pozicije = { 75, 150, 160, 226, 240 };
        bool[] klik = { false, true, false, true, false };
        for (int i = 0; i < pozicije.Length; i++)
        {
            slider.dugme.Stop();
            rt.localPosition = new Vector3(0, pozicije[i], 0);
            Engine.Frame();
            Assert.Equal(klik[i], slider.dugme.isPlaying);
        }
    }
}
