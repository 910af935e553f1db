using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Base of the tests: a fresh stand-in (scene, time, input, prefs, data folder) and the game's statics as at start.
public abstract class GameTest : IDisposable
{
    static readonly Dictionary<FieldInfo, object> initialStatics = SnapshotStatics();
    protected readonly string dataDir;

    protected GameTest()
    {
        dataDir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dataDir);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
        Engine.Reset();
        Debug.echo = false;
        UnityEngine.Random.InitState(1);
        foreach (var pair in initialStatics) pair.Key.SetValue(null, CopyOf(pair.Value));
    }

    public void Dispose()
    {
        Engine.Reset();
        try { Directory.Delete(dataDir, true); } catch (IOException) { }
    }

    static Dictionary<FieldInfo, object> SnapshotStatics()
    {
        var map = new Dictionary<FieldInfo, object>();
        foreach (Type t in typeof(Konstante).Assembly.GetTypes())
        {
            if (t.ContainsGenericParameters) continue;
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) map[f] = CopyOf(f.GetValue(null));
        }
        return map;
    }
    static object CopyOf(object v) { return v is Array a ? a.Clone() : v; }

    // Builds objects as a scene load would: Awake and OnEnable run when the block ends.
    protected static void Build(Action build) { using (Engine.Building()) build(); }

    protected static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        if (!active) go.SetActive(false);
        return go;
    }

    protected static T Add<T>(GameObject go, Action<T> setup = null) where T : Component
    {
        T c = go.AddComponent<T>();
        setup?.Invoke(c);
        return c;
    }

    // An orthographic camera at z = -10 looking along +z, and a button with a box collider in front of it.
    protected static Camera MakeCamera(string name = "Camera", string tag = "MainCamera")
    {
        GameObject go = Make(name);
        go.tag = tag;
        go.transform.position = new Vector3(0f, 0f, -10f);
        Camera cam = go.AddComponent<Camera>();
        cam.orthographic = true;
        return cam;
    }
    protected static GameObject MakeButton(string name, Vector3 position, Transform parent = null)
    {
        GameObject go = Make(name, parent);
        go.transform.position = position;
        go.AddComponent<BoxCollider>();
        return go;
    }

    // The sound bank as a scene holds it: KontrolaZvuka with its AudioSources, played by index; with
    // clipSeconds each source has a clip of that length, so that it plays.
    protected static KontrolaZvuka MakeSounds(int count = 200, float clipSeconds = 0f)
    {
        GameObject go = Make("KontrolaZvuka");
        AudioClip clip = clipSeconds > 0f ? AudioClip.Create("zvuk", (int)(44100 * clipSeconds), 1, 44100, false) : null;
        var sources = new AudioSource[count];
        for (int i = 0; i < count; i++) sources[i] = Add<AudioSource>(go, a => a.clip = clip);
        return Add<KontrolaZvuka>(go, k => k.zvuci = sources);
    }

    // The main scene's flow with its dialog switcher, as the scene holds them.
    protected static KontrolaProtokaKrozEkrane MakeFlow(Action<KontrolaProtokaKrozEkrane> setup = null)
    {
        KontrolaDijaloga dialogs = Add<KontrolaDijaloga>(Make("KontrolaDijaloga"), d => { d.dijaloziSvi = new GameObject[0]; d.sve3D = Make("Sve3D", null, false); });
        return Add<KontrolaProtokaKrozEkrane>(Make("KontrolaProtoka"), k => { k.kontrolaDijaloga = dialogs; setup?.Invoke(k); });
    }

    // The XP bar with its pointer and star, and the star effect registered as its prefab.
    protected static ChargeControll MakeXpBar()
    {
        Resources.RegisterPrefab("Test/Zvezdica", () => { var z = new GameObject("Zvezdica"); z.AddComponent<ZvezdicaLevelEfekat>(); return z; });
        return Add<ChargeControll>(Make("XPBar"), c =>
        {
            c.scaleObj = Make("Skala", c.transform).transform; c.movingObj = Make("Pokazivac", c.transform).transform;
            c.star = Make("Zvezda", c.transform).transform; c.insLocation = c.star;
            c.efect = (GameObject)Resources.Load("Test/Zvezdica");
        });
    }

    // A press frame and a release frame with the pointer over the object, as seen from the camera.
    protected static void Tap(GameObject target, Camera cam)
    {
        Vector3 p = cam.WorldToScreenPoint(target.transform.position);
        Input.PressMouse(p);
        Engine.Frame();
        Input.ReleaseMouse(p);
        Engine.Frame();
    }
    protected static void Key(KeyCode key)
    {
        Input.Press(key);
        Engine.Frame();
        Input.Release(key);
        Engine.Frame();
    }
}
