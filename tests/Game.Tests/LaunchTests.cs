/*
 * Drives the launch scene on a scripted engine clock and checks what the player meets first. It
 * covers the logo intro's timed steps, the rate screen that depends on a stored launch counter and
 * a rated flag, the microphone screen and its exit, and the loaders that tear down persistent
 * objects on the way through scene 1 to their target. Most tests start from LaunchScenes through
 * LoadLaunchScene, while the loader theory registers its two scenes by hand.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LaunchTests : GameTest
{
    /// <summary>
    /// Loads build index 0 from the registered launch scenes and runs two frames before returning,
    /// so each test begins after the scene's first updates.
    /// </summary>
    static void LoadLaunchScene()
    {
        LaunchScenes.Register();
        SceneManager.LoadScene(0);
        Engine.Frame();
        Engine.Frame();
    }

    [Fact]
    public void LogoIntroStepsThroughItsTimelineThenShowsTheAgeScreen()
    {
        LoadLaunchScene();
        GameObject intro = GameObject.Find("IntroAnimacija");
        Assert.NotNull(intro);
        // Run times add up along the intro: star 1 by 2.5 s, Klip1 playing by 3.7 s, the Kockica
        // animation by 4.3 s, star 2 with Linija7 still flat by 5.5 s, Klip2 by 6 s, and the intro
        // gone with the age screen up by 7.5 s.
        Engine.Run(2.5f);
        Assert.True(GameObject.Find("zvezdica1") != null);
        Engine.Run(1.2f);
        Assert.True(GameObject.Find("Klip1").GetComponent<AudioSource>().isPlaying);
        Engine.Run(0.6f);
        Assert.True(GameObject.Find("Kockica").GetComponent<Animation>().IsPlaying("Kockica"));
        Engine.Run(1.2f);
        Assert.True(GameObject.Find("zvezdica2") != null);
        Assert.Equal(0f, GameObject.Find("Linija7").transform.localScale.y);
        Engine.Run(0.5f);
        Assert.True(GameObject.Find("Klip2").GetComponent<AudioSource>().isPlaying);
        Engine.Run(1.5f);
        Assert.False(intro.activeSelf);
        Assert.NotNull(GameObject.Find("godineIPolEkran"));
    }

    [Fact]
    public void RateScreenShowsOnTheFourthLaunchOnly()
    {
        for (int launch = 1; launch <= 4; launch++)
        {
            // Each pass resets the engine and marks a first entry, but the stored counter keeps
            // growing across passes, as the final check shows.
            Engine.Reset();
            SceneStartup.prviUlaz = true;
            LoadLaunchScene();
            Engine.Frame();
            bool shown = GameObject.Find("rate1ekran") != null;
            // Passes 1 to 3 expect no rate screen and pass 4 expects it.
            Assert.Equal(launch == 4, shown);
            Application.Quit();
        }
        // Four launches leave the counter at 5.
        Assert.Equal(5, PlayerPrefs.GetInt("sesijaNova"));
    }

    [Fact]
    public void RateScreenStaysHiddenOnceRated()
    {
        PlayerPrefs.SetInt("sesijaNova", 4);
        // R is the rated flag the test relies on to keep the screen hidden even with the counter
        // at 4.
        PlayerPrefs.SetInt("R", 1);
        LoadLaunchScene();
        Engine.Frame();
        Assert.Null(GameObject.Find("rate1ekran"));
    }

    [Fact]
    public void MicrophoneScreenOpensTheMicrophoneOnceThenStartsTheLoader()
    {
        LoadLaunchScene();
        // 8 s is past the 7.5 s end of the intro timeline, by which point the microphone screen is
        // expected.
        Engine.Run(8f);
        GameObject mic = GameObject.Find("MikrofonEkran");
        AudioSource source = mic.GetComponent<AudioSource>();
        // Tapping xDugme through the main camera is the single microphone use: 0.7 s later the
        // screen is off, no device is recording and the screen's AudioSource holds a clip.
        Tap(GameObject.Find("xDugme"), Camera.main);
        Engine.Run(0.7f);
        Assert.False(mic.activeSelf);
        Assert.False(Microphone.IsRecording(Microphone.devices[0]));
        Assert.NotNull(source.clip);
        // The loader then gets up to 5 s of run time to reach LaunchScenes.Target.
        Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().buildIndex == LaunchScenes.Target, 5f));
    }

    [Fact]
    public void TapOffTheButtonsLeavesTheMicrophoneScreen()
    {
        LoadLaunchScene();
        Engine.Run(8f);
        // Press and release at the screen origin, away from the buttons; the screen must still be
        // there one second later.
        Input.PressMouse(Vector3.zero);
        Engine.Frame();
        Input.ReleaseMouse(Vector3.zero);
        Engine.Run(1f);
        Assert.NotNull(GameObject.Find("MikrofonEkran"));
    }

    [Theory]
    [InlineData(typeof(LoaderKaSceni), 5)]
    [InlineData(typeof(LoaderMiniIgre), 2)]
    [InlineData(typeof(LoaderZaPregled), 17)]
    [InlineData(typeof(LoaderZaStikere), 11)]
    public void LoaderClearsThePersistentObjectsAndGoesThroughTheInBetweenScene(Type loaderType, int target)
    {
        // Scene 1 is the in-between scene, and its loader is expected to hold the final build
        // index in MedjuScenaLoader.sceneForLoadMedjuscena.
        SceneManager.Register(1, "MedjuScena", () => new GameObject("MedjuScenaLoader").AddComponent<MedjuScenaLoader>());
        SceneManager.Register(target, "Target", () => new GameObject("TargetScene"));
        GameObject hud = null;
        Build(() =>
        {
            hud = new GameObject("HUD");
            hud.AddComponent<HudKontrola>();
            new GameObject("Audio").AddComponent<AudioSources>();
            new GameObject("Data").AddComponent<DataManager>();
        });
        Assert.True(HudKontrola.hudKontrola != null);
        GameObject loader = new GameObject("Loader");
        // The loader object stays inactive until its splash child and component are set up, so the
        // component's enable-time code sees the child and, for LoaderKaSceni, its kojaScena.
        loader.SetActive(false);
        new GameObject("splash 1").transform.SetParent(loader.transform);
        loader.transform.GetChild(0).gameObject.AddComponent<SpriteRenderer>();
        Component c = loader.AddComponent(loaderType);
        // Only LoaderKaSceni takes its target from a field; the other types are expected to pick
        // the theory's target on their own.
        if (c is LoaderKaSceni k) k.kojaScena = target;
        loader.SetActive(true);
        Engine.Frame();
        Assert.Equal(target, MedjuScenaLoader.sceneForLoadMedjuscena);
        // The splash sprite is expected to be one named 1 or 2.
        Assert.Contains(loader.transform.Find("splash 1").GetComponent<SpriteRenderer>().sprite.name, new[] { "1", "2" });
        Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().buildIndex == target, 2f));
        // Destroyed Unity objects convert to false, so these three checks show the HUD, audio and
        // data objects were destroyed on the way to the target.
        Assert.False(hud);
        Assert.False(AudioSources.audioSourcesInstance);
        Assert.False(DataManager.instance);
        Assert.NotNull(GameObject.Find("TargetScene"));
    }
}
