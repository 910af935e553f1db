/*
 * Builds each scene from bare objects and checks the pet through its public fields, animator
 * values and PlayerPrefs. The tests cover placement per room and size level with the belly blend
 * shape, the listen-then-reply microphone cycle, the animator listening state, tutorial hands, and
 * mesh colliders baked from skinned meshes. Voice fills a microphone clip with a constant level.
 * Box and HitAt build a one-triangle mesh at a given x and report which collider a forward ray at
 * that x hits.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The pet itself: model placement, talking to it, hint hands and colliders that follow its pose.
public class PetHomePetTests : GameTest
{
    [Fact]
    public void ModelIsPlacedPerRoomAndSizeLevel()
    {
        Transform pos = null, scale = null, rot = null;
        PodesavanjeModela model = null;
        Slider slider = null;
        Build(() =>
        {
            pos = Make("Pozicija").transform;
            rot = Make("Rotacija").transform;
            scale = Make("Velicina").transform;
            slider = Make("Slider").AddComponent<Slider>();
            slider.minValue = 1;
            slider.maxValue = 6;
            model = Add<PodesavanjeModela>(Make("Model"), m => { m.pozicijaModela = pos; m.rotacijaModela = rot; m.velicinaModela = scale; m.velModela = 3; m.slider = slider; });
        });
        Engine.Frame();
        // Start is expected to store the inspector size level 3 in velicinaModela, and each room
        // method then uses the level-3 constants for position, scale or rotation.
        Assert.Equal(3, PlayerPrefs.GetInt("velicinaModela"));
        model.PodesiModelKuhinja();
        Assert.Equal(Konstante.pozModelaKuh3, pos.localPosition);
        Assert.Equal(Konstante.velModelaKuh3, scale.localScale);
        model.PodesiModelKupatilo();
        Assert.Equal(Konstante.pozModelaKup3, pos.localPosition);
        Assert.Equal(Konstante.rotModelaKup3.y, rot.eulerAngles.y, 3);

        // The tuning slider sets the size level and re-places the model in the room it is in.
        slider.value = 5;
        model.SliderPromenjen();
        Engine.Frame();
        Assert.Equal(5, PlayerPrefs.GetInt("velicinaModela"));
        Assert.Equal(Konstante.velModelaKup5, scale.localScale);
        Assert.Equal(Konstante.pozModelaKup5, pos.localPosition);

        // The belly blend shape goes to the body and to what the pet wears.
        Konstante.BellyBlendShapeWeight = 40f;
        model.teloSaBlendshapeom = Make("Telo").AddComponent<SkinnedMeshRenderer>().transform;
        model.DressUp = Make("DressUp").AddComponent<DressCharacter>().transform;
        SkinnedMeshRenderer dress = Make("Haljina", model.DressUp).AddComponent<SkinnedMeshRenderer>();
        model.PodesiNivoTrudnoce();
        Assert.Equal(40f, model.teloSaBlendshapeom.GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(0));
        Assert.Equal(40f, dress.GetBlendShapeWeight(0));
    }

    /// <summary>
    /// Writes the same sample value over the whole clip from sample 0, so every read position sees
    /// that level.
    /// </summary>
    static void Voice(AudioClip mic, float level) { mic.SetData(Enumerable.Repeat(level, mic.samples).ToArray(), 0); }

    [Fact]
    public void ThePetListensThroughTheMicrophoneThenTalksBack()
    {
        GameObject listening = null;
        MicControlC mic = null;
        Animator pet = null;
        Build(() =>
        {
            KontrolaZvuka zvuk = MakeSounds();
            pet = Make("Panda").AddComponent<Animator>();
            KontrolaAnimacija anim = Add<KontrolaAnimacija>(Make("KontrolaAnimacija"), a => { a.avatarAnimator = pet; a.brojkaIdle = 5; });
            listening = Make("Slusanje", null, false);
            mic = Add<MicControlC>(Make("Mikrofon"), m => m.izvor = m.gameObject.AddComponent<AudioSource>());
            Add<slusanjeIsmaranje>(listening, l => { l.AvatarAnimator = pet; l.pustiZvuk = zvuk; l.animacije = anim; l.MikrofonSkripta = mic; mic.slusanje = l; });
        });
        // Enabling the listening object is expected to start recording on the default device,
        // passed as null.
        listening.SetActive(true);
        Engine.Frame();
        Assert.True(Microphone.IsRecording(null));
        // Level 0.5 for 1 s counts as heard speech: snima is set and the pet goes to animator
        // state 2.
        Voice(mic.izvor.clip, 0.5f);
        Engine.Run(1f);
        Assert.True(slusanjeIsmaranje.snima);
        Assert.Equal(2, pet.GetInteger("BrojAnimacije"));          // listening

        // Silence for 0.6 s ends the take: recording stops and the clip replays at pitch 1.5 with
        // the pet in state 1; 1.2 s later the pet is back at brojkaIdle 5, with listening off and
        // playback done.
        Voice(mic.izvor.clip, 0f);
        Engine.Run(0.6f);
        Assert.Equal(1, pet.GetInteger("BrojAnimacije"));          // talking back
        Assert.True(mic.izvor.isPlaying);
        Assert.Equal(1.5f, mic.izvor.pitch);
        Assert.False(Microphone.IsRecording(null));
        Engine.Run(1.2f);
        Assert.Equal(5, pet.GetInteger("BrojAnimacije"));          // idle again
        Assert.False(listening.activeSelf || mic.izvor.isPlaying);

        // Nothing heard: listening gives up after vremeCekanja seconds.
        listening.SetActive(true);
        // Waiting vremeCekanja plus 0.1 s with no sound turns listening off and leaves the pet
        // idle.
        Engine.Run(mic.vremeCekanja + 0.1f);
        Assert.False(listening.activeSelf);
        Assert.Equal(5, pet.GetInteger("BrojAnimacije"));
    }

    [Fact]
    public void TheListeningStateTurnsListeningOnEveryHalfSecond()
    {
        // The receiver is the tooth-brushing animation controller, found by its object's name.
        Animator animator = Make("Panda").AddComponent<Animator>();
        GameObject slusanje = Make("Slusanje");
        KontrolaAnimacija_PranjeZuba kontrola = Add<KontrolaAnimacija_PranjeZuba>(Make("KontrolaAnimacijaPranjeZuba"), k => { k.ObjekatZaSlusanje = slusanje; k.animatorPranjeZuba = animator; k.parentRukeZaTut = Make("Ruke"); });
        var state = ScriptableObject.CreateInstance<SkriptaZaStanjeSlusanja>();
        AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
        state.OnStateEnter(animator, info, 0);
        for (int i = 0; i < 32; i++) { Engine.Frame(); state.OnStateUpdate(animator, info, 0); }
        // 32 frames give two log messages that turn listening on.
        Assert.Equal(2, Debug.messages.Count(m => m == "Pali Slusanje iz idle Pranje Zuba"));
        Assert.True(slusanje.activeSelf);
        // Starting to brush turns listening off; after re-entering the state, 16 frames turn it on
        // again, and PustiIdle turns it off.
        kontrola.PoceoPranjeZuba();
        Assert.False(slusanje.activeSelf);
        state.OnStateEnter(animator, info, 0);
        for (int i = 0; i < 16; i++) { Engine.Frame(); state.OnStateUpdate(animator, info, 0); }
        Assert.True(slusanje.activeSelf);
        kontrola.PustiIdle();
        Assert.False(slusanje.activeSelf);
        // No errors are logged along the way.
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void HintHandsPickTheirClipAndTheStopHandBlinks()
    {
        GameObject klik = Make("RukaKlik", null, false), drag = Make("RukaStiker", null, false), ruka = Make("Ruka");
        Add<RukaTutorijal>(klik, r => r.tipPokazivanja = VrstaPokazivaca.Klik);
        Add<RukaTutorijal>(drag, r => r.tipPokazivanja = VrstaPokazivaca.ManikirStickerDrag);
        Animator klikAnim = klik.AddComponent<Animator>(), dragAnim = drag.AddComponent<Animator>();
        // 7 is set first, so the Klik hand's 0 shows the value was written on enable; the drag
        // hand gets 1.
        klikAnim.SetInteger("BrojAnimacije", 7);
        klik.SetActive(true);
        drag.SetActive(true);
        Assert.Equal(0, klikAnim.GetInteger("BrojAnimacije"));
        Assert.Equal(1, dragAnim.GetInteger("BrojAnimacije"));

        GameObject stop = Make("StopDugme", null, false);
        Add<AktivirajRukuNaStopDugme>(stop, a => a.ruka = ruka);
        stop.SetActive(true);
        Assert.False(ruka.activeSelf);
        Engine.Run(0.6f);
        Assert.True(ruka.activeSelf);                // first time ever: after 0.5 s
        // After its first showing the hand is off again within 5 s and back on 2 s later, so it
        // keeps blinking while the button is active.
        Engine.Run(5f);
        Assert.False(ruka.activeSelf);
        Engine.Run(2f);
        Assert.True(ruka.activeSelf);
        stop.SetActive(false);
        // Re-enabling the button restarts the wait, so the hand is still off one second in.
        stop.SetActive(true);
        Engine.Run(1f);
        Assert.False(ruka.activeSelf);               // later shows wait 2 s
        Engine.Run(1.1f);
        Assert.True(ruka.activeSelf);
    }

    static Mesh Box(float x)
    {
        var m = new Mesh();
        // One triangle spanning x - 0.5 to x + 0.5, so a collider baked from it is told apart by
        // its x.
        m.vertices = new[] { new Vector3(x - 0.5f, -0.5f, -0.5f), new Vector3(x + 0.5f, 0.5f, 0.5f), new Vector3(x, 0.5f, -0.5f) };
        m.triangles = new[] { 0, 1, 2 };
        return m;
    }
    static string HitAt(float x)
    {
        RaycastHit hit;
        // Casts from z -5 forward for 30 units along the line at this x and returns the hit
        // object's name, or an empty string on a miss.
        return UnityEngine.Physics.Raycast(new Ray(new Vector3(x, 0, -5), Vector3.forward), out hit, 30f) ? hit.transform.name : "";
    }

    [Fact]
    public void CollidersFollowTheDeformingPet()
    {
        SkinnedMeshRenderer body = null, head = null;
        MeshCollider bodyCol = null, headCol = null;
        Build(() =>
        {
            body = Make("Telo").AddComponent<SkinnedMeshRenderer>();
            body.sharedMesh = Box(3);
            bodyCol = Make("StomakKol").AddComponent<MeshCollider>();
            // The body collider starts disabled; MenjajColl is expected to turn it on when it
            // bakes, within 0.2 s.
            bodyCol.enabled = false;
            Add<MenjajColl>(Make("MenjajColl"), m => { m.meshRenderer = body; m.collider = bodyCol; });
            head = Make("Glava").AddComponent<SkinnedMeshRenderer>();
            head.sharedMesh = Box(-3);
            headCol = Make("GlavaKol").AddComponent<MeshCollider>();
            Add<MenjajColl2>(Make("MenjajColl2"), m => { m.meshRenderer = head; m.collider = headCol; });
        });
        Engine.Run(0.2f);
        Assert.True(bodyCol.enabled);
        Assert.Equal("StomakKol", HitAt(3));
        Assert.Equal("GlavaKol", HitAt(-3));
        // GameObject.Find sees only active objects, so this shows MenjajColl2 is still active.
        Assert.NotNull(GameObject.Find("MenjajColl2"));

        // The pose changes: MenjajColl bakes again when turned off, MenjajColl2 on its own every 0.1 s.
        body.sharedMesh = Box(6);
        head.sharedMesh = Box(-6);
        GameObject.Find("MenjajColl").SetActive(false);
        Engine.Run(0.2f);
        Assert.Equal("StomakKol", HitAt(6));
        Assert.Equal("GlavaKol", HitAt(-6));
        // Nothing is hit at x -3 any more, so the head collider has moved to the new pose and not
        // just gained a second shape.
        Assert.Equal("", HitAt(-3));
    }
}
