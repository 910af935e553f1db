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
}
