/*
 * Builds in code the objects of the launch scenes and registers them with SceneManager by build
 * index. Scene 0 gets the camera, the intro, the startup object, the hidden loader and the
 * microphone screen, scene 1 a loader object, and scene 2 an empty root. BuildLogo wires each
 * built object into the fields of LogoTaldevo, SceneStartup, LoaderKaSceni and
 * MikrofonEkranPrvaScena, under the names the scripts look up.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// The host part: builds in code what the engine would load from the launch scenes, with the names the scripts look up.
public static class LaunchScenes
{
    /// <summary>
    /// Build index of GlavnaScena; the loader's kojaScena and Program's final wait both read it, so
    /// changing it moves both together.
    /// </summary>
    public const int Target = 2;

    public static void Register()
    {
        SceneManager.Register(0, "Logo", BuildLogo);
        SceneManager.Register(1, "MedjuScena", () => New("MedjuScenaLoader").AddComponent<MedjuScenaLoader>());
        SceneManager.Register(Target, "GlavnaScena", () => New("GlavnaScena"));
    }

    /// <summary>
    /// Parents with worldPositionStays false, so local coordinates are kept, then sets the active
    /// flag; inactive objects stay hidden until a script shows them.
    /// </summary>
    public static GameObject New(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The BoxCollider is what a raycast tap can hit; x places the button along the parent's local
    /// x axis.
    /// </summary>
    static GameObject Button(string name, GameObject parent, float x)
    {
        GameObject b = New(name, parent);
        b.transform.localPosition = new Vector3(x, 0f, 0f);
        b.AddComponent<BoxCollider>();
        b.AddComponent<Animator>();
        return b;
    }

    static void BuildLogo()
    {
        GameObject camera = New("HudCamera");
        // The MainCamera tag is what lets Camera.main find it, as Program does to turn the
        // button's position into a screen point.
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0f, 0f, -10f);
        Camera hudCamera = camera.AddComponent<Camera>();
        hudCamera.orthographic = true;

        // Both roots start inactive and are handed to LogoTaldevo, so nothing under them shows at
        // launch.
        GameObject intro = New("IntroAnimacija", null, false);
        GameObject screens = New("godineIPolEkran", null, false);
        GameObject logo = New("Logo");
        LogoTaldevo l = logo.AddComponent<LogoTaldevo>();
        l.taldevoAnimacijaGame = intro;
        l.godineIPolEkran = screens;
        l.Klip1 = New("Klip1", intro).AddComponent<AudioSource>();
        l.Klip1.clip = Resources.Load<AudioClip>("Zvuci/Klip1");
        l.Klip2 = New("Klip2", intro).AddComponent<AudioSource>();
        l.Klip2.clip = Resources.Load<AudioClip>("Zvuci/Klip2");
        l.Finalna = New("Finalna", intro, false);
        l.NarandzastaPoz = New("NarandzastaPoz", intro);
        l.NarandzastaPoz.AddComponent<Animation>();
        l.BelaPozadina = New("BelaPozadina", intro, false);
        l.Kockica = New("Kockica", intro);
        l.Kockica.AddComponent<Animation>();
        l.Prekriveno = New("Prekriveno", intro, false);
        l.Prekriveno.AddComponent<Animation>();
        l.zvezdica1 = New("zvezdica1", intro, false);
        l.zvezdica2 = New("zvezdica2", intro, false);
        l.Linije = New("Linije", intro, false);
        // The seven lines are children of the inactive Linije, so they show only once Linije is
        // activated.
        l.Linija1 = New("Linija1", l.Linije);
        l.Linija2 = New("Linija2", l.Linije);
        l.Linija3 = New("Linija3", l.Linije);
        l.Linija4 = New("Linija4", l.Linije);
        l.Linija5 = New("Linija5", l.Linije);
        l.Linija6 = New("Linija6", l.Linije);
        l.Linija7 = New("Linija7", l.Linije);

        GameObject startup = New("SceneStartup");
        startup.AddComponent<SceneStartup>().rate1ekran = New("rate1ekran", null, false);

        // Starts hidden; the microphone screen holds it in its loader field, and kojaScena is set
        // to Target.
        GameObject loader = New("Loader", null, false);
        New("splash 1", loader).AddComponent<SpriteRenderer>();
        loader.AddComponent<LoaderKaSceni>().kojaScena = Target;

        // Child of godineIPolEkran, so it stays hidden until that root is activated.
        GameObject mic = New("MikrofonEkran", screens);
        mic.AddComponent<AudioSource>();
        MikrofonEkranPrvaScena m = mic.AddComponent<MikrofonEkranPrvaScena>();
        m.hudCamera = hudCamera;
        m.dugme = New("dugmeZvuk", mic).AddComponent<AudioSource>();
        m.loader = loader;
        // OK sits left and X right, two units either side; Program finds OkDugme by this name.
        Button("OkDugme", mic, -2f);
        Button("xDugme", mic, 2f);
    }
}
