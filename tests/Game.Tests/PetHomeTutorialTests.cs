/*
 * Builds a whole tutorial scene and drives it with taps, drags and key presses. The scene has two
 * cameras, five 3D and five HUD rooms, room buttons, speech bubbles, a loader and the per-room
 * scripts. Hit-testing needs each button in front of the camera that taps it: 3D buttons sit at z
 * 5 under the rooms, and HUD buttons are placed with Hud(). BuildTutorial runs two frames after
 * Build, so the scripts have started and shown the living room before a test acts. Tests then
 * check the shown room, energies, button visibility and the logged step events.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tutorial scene: living room, kitchen, bathroom, bedroom and toilet screens driven by KontrolaProtokaKrozEkraneTut.
// The 3D rooms sit in front of the main camera at the origin, the HUD in front of a camera at x = 100.
public class PetHomeTutorialTests : GameTest
{
    Camera main, hud;
    KontrolaProtokaKrozEkraneTut flow;
    KontrolaEnergijaTut energy;
    GameObject[] rooms3D, rooms2D, buttons, bubbles;
    GameObject loader, pet;

    /// <summary>
    /// The x is shifted by 100 to match the HUD camera; z 5 puts the point ahead of it.
    /// </summary>
    static Vector3 Hud(float x, float y) { return new Vector3(100 + x, y, 5); }

    /// <summary>
    /// Makes 21 animations numbered 0, 10, …, 200, the values the BrojAnimacije parameter takes.
    /// For example, 70 is the eating clip at index 7.
    /// </summary>
    static KontrolaAnimacijaTut MakeAnimations(Animator animator, GameObject trideSve)
    {
        return Add<KontrolaAnimacijaTut>(Make("KontrolaAnimacija"), a =>
        {
            a.avatarAnimator = animator;
            a.trideSve = trideSve;
            a.dodaciZaAnimacije = new GameObject[0];
            a.niz_animacija = Enumerable.Range(0, 21).Select(i => new KontrolaAnimacijaTut.Animacija
            { brojka_animacije = i * 10, klipAnimacije = new AnimationClip(), brzinaAnimacije = 1f }).ToArray();
        });
    }

    void BuildTutorial()
    {
        Build(() =>
        {
            main = MakeCamera("MainCamera");
            hud = MakeCamera("HudCamera", "Untagged");
            hud.transform.position = new Vector3(100, 0, 0);
            MakeSounds();
            Add<Komunikacija>(Make("Komunikacija"));
            GameObject sve3D = Make("Sve3D");
            pet = Make("Panda", sve3D.transform);
            Animator petAnim = pet.AddComponent<Animator>();
            // The 3D rooms are children of Sve3D and start inactive; the flow turns on the chosen
            // one.
            rooms3D = Enumerable.Range(0, 5).Select(i => Make("Soba3D" + i, sve3D.transform, false)).ToArray();
            // Index 3 is the bedroom, named as in the main-game test and given SpavacaSoba.
            rooms2D = Enumerable.Range(0, 5).Select(i => Make(i == 3 ? "3SobaSpavaca2d" : "Soba2D" + i, null, false)).ToArray();
            rooms2D[3].AddComponent<SpavacaSoba>();
            MakeButton("StomakKol", new Vector3(0, 0, 5), rooms3D[0].transform);
            MakeButton("WC_Znak", new Vector3(0, 0, 5), rooms3D[2].transform);
            MakeButton("SkipDugme", Hud(3, 3));
            // The four room buttons sit at HUD x −3, −1, 1 and 3, y −4; index i opens room i.
            buttons = new[] { "DnevnaSobaDugme", "KuhinjaSobaDugme", "KupatiloSobaDugme", "SpavacaSobaDugme" }
                .Select((n, i) => MakeButton(n, Hud(-3 + 2 * i, -4))).ToArray();
            bubbles = Enumerable.Range(0, 6).Select(i => Make("Bubble" + i)).ToArray();
            // The loader starts inactive, and its turning active is how leaving the tutorial is
            // observed.
            loader = Make("Loader", null, false);

            var model = Add<PodesavanjeModela>(Make("Model"), m => m.pozicijaModela = m.rotacijaModela = m.velicinaModela = pet.transform);
            var anim = MakeAnimations(petAnim, sve3D);
            flow = Add<KontrolaProtokaKrozEkraneTut>(Make("KontrolaProtoka"), f =>
            {
                f.ekrani3d = Add<KontrolaEkrana3DTut>(Make("Ekrani3D"), e => { e.sobe3D = rooms3D; e.sve3D = sve3D; });
                f.hudEkrani = Add<KontrolaEkranaHUDTut>(Make("EkraniHUD"), e => e.sobe2D = rooms2D);
                f.animacije = anim;
                f.ZajednickoZaSobe = buttons;
                f.SpeechBubbles = bubbles;
                f.lodaer = loader;
                f.animacijaZaWC1 = Make("WC1");
                f.animacijaZaWC1.AddComponent<Animator>();
                f.animacijaZaWC2 = Make("WC2");
                f.animacijaZaWC2.AddComponent<Animator>();
                Make("WC2Znak", f.animacijaZaWC2.transform);
                f.rukaKuhinja = Make("RukaKuhinja");
                f.rukaKupatilo = Make("RukaKupatilo");
                f.rukaSpavaca = Make("RukaSpavaca");
            });
            energy = Add<KontrolaEnergijaTut>(Make("KontrolaEnergija"), e =>
            {
                e.otvoriSobu = flow;
                // The flow's shared room buttons double as the energy meters, so showing a room's
                // button also shows its meter.
                e.dnevnaDugme = Add<DugmeSoba>(buttons[0], d => d.progres = Make("p", buttons[0].transform).transform);
                e.kuhinjaDugme = Add<DugmeSoba>(buttons[1], d => d.progres = Make("p", buttons[1].transform).transform);
                e.kupatiloDugme = Add<DugmeSoba>(buttons[2], d => d.progres = Make("p", buttons[2].transform).transform);
                e.spavacaDugme = Add<DugmeSoba>(buttons[3], d => d.progres = Make("p", buttons[3].transform).transform);
            });
            Add<DnevnaSobaTut>(rooms2D[0], r =>
            {
                r.podModela = model; r.HudCamera = hud; r.MainCamera = main; r.kontrolaProtokaKrozEkrane = flow;
                r.energije = energy; r.animacije = anim; r.AktivnoDugmeZaSobu = Make("AktivnoDnevna"); r.BubbleMazenja = Make("BubbleMazenja");
            });
            // Hrana1 is a child of the kitchen room, so it exists in the hierarchy only while the
            // kitchen is shown.
            MakeButton("Hrana1", Hud(-2, -2), rooms2D[1].transform);
            Add<KuhinjaSobaTut>(rooms2D[1], r =>
            {
                r.podModela = model; r.HudCamera = hud; r.MainCamera = main; r.kontrolaProtokaKrozEkrane = flow;
                r.energije = energy; r.animacije = anim; r.AktivnoDugmeZaSobu = Make("AktivnoKuhinja");
                r.pozicijaUsta = Make("Usta").transform;
                // The mouth at Hud(0, 1) is the drop target: feeding tests release there, and the
                // miss test releases at Hud(2, 1).
                r.pozicijaUsta.position = Hud(0, 1);
                r.avatarAnim = petAnim; r.buubleKuhinja = Make("BubbleKuhinja");
            });
            Add<KupatiloSobaTut>(rooms2D[2], r =>
            {
                r.podModela = model; r.HudCamera = hud; r.MainCamera = main; r.kontrolaProtokaKrozEkrane = flow;
                r.energije = energy; r.animacije = anim; r.AktivnoDugmeZaSobu = Make("AktivnoKupatilo");
                r.animacijaWCZnak = Make("WCZnakAnim").AddComponent<Animator>();
            });
        });
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>
    /// Index of the active HUD room, or −1 if none is active.
    /// </summary>
    int ShownRoom() { return System.Array.FindIndex(rooms2D, r => r.activeSelf); }
    static bool Logged(string text) { return Debug.messages.Contains(text); }

    [Fact]
    public void TutorialLeadsFromPettingThroughFeedingToTheToiletAndBedroomLoggingEachStep()
    {
        BuildTutorial();
        Assert.Equal(0, ShownRoom());
        Assert.True(rooms3D[0].activeSelf);
        // The kitchen button stays hidden until petting is finished.
        Assert.False(buttons[1].activeSelf);

        Tap(GameObject.Find("StomakKol"), main);
        // 3.5 s of petting fills play to 100 and unlocks the kitchen button, its hand hint and
        // bubble 1.
        Engine.Run(3.5f);
        Assert.Equal(100f, energy.VratiEnergijuDnevna());
        Assert.True(buttons[1].activeSelf && GameObject.Find("RukaKuhinja") != null && bubbles[1].activeSelf);

        Tap(buttons[1], hud);
        Assert.Equal(1, ShownRoom());
        Assert.True(rooms3D[1].activeSelf && !rooms3D[0].activeSelf);

        GameObject food = GameObject.Find("Hrana1");
        // A drag is a press, a frame, a release over the mouth, then a frame; each mouse change
        // needs a frame to be seen.
        Input.PressMouse(hud.WorldToScreenPoint(food.transform.position));
        Engine.Frame();
        Input.ReleaseMouse(hud.WorldToScreenPoint(Hud(0, 1)));
        Engine.Frame();
        Assert.False(food.activeSelf);
        Engine.Run(3f);
        // After the eating time the kitchen meter is nearly full and the bathroom button appears.
        Assert.True(energy.kuhinjaDugme.progres.localScale.x > 0.95f);
        Assert.True(buttons[2].activeSelf);

        Tap(buttons[2], hud);
        Assert.Equal(2, ShownRoom());
        // The bathroom opens with its toilet sign blinking.
        Assert.True(GameObject.Find("WCZnakAnim").GetComponent<Animator>().GetBool("TrepkajZnak"));
        Tap(GameObject.Find("WC_Znak"), main);
        // Tapping the sign switches to the toilet screen, HUD index 4.
        Assert.Equal(4, ShownRoom());

        // Called directly to step past the toilet so the bedroom button can be used.
        flow.UpaliSobuKupatiloDrugiPut();
        Tap(buttons[3], hud);
        Assert.Equal(3, ShownRoom());
        Assert.True(rooms3D[3].activeSelf);
        Konstante.spavaAvatar = true;
        // SpavaTut fills sleep fully in the tutorial, which wakes the pet.
        energy.SpavaTut();
        Assert.False(Konstante.spavaAvatar);     // full sleep wakes the pet in the bedroom

        // Only the presence of each logged step is checked, not the order.
        Assert.All(new[] { "01_Tutorial_Started", "03_Presao_U_Kuhinju", "04_Nahranjena_je", "02_Mazenje_Kraj", "05_Presao_U_Kupatilo",
            "06_Otisla_u_WC", "07_Zavrsila_WC", "08_Presao_U_Spavacu" }, step => Assert.True(Logged("Firebase: Tutorial_Step_" + step), step));
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void FoodDroppedAwayFromTheMouthGoesBack()
    {
        BuildTutorial();
        flow.UpaliSobuKuhinju();
        Engine.Frame();
        GameObject food = GameObject.Find("Hrana1");
        Vector3 start = food.transform.position;
        Input.PressMouse(hud.WorldToScreenPoint(start));
        Engine.Frame();
        // The release is two units to the right of the mouth, so the drop misses.
        Input.ReleaseMouse(hud.WorldToScreenPoint(Hud(2, 1)));
        Engine.Frame();
        Assert.True(food.activeSelf);
        // The food returns to its exact starting position.
        Assert.Equal(start, food.transform.position);
        Engine.Run(3f);
        // Without feeding, the bathroom button stays hidden even after 3 s.
        Assert.False(buttons[2].activeSelf);
    }

    [Fact]
    public void SkipAndBackLeaveTheTutorialThroughTheLoader()
    {
        BuildTutorial();
        // Skipping stores a placeholder name and logs the skip event before leaving.
        Tap(GameObject.Find("SkipDugme"), hud);
        Assert.True(loader.activeSelf);
        Assert.Equal("ssss", PlayerPrefs.GetString("NameYourPet"));
        Assert.True(Logged("Flurry: skip_tutorijal_dnevna"));

        // The loader is reset so the Escape results can be observed.
        loader.SetActive(false);
        flow.UpaliSobuKuhinju();
        Engine.Frame();
        // While a dialog is active, Escape is ignored.
        Konstante.dialogActive = true;
        Key(KeyCode.Escape);
        Assert.False(loader.activeSelf);
        Konstante.dialogActive = false;
        Key(KeyCode.Escape);
        Assert.True(loader.activeSelf);
    }

    [Fact]
    public void NamingThePetSavesTheNameAndLeavesThroughTheLoader()
    {
        BuildTutorial();
        InputField field = null;
        NameYourPat naming = null;
        Build(() =>
        {
            // The naming screen is made inactive. Activating it at 426 removes the skip button and
            // focuses the field.
            GameObject screen = Make("NameYourPet", null, false);
            MakeButton("OkDugme", Hud(2, -2), screen.transform);
            naming = Add<NameYourPat>(screen, n => { n.HudCamera = hud; n.loader = loader; n.inputField = field = Make("Ime").AddComponent<InputField>(); });
        });
        naming.gameObject.SetActive(true);
        Assert.Null(GameObject.Find("SkipDugme"));
        Assert.True(field.isFocused);
        field.text = "Bobo";
        Tap(GameObject.Find("OkDugme"), hud);
        // The loader is not shown at once, only after a short delay.
        Assert.False(loader.activeSelf);
        Engine.Run(0.2f);
        Assert.True(loader.activeSelf);
        Assert.Equal("Bobo", PlayerPrefs.GetString("imeAvatara"));
        Assert.True(Konstante.omoguciLevelUpPosleTutorijala);
        Assert.True(Logged("Firebase: Tutorial_Step_12_Uneo_je_ime"));

        // An empty name is saved as the default one.
        field.text = "";
        Tap(GameObject.Find("OkDugme"), hud);
        Engine.Run(0.2f);
        // An empty field saves "Emma".
        Assert.Equal("Emma", PlayerPrefs.GetString("imeAvatara"));
    }

    [Fact]
    public void PetAnimationsPlayByParameterAndReturnToIdle()
    {
        Animator a = null;
        KontrolaAnimacijaTut anim = null;
        Build(() =>
        {
            MakeSounds();
            a = Make("Panda").AddComponent<Animator>();
            anim = MakeAnimations(a, a.gameObject);
        });
        // Eating sets 70, holds it for about a second, then goes back to idle 0.
        anim.JedeKrace();
        Assert.Equal(70, a.GetInteger("BrojAnimacije"));
        Engine.Run(0.9f);
        Assert.Equal(70, a.GetInteger("BrojAnimacije"));
        Engine.Run(0.2f);
        Assert.Equal(0, a.GetInteger("BrojAnimacije"));

        // The toilet idle alternates its two clips, each returning to the same idle family.
        anim.PustiIdle("PiskiMuSe");
        // The toilet idle switches between 80 and 90 roughly every second.
        Assert.Equal(80, a.GetInteger("BrojAnimacije"));
        Engine.Run(1.05f);
        Assert.Equal(90, a.GetInteger("BrojAnimacije"));
        Engine.Run(1.05f);
        Assert.Equal(80, a.GetInteger("BrojAnimacije"));
    }
}
