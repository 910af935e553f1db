/*
 * Builds the main game's needs controller with its four room meters, level controller, bedroom,
 * notification and sleep-timer parts. It seeds saved needs in PlayerPrefs, then checks decay per
 * second, catch-up for time away, care actions, waking, and saving on exit. SavedNeeds must run
 * before MakeEnergy, because several tests assert straight after MakeEnergy with no frame in
 * between. The controller has therefore already read the saved values and the leave time by then.
 * MakeEnergy wires every part inside one Build call.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The main game's needs: KontrolaEnergija with its room meters, level points, bedroom, notifications and sleep timer.
public class PetHomeEnergyTests : GameTest
{
    /// <summary>
    /// The child "progres" transform is the meter's bar; the controller sets its x scale from the
    /// need's value, which the decay test reads back.
    /// </summary>
    static DugmeSoba Meter(string name)
    {
        DugmeSoba d = Add<DugmeSoba>(Make(name));
        d.progres = Make("progres", d.transform).transform;
        return d;
    }

    /// <summary>
    /// seconds sets the decay interval of all four rooms at once. The default 20 gives one point
    /// lost per 20 s, which the time-away arithmetic relies on.
    /// </summary>
    static KontrolaEnergija MakeEnergy(int seconds = 20)
    {
        KontrolaEnergija e = null;
        Build(() =>
        {
            KontrolaZvuka zvuk = MakeSounds();
            e = Add<KontrolaEnergija>(Make("KontrolaEnergija"), k =>
            {
                k.kontrolaZvuka = zvuk;
                k.sekundeZaSmanjenjeDnevna = k.sekundeZaSmanjenjeKuhinja = k.sekundeZaSmanjenjeKupatilo = k.sekundeZaSmanjenjeSpavaca = seconds;
                k.dnevnaDugme = Meter("DnevnaSobaDugme");
                k.kuhinjaDugme = Meter("KuhinjaSobaDugme");
                k.kupatiloDugme = Meter("KupatiloSobaDugme");
                k.spavacaDugme = Meter("SpavacaSobaDugme");
                k.levelKontroler = Add<LevelKontroler>(Make("LevelKontroler"), l => { l.poeniZaLevel = 1000; l.xpBar = MakeXpBar(); l.levelTekst = Add<TextMesh>(Make("LevelTekst")); });
                k.spavacaSoba = Add<SpavacaSoba>(Make("3SobaSpavaca2d"));
                k.kontrolaNotif = Add<KontrolaNotifikacija>(Make("KontrolaNotifikacija"), n => n.kontrolaEnergija = k);
                k.kontrolaTajmer = Add<KontrolaTajmeraSpavanje>(Make("KontrolaTajmera"), t => t.kontrolaEnergija = k);
                k.strokaMat = new Material();
                k.strokaZubi = new Material();
                k.muve = Make("muve", null, false);
            });
        });
        return e;
    }

    /// <summary>
    /// The leave time is stored as DateTime.ToBinary text set secondsAway before now, so 600 places
    /// the last exit ten minutes back. asleep "da" marks the pet as left sleeping; "ne" means
    /// awake.
    /// </summary>
    static void SavedNeeds(int play, int food, int toilet, float sleep, int clean, double secondsAway, string asleep = "ne")
    {
        PlayerPrefs.SetInt("EnergijaSobaIgra", play);
        PlayerPrefs.SetInt("EnergijaKuhinja", food);
        PlayerPrefs.SetInt("EnergijaKupatilo", toilet);
        PlayerPrefs.SetFloat("EnergijaSpavacaSoba", sleep);
        PlayerPrefs.SetInt("trenutnaVrednostCistoce", clean);
        PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.AddSeconds(-secondsAway).ToBinary().ToString());
        PlayerPrefs.SetString("OstavljenDaSpava", asleep);
    }

    [Fact]
    public void NeedsFallEachSecondSetTheFlagsAndTheMeters()
    {
        SavedNeeds(11, 11, 11, 11, 11, 0);
        KontrolaEnergija e = MakeEnergy(1);
        Assert.False(Konstante.gladanJe);
        // With a 1 s interval, 2.5 s of frames give two drops, so each need goes from 11 to 9.
        Engine.Run(2.5f);
        Assert.Equal(new[] { 9, 9, 9 }, new[] { e.VratiEnergijuDnevna(), e.VratiEnergijuKuhinja(), e.VratiEnergijuKupatilo() });
        Assert.Equal(9f, e.VratiEnergijuSpavaca());
        // At 11 hunger was not yet set (checked just above); at 9 all five flags are set, and the
        // flies object is shown.
        Assert.True(Konstante.smorenJe && Konstante.gladanJe && Konstante.pishkiMuSe && Konstante.umoranJe && Konstante.prljavJe);
        Assert.True(GameObject.Find("muve").activeSelf);
        // The meter's scale is the need divided by 100, so a value of 9 gives 0.09.
        Assert.Equal(0.09f, e.kuhinjaDugme.progres.localScale.x, 2);
        // The expected alpha is 1 − 9 × 0.1 = 0.1.
        Assert.Equal(1 - 9 * 0.1f, e.strokaMat.GetColor("_TintColor").a, 3);
    }

    [Fact]
    public void ReturningAppliesTheTimeAway()
    {
        SavedNeeds(50, 85, 30, 50, 35, 600);
        KontrolaEnergija e = MakeEnergy();
        // 600 s at one point per 20 s; sleep one per 300 s; cleanliness at half the bathroom rate.
        Assert.Equal(new[] { 20, 55, 0, 20 }, new[] { e.VratiEnergijuDnevna(), e.VratiEnergijuKuhinja(), e.VratiEnergijuKupatilo(), e.VratiEnergijuCistoce() });
        // 50 − 600 / 300 = 48.
        Assert.Equal(48f, e.VratiEnergijuSpavaca());
        // Toilet at 0 sets the flag, while food at 55 and play at 20 leave hunger and boredom off.
        Assert.True(Konstante.pishkiMuSe);
        Assert.False(Konstante.gladanJe || Konstante.smorenJe);
    }

    [Fact]
    public void ASleepingPetRestsWhileAwayAndMiniGamePlayCountsInsteadOfAbsence()
    {
        // A played mini game with a start time of −60 counts as 60 s of play on return.
        Konstante.odigraoMiniIgricu = true;
        Konstante.vremePaljenjaMiniIgrice = -60f;
        SavedNeeds(50, 50, 30, 50, 35, 600, "da");
        KontrolaEnergija e = MakeEnergy();
        // "da" restores the sleeping flag on start.
        Assert.True(Konstante.spavaAvatar);
        Assert.Equal(77f, e.VratiEnergijuSpavaca(), 1);    // -3 for the game's minute, then +600/20 rest
        Assert.Equal(56, e.VratiEnergijuDnevna());         // +6 for 60 s of play, no absence decay
        // The mini-game flag is consumed once it has been applied.
        Assert.False(Konstante.odigraoMiniIgricu);
    }

    [Fact]
    public void InTheSceneWithoutRoomsTheSleepingPetStillRestsWhileAway()
    {
        SavedNeeds(50, 50, 30, 50, 35, 600, "da");
        KontrolaEnergija e = null;
        // Scene 15 gets only sounds, notifications and materials: no meters, level controller,
        // bedroom or timer. The return path must still work without them.
        SceneManager.Register(15, "BezSoba", () => e = Add<KontrolaEnergija>(Make("KontrolaEnergija"), k =>
        {
            k.kontrolaZvuka = MakeSounds();
            k.kontrolaNotif = Add<KontrolaNotifikacija>(Make("KontrolaNotifikacija"), n => n.kontrolaEnergija = k);
            k.strokaMat = new Material();
            k.strokaZubi = new Material();
        }));
        SceneManager.LoadScene(15);
        // One frame lets the loaded scene's controller start.
        Engine.Frame();
        Assert.Equal(80f, e.VratiEnergijuSpavaca(), 1);    // +600/20 rest, no level controller to pay
        // 35 − 600 / 40 = 20, the same cleanliness result as in the scene with rooms.
        Assert.Equal(20, e.VratiEnergijuCistoce());          // and the steps after it still run
    }

    [Fact]
    public void CareActionsCreditNeedsAndPoints()
    {
        SavedNeeds(50, 50, 20, 50, 35, 0);
        // Teeth cleanliness starts at 10 so the first brushing has something to raise.
        PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", 10);
        KontrolaEnergija e = MakeEnergy();
        // SendMessage reaches the method by name; 50 + 70 is capped at 100.
        GameObject.Find("KontrolaEnergija").SendMessage("DodajEnergijuDnevna", 70);
        e.DodajEnergijuKuhinja(20);
        e.OpraniZubi();
        e.Pishkio(true);
        // Play is capped at 100, food is 50 + 20 = 70, toilet goes from 20 to 50 after
        // Pishkio(true), and teeth go from 10 to 25.
        Assert.Equal(new[] { 100, 70, 50, 25 }, new[] { e.VratiEnergijuDnevna(), e.VratiEnergijuKuhinja(), e.VratiEnergijuKupatilo(), e.VratiEnergijuCistoceZuba() });
        // The 70 counts in full even though only 50 of it fit under the cap.
        Assert.Equal(70 + 20 + 25, PlayerPrefs.GetInt("poeniLevel"));
        e.OpraniZubi();
        Assert.Equal(115, PlayerPrefs.GetInt("poeniLevel"));   // teeth already clean: no points
    }

    [Fact]
    public void TheSleepingPetWakesWhenRested()
    {
        // With this interval at 1, sleep rises one point per second. From 95 the pet still sleeps
        // at 4.5 s and has woken at 100 by 5.5 s.
        Konstante.vremePovecanjaSpavanja1 = 1;
        SavedNeeds(50, 50, 30, 95, 35, 0, "da");
        KontrolaEnergija e = MakeEnergy();
        Engine.Run(4.5f);
        Assert.True(Konstante.spavaAvatar);
        Engine.Run(1f);
        Assert.False(Konstante.spavaAvatar);
        Assert.Equal(100f, e.VratiEnergijuSpavaca(), 2);
        Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
        // Waking clears the saved sleeping mark and credits 20 points.
        Assert.Equal(20, PlayerPrefs.GetInt("poeniLevel"));
    }

    [Fact]
    public void LeavingSavesTheNeedsAndTheTimeAndSchedulesNotifications()
    {
        SavedNeeds(50, 29, 30, 50, 35, 0);
        KontrolaEnergija e = MakeEnergy();
        // One frame so the controller has started before the exit.
        Engine.Frame();
        Konstante.spavaAvatar = true;
        // Exiting while spavaAvatar is true must store "da".
        e.IzlaziIzIgreSigurno();
        Assert.True(Application.quitRequested);
        Assert.Equal(29, PlayerPrefs.GetInt("EnergijaKuhinja"));
        Assert.Equal("da", PlayerPrefs.GetString("OstavljenDaSpava"));
        DateTime left = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz")));
        Assert.True((DateTime.Now - left).TotalSeconds < 5);
        // Hunger 29 falls below 10 after 20 steps of 20 s.
        Assert.Contains(KontrolaNotifikacija.zakazane, n => n.Key == "Your pet is hungry" && n.Value == 400);
        // Resuming clears the scheduled notifications.
        Engine.Pause(false);
        Assert.Empty(KontrolaNotifikacija.zakazane);
    }

    [Fact]
    public void OnResumeTheSleepTimerWakesAPetRestedOutsideTheBedroomWithoutPoints()
    {
        SavedNeeds(50, 50, 30, 40, 35, 0, "da");
        KontrolaEnergija e = MakeEnergy();
        // With the bedroom inactive, the pet is resting outside it.
        e.spavacaSoba.gameObject.SetActive(false);
        Engine.Frame();
        // Pausing and then moving the leave time an hour back makes the resume apply 3600 s away,
        // enough to fill sleep from 40 to 100.
        Engine.Pause(true);
        PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.AddHours(-1).ToBinary().ToString());
        Engine.Pause(false);
        Assert.False(Konstante.spavaAvatar);
        Assert.Equal(100f, e.VratiEnergijuSpavaca());
        Assert.Equal(101, PlayerPrefs.GetInt("poeniLevel"));   // the rest paid (at most 101), no waking bonus
    }
}
