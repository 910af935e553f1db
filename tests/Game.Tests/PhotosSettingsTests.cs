/*
 * Tests the photo, gallery, language, about/rate/update, save-slot, cloud-save, colouring and
 * notice screens over one shared base scene. Each test adds its own screens in BuildBase's
 * callback; dialogs must be made there with Dijalog to be handed to the dialog controller. Taps go
 * through the single camera, which sees buttons placed at z 5. Requests sent to the phone side are
 * read back from Telefon.Zahtevi, newest last, and photo and save files are written under dataDir.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ArabicSupport;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Photos and galleries, language, about/rate/update, save slots, cloud save, colouring pages, small notices.
public class PhotosSettingsTests : GameTest
{
    Camera cam;
    Komunikacija kom;
    KontrolaProtokaKrozEkrane protok;
    List<GameObject> dijalozi;
    ScreenShotKontroler slikanje;
    /// <summary>
    /// Static so the static Gallery helper can give the galleries the sounds made by the latest
    /// BuildBase.
    /// </summary>
    static KontrolaZvuka zvuk;

    // What the screens here reach: the camera, Komunikacija with its save and update parts, the sounds, GooglePlay,
    // the room photo taker and the screen flow with its dialogs (those made with Dijalog).
    void BuildBase(Action more)
    {
        Build(() =>
        {
            cam = MakeCamera();
            GameObject k = Make("Komunikacija");
            kom = Add<Komunikacija>(k);
            Add<SaveLoadControll>(k);
            Add<ForcedUpdateHelper>(k, f => f.verzijaUProdavnici = "2.0");
            zvuk = MakeSounds(4);
            Add<GPlaySkripta>(Make("GooglePlay"));
            protok = MakeFlow(p => p.prethodnaSoba = Make("Soba"));
            // The photo taker's HUD camera object is checked to be active again after a photo is
            // taken.
            slikanje = Add<ScreenShotKontroler>(Make("Slikanje"), s => { s.slika = Make("Slika"); s.MaterijalSlike = new Material(); s.HudKamera = Make("HudKamera"); s.DugmiciDnevnaZagasenje = new[] { Make("DugmeSoba") }; s.kontrolaProtoka = protok; });
            dijalozi = new List<GameObject>();
            more();
            // This must follow more(): only dialogs created by then are in the controller's list.
            protok.kontrolaDijaloga.dijaloziSvi = dijalozi.ToArray();
        });
        // One frame runs Start; the room photo taker makes its photos folder then, which
        // PhotosWithGap needs.
        Engine.Frame();
    }

    /// <summary>
    /// Dialogs start inactive and are collected for the dialog controller.
    /// </summary>
    GameObject Dijalog(string name) { GameObject d = Make(name, null, false); dijalozi.Add(d); return d; }
    static GameObject Dugme(string name, Transform parent, float x, float y) { return MakeButton(name, new Vector3(x, y, 5), parent); }
    void TapName(string name) { Tap(GameObject.Find(name), cam); }
    /// <summary>
    /// Returns null when no request has been made.
    /// </summary>
    static string Zahtev() { return Telefon.Zahtevi.LastOrDefault(); }

    // The photos folder the room photo taker made at Start, with photos 1, 2 and 4 (3 is a gap).
    string PhotosWithGap()
    {
        // Single throws unless exactly one folder exists.
        string folder = Directory.GetDirectories(dataDir).Single();
        // Photo 3 is never written, so browsing has to skip a missing number.
        foreach (int n in new[] { 1, 2, 4 }) File.WriteAllBytes(Path.Combine(folder, "Photo0" + n + ".png"), new Texture2D(4, 2).EncodeToPNG());
        // The count is set to the highest number, 4, not to the three files present.
        PlayerPrefs.SetInt("brojka", 4);
        return folder;
    }

    // ---- Take a photo ----
    [Fact]
    public void PhotoIsWrittenNumberedCountedGalleryToldAndShareOpens()
    {
        GameObject prazna = null;
        BuildBase(() =>
        {
            protok.shareEkran = Make("ShareEkran", null, false);
            prazna = protok.praznaGalerijaDijalog = Dijalog("PraznaGalerija");
            Add<MisijeGlavnaKontrola>(Make("Misije"), m =>
            {
                m.spisakZadataka = new MisijeGlavnaKontrola.ZadaciFinalno();
                m.spisakZadataka.Add(new MisijeGlavnaKontrola.Zadaci { ime_zadatka = "m46", idZadatka = MisijeGlavnaKontrola.imeZadatka.Mission46_Take_a_picture_of_your_pet_in_5_different_outfits, viseIstihZadataka = true, brojMisijaKojeTrebaIzvrsiti = 5, aktivnaMisija = true });
                m.spisakZadataka.Add(new MisijeGlavnaKontrola.Zadaci { ime_zadatka = "m53", idZadatka = MisijeGlavnaKontrola.imeZadatka.Mission53_Take_a_picture_of_your_pet_in_10_different_outfits, viseIstihZadataka = true, brojMisijaKojeTrebaIzvrsiti = 10, aktivnaMisija = true });
            });
        });
        // With no photo taken yet, opening the gallery shows the empty-gallery dialog.
        slikanje.Galerija();
        Assert.True(prazna.activeSelf);

        slikanje.Slikaj();
        // One second lets the capture finish writing the file.
        Engine.Run(1f);
        // The first photo gets number 1, and the count becomes 1.
        string foto = Directory.GetFiles(dataDir, "Photo01.png", SearchOption.AllDirectories).Single();
        Assert.Equal(1, PlayerPrefs.GetInt("brojka"));
        // Both outfit missions are active; m46 counts its first photo.
        Assert.Equal(1, PlayerPrefs.GetInt("m46"));
        // The gallery refresh request carries the full path of the written file.
        Assert.Equal("OsveziGaleriju:" + foto, Zahtev());
        Assert.True(protok.shareEkran.activeSelf);
        Assert.False(prazna.activeSelf);
        Assert.True(slikanje.HudKamera.activeSelf);
        // The captured texture is as wide as the screen.
        Assert.Equal(Screen.width, slikanje.MaterijalSlike.mainTexture.width);

        // A second photo is numbered 2.
        slikanje.Slikaj();
        Engine.Run(1f);
        Assert.Equal(2, PlayerPrefs.GetInt("brojka"));
        Assert.Single(Directory.GetFiles(dataDir, "Photo02.png", SearchOption.AllDirectories));
    }

    // ---- Galleries ----
    // Gallery buttons in a row at y = 3, the delete dialog's at y = -3.
    static void GalleryButtons(GameObject g, params string[] names)
    {
        // The buttons sit at x −5, −3.8, −2.6, … along y 3, in front of the camera.
        for (int i = 0; i < names.Length; i++) Dugme(names[i], g.transform, i * 1.2f - 5f, 3);
    }
    static T Gallery<T>(GameObject g) where T : Component
    {
        return Add<T>(g, s =>
        {
            // One material serves both matGlavni1 and matGlavni, because a gallery has one or the
            // other.
            Material m1 = new Material(), m2 = new Material();
            GameObject s1 = Make("Slika1", g.transform), s2 = Make("Slika2", g.transform);
            Animator a1 = Add<Animator>(s1), a2 = Add<Animator>(s2);
            GameObject levo = Make("Levo", g.transform), desno = Make("Desno", g.transform);
            foreach (string f in new[] { "matGlavni1", "matGlavni" }) Set(s, f, m1);
            Set(s, "matGlavni2", m2); Set(s, "anim1Slika", a1); Set(s, "anim2Slika", a2);
            Set(s, "slika1", s1); Set(s, "slika", s1); Set(s, "slika2", s2);
            Set(s, "StrelicaLevo", levo); Set(s, "StrelicaDesno", desno);
            Set(s, "HudCamera", Camera.main);
            Set(s, "kontrolaZvuka", zvuk);
            Set(s, "kojiZvuk", zvuk);
        });
    }
    // The three galleries share their inspector fields' names but not a type, so they are set by name.
    static void Set(object o, string field, object value)
    {
        // GetField finds only public instance fields here; names a class lacks return null and are
        // skipped, so one setup fits all three galleries.
        var f = o.GetType().GetField(field);
        if (f != null) f.SetValue(o, value);
    }

    /// <summary>
    /// Starting on the newest photo, 4, one step left skips the gap and reaches 2, which
    /// default-share sends. Two more left steps wrap 2 → 1 → 4 for the face share. One step right
    /// wraps 4 → 1, which is deleted.
    /// </summary>
    void BrowseDeleteShare(Func<GameObject> deleteYes, string folder)
    {
        TapName("StrelicaLevoDugme");
        TapName("DefaultDugme");
        // The share request is sent only after a short delay, so 0.6 s passes first.
        Engine.Run(0.6f);
        Assert.EndsWith("Photo02.png", Zahtev());
        TapName("StrelicaLevoDugme");
        TapName("StrelicaLevoDugme");
        TapName("FaceDugme");
        Engine.Run(0.6f);
        Assert.Equal("FaceShareSlike:" + Path.Combine(folder, "Photo04.png"), Zahtev());
        TapName("StrelicaDesnoDugme");
        TapName("DeleteDugme");
        // deleteYes checks the confirm dialog and returns its yes button, or null where the
        // gallery deletes at once.
        GameObject yes = deleteYes();
        if (yes != null) Tap(yes, cam);
        Assert.False(File.Exists(Path.Combine(folder, "Photo01.png")));
        // Only the photo on view is deleted.
        Assert.True(File.Exists(Path.Combine(folder, "Photo02.png")));
    }

    [Fact]
    public void RoomGalleryBrowsesSkippingGapsDeletesAfterConfirmingSharesAndCloses()
    {
        GameObject share = null, delete = null;
        BuildBase(() =>
        {
            share = protok.shareEkran = Make("ShareEkran", null, false);
            protok.ekrani = new[] { share };
            GalleryButtons(share, "StrelicaLevoDugme", "StrelicaDesnoDugme", "xDugme", "DeleteDugme", "FaceDugme", "DefaultDugme");
            ShareScreenController g = Gallery<ShareScreenController>(share);
            g.kontrolaProtoka = protok;
            delete = protok.deletePhotoDijalog = Dijalog("DeletePhoto");
            Dugme("YesDugme", delete.transform, 0, -3);
            Add<DeletePhotoDialog>(delete, d => { d.HudCamera = cam; d.kojiZvuk = zvuk; d.kontrolaProtoka = protok; d.shareControll = g; });
        });
        string folder = PhotosWithGap();
        // Opening through the flow, then one frame so the gallery starts and lists the photos.
        protok.UpaliShare();
        Engine.Frame();
        // Photo 1 still exists while the confirm dialog is open and is deleted only after yes.
        BrowseDeleteShare(() => { Assert.True(delete.activeSelf); Assert.True(File.Exists(Path.Combine(folder, "Photo01.png"))); return delete.transform.Find("YesDugme").gameObject; }, folder);
        Assert.False(delete.activeSelf);
        TapName("xDugme");
        Assert.False(share.activeSelf);
    }

    [Fact]
    public void MakeupGalleryDeletesAfterConfirmingAndClosesItself()
    {
        GameObject share = null, delete = null, sminkanje = null;
        BuildBase(() =>
        {
            sminkanje = Make("SminkanjeSve");
            share = Make("ShareSminkanje", null, false);
            GalleryButtons(share, "StrelicaLevoDugme", "StrelicaDesnoDugme", "xDugme", "DeleteDugme", "FaceDugme", "DefaultDugme");
            delete = Make("DeleteSminkanje", null, false);
            ShareScreenControllerSminkanje g = Gallery<ShareScreenControllerSminkanje>(share);
            g.deleteDijalog = delete; g.sminkanjeSve = sminkanje;
            Dugme("YesDugme", delete.transform, 0, -3);
            Add<DeletePhotoDialogSminkanje>(delete, d => { d.HudCamera = cam; d.kojiZvuk = zvuk; d.shareControll = g; });
        });
        string folder = PhotosWithGap();
        share.SetActive(true);
        Engine.Frame();
        // Opening the makeup gallery hides SminkanjeSve; closing it shows SminkanjeSve again.
        Assert.False(sminkanje.activeSelf);
        BrowseDeleteShare(() => { Assert.True(delete.activeSelf); return delete.transform.Find("YesDugme").gameObject; }, folder);
        Assert.False(delete.activeSelf);
        TapName("xDugme");
        Assert.False(share.activeSelf);
        Assert.True(sminkanje.activeSelf);
    }

    [Fact]
    public void OtherScenesGalleryDeletesAtOnceAndClosesThroughThePhotoTaker()
    {
        GameObject share = null;
        ScreenShotKontrolerDrugeScene taker = null;
        BuildBase(() =>
        {
            share = Make("7ShareSlikeEkran", null, false);
            GalleryButtons(share, "StrelicaLevoDugme", "StrelicaDesnoDugme", "xDugmeShare", "DeleteDugme", "FaceDugme", "DefaultDugme");
            taker = Add<ScreenShotKontrolerDrugeScene>(Make("TakeScreenShotDrugeScene"), t => { t.shareEkran = share; t.sakrijNaSlici = new GameObject[0]; t.slika = Make("SlikaDruge"); t.MaterijalSlike = new Material(); });
            Gallery<ShareSlikeEkranDrugeScene>(share).screenShotKontorola = taker;
        });
        string folder = PhotosWithGap();
        // With the count at 4, the next photo is numbered 5 and the gallery opens after it.
        GameObject.Find("TakeScreenShotDrugeScene").SendMessage("Slikaj");
        Engine.Run(1f);
        Assert.True(File.Exists(Path.Combine(folder, "Photo05.png")));
        Assert.True(share.activeSelf);
        // Removing photo 5, resetting the count and reopening gives the same three photos as the
        // other galleries.
        File.Delete(Path.Combine(folder, "Photo05.png"));
        PlayerPrefs.SetInt("brojka", 4);
        share.SetActive(false);
        share.SetActive(true);
        // null: this gallery deletes without a confirm dialog.
        BrowseDeleteShare(() => null, folder);
        TapName("xDugmeShare");
        Assert.False(share.activeSelf);
    }

    // ---- Language ----
    [Fact]
    public void FlagTapSavesLanguageAndLabelsTakeItsTextsAndFonts()
    {
        GameObject jezik = null;
        // Two distinct fonts let the test tell which one each label receives.
        Font paramec = new Font("Paramec"), standard = new Font("Standard");
        Text[] labele = null;
        BuildBase(() =>
        {
            SettingsScreenController settings = Add<SettingsScreenController>(Make("Settings"));
            GameObject slotovi = Make("Slotovi");
            labele = Enumerable.Range(0, 2).Select(i =>
            {
                GameObject red = Make("Red" + i, slotovi.transform);
                Make("A", red.transform); Make("B", red.transform);
                // The label is each row's third child, after A and B.
                return Add<Text>(Make("Labela", red.transform));
            }).ToArray();
            Add<LokalizujDane>(slotovi, l => { l.texts = new LokalizujDane.TextElementList(); l.ParamecFont = paramec; l.StandardFont = standard; l.thaiFont = new Font(); });
            jezik = Dijalog("JezikDijalog");
            // Seven flags at x −3 to 3; the test uses 6 for Arabic and 2 for Spanish.
            GameObject[] zastave = Enumerable.Range(0, 7).Select(i => { GameObject z = Dugme("JezikDugme" + i, jezik.transform, i - 3, 0); z.AddComponent<SpriteRenderer>(); return z; }).ToArray();
            Add<JezikDijalog>(jezik, j => { j.kontrolaProtoka = protok; j.kontrolaZvuka = zvuk; j.HudCamera = cam; j.Obelezivac = Make("Obelezivac").transform; j.zastaveDrzava = zastave; j.Providna = Color.clear; j.Neprovidna = Color.white; j.settingsScreenController = settings; });
        });
        // Before any choice, the labels show the English slot texts in the Paramec font.
        Assert.Equal(new[] { "Slot 1", "Slot 2" }, labele.Select(t => t.text));
        Assert.Same(paramec, labele[0].font);

        jezik.SetActive(true);
        // The selected flag is opaque white and the others are clear.
        Assert.Equal(Color.white, GameObject.Find("JezikDugme0").GetComponent<SpriteRenderer>().color);
        TapName("JezikDugme6");
        Assert.Equal("Arapski", PlayerPrefs.GetString("jezik"));
        Assert.Equal(Color.white, GameObject.Find("JezikDugme6").GetComponent<SpriteRenderer>().color);
        Assert.Equal(Color.clear, GameObject.Find("JezikDugme0").GetComponent<SpriteRenderer>().color);
        // The Arabic text is passed through ArabicFixer, and the label switches to the standard
        // font.
        Assert.Equal(ArabicFixer.Fix("خانة 2"), labele[1].text);
        Assert.Same(standard, labele[1].font);

        xmlParserText parser = Add<xmlParserText>(Make("Parser"));
        // The parser reads the saved language on each call, so the same id gives English once the
        // key is changed.
        Assert.Equal(ArabicFixer.Fix("لعبة"), parser.VratiMiTekst(358));
        PlayerPrefs.SetString("jezik", "Engleski");
        Assert.Equal("Pet Game", parser.VratiMiTekst(358));
        Assert.Equal("Flower\nWall", parser.VratiMiTekstItems(2));
        Assert.Equal("Level up 3 times", parser.VratiMiTekstMisije(3));
        // For this mission the text is the same with or without line breaks.
        Assert.Equal("Level up 3 times", parser.VratiMiTekstMisijeBezEntera(3));
        Assert.Equal(1f, parser.VratiVelicinu(358));

        TapName("JezikDugme2");   // Spanish: each part reads that language's own files
        Assert.Equal("Espacio 2", labele[1].text);
        Assert.Equal("Sube de nivel 3 veces", parser.VratiMiTekstMisije(3));
        Assert.Equal("Pared lisa", parser.VratiMiTekstItems(0));
        TextMesh[] boje = null;
        Build(() =>
        {
            // The colour texts are created after the switch to Spanish, and one frame later they
            // show the Spanish score label.
            boje = Enumerable.Range(0, 12).Select(i => { GameObject t = Make("Boja" + i); t.AddComponent<MeshRenderer>(); return t.AddComponent<TextMesh>(); }).ToArray();
            Add<XMLMiniTapTheColor>(Make("TapTheColor"), x => x.Tekstovi = boje);
        });
        Engine.Frame();
        Assert.Equal("Puntuación", boje[0].text);

        Key(KeyCode.Escape);
        // Escape closes the language dialog.
        Assert.False(jezik.activeSelf);
    }

    // ---- About, rate dialog, update prompt ----
    [Fact]
    public void AboutScreenLinksOpenAddressesOrAskThePhoneAndCloseGoesBack()
    {
        GameObject about = null, legal = null;
        AboutDeveloper a = null;
        BuildBase(() =>
        {
            legal = protok.legalSupportDijalog = Dijalog("LegalSupport");
            about = Dijalog("About");
            string[] dugmad = { "WebDugme", "FacebookDugme", "RateUsDugme", "ShareDugme", "UpdateDugme", "MailDugme", "MoreGamesDugme", "CloseDuggme" };
            for (int i = 0; i < dugmad.Length; i++) Dugme(dugmad[i], about.transform, i - 4, 2);
            a = Add<AboutDeveloper>(about, d => { d.HudCamera = cam; d.kontrolaProtoka = protok; d.MoreGamesDugme = about.transform.Find("MoreGamesDugme").gameObject; d.rateUsDugme = about.transform.Find("RateUsDugme").gameObject; d.updateDugmeDostupno = Make("UpdateDa", about.transform); d.updateDugmeNeDostupno = Make("UpdateNe", about.transform); });
        });
        about.SetActive(true);
        // Before any rating, with store version 2.0 treated as newer, the rate button and the
        // update-available button are shown.
        Assert.True(a.rateUsDugme.activeSelf && a.updateDugmeDostupno.activeSelf && !a.updateDugmeNeDostupno.activeSelf);
        TapName("WebDugme");
        TapName("FacebookDugme");
        // Only the two web buttons open addresses; the others send requests to the phone side.
        Assert.Equal(new[] { "https://www.examplestudio.example/", "https://www.facebook.com/examplestudiogames/" }, Application.openedUrls);
        var asked = new List<string>();
        foreach (string d in new[] { "RateUsDugme", "ShareDugme", "UpdateDugme", "MailDugme", "MoreGamesDugme" }) { TapName(d); asked.Add(Zahtev()); }
        // The update button sends the same RateUS request as the rate button.
        Assert.Equal(new[] { "RateUS", "DefaultShareSlikeIzSharePonude", "RateUS", "ContactUs", "MoreGames" }.Select(f => "RazneFunkcije:" + f), asked);
        TapName("CloseDuggme");
        Assert.False(about.activeSelf);
        // Closing About goes back to the legal/support dialog.
        Assert.True(legal.activeSelf);

        // After rating, and with store version 1.0, reopening hides the rate button, moves
        // more-games to x 0 and shows no update.
        PlayerPrefs.SetInt("Rejtovao", 1);
        GameObject.Find("Komunikacija").GetComponent<ForcedUpdateHelper>().verzijaUProdavnici = "1.0";
        about.SetActive(true);
        Assert.False(a.rateUsDugme.activeSelf);
        Assert.Equal(0f, a.MoreGamesDugme.transform.localPosition.x);
        Assert.True(a.updateDugmeNeDostupno.activeSelf);
        Key(KeyCode.Escape);
        Assert.False(about.activeSelf);
    }

    [Fact]
    public void RateDialogShowsStoreTextsAndOkRatesWhileUpdatePromptSendsToTheStore()
    {
        GameObject rate = null, update = null;
        NoviRateDijalog r = null;
        Animator slide = null;
        BuildBase(() =>
        {
            GameObject parser = Make("XmlParser");
            Add<xmlParserKojiVracaTekst>(parser);
            Add<WrapText>(parser);
            rate = Dijalog("RateDijalog");
            Dugme("OkDugme", rate.transform, 0, 0);
            Add<xmlParserUIText>(rate);
            r = Add<NoviRateDijalog>(rate, d => { d.HudCamera = cam; d.kontrolaProtoka = protok; d.kojiZvuk = zvuk; d.xmlParser = parser.GetComponent<xmlParserKojiVracaTekst>(); d.textIgre = Add<TextMesh>(Make("TextIgre", rate.transform)); d.textIgre2 = Add<Text>(Make("TextIgre2", rate.transform)); d.verzijaA = Make("A", rate.transform); d.verzijaB = Make("B", rate.transform); });
            update = Dijalog("Update");
            Dugme("DugmeUpdateGame", update.transform, 2, 0);
            slide = Add<Animator>(update);
            Add<SoftwareCheck>(update, s => { s.HudCamera = cam; s.kontrolaProtoka = protok; s.dijalogSlideAnim = slide; });
        });
        rate.SetActive(true);
        // The texts come from the parser, and version B is the one shown.
        Assert.Equal("Do you like Pet Game? Rate it\non Google Play!", r.textIgre.text);
        Assert.Equal("Give us 5 stars on Google Play", r.textIgre2.text);
        Assert.True(r.verzijaB.activeSelf && !r.verzijaA.activeSelf);
        TapName("OkDugme");
        Assert.Equal("RazneFunkcije:RateUS", Zahtev());
        Assert.False(rate.activeSelf);

        update.SetActive(true);
        // Opening the update prompt lowers it through the slide flag.
        Assert.True(slide.GetBool("DijalogSpusten"));
        TapName("DugmeUpdateGame");
        // The update button sends a second RateUS request and clears the flag, and the prompt
        // closes about a second later.
        Assert.Equal(2, Telefon.Zahtevi.Count(z => z == "RazneFunkcije:RateUS"));
        Assert.False(slide.GetBool("DijalogSpusten"));
        Engine.Run(1.1f);
        Assert.False(update.activeSelf);
    }

    // ---- Save slots ----
    [Fact]
    public void SaveScreenListsSlotsSavesNewOverwritesAfterAskingAndLoadScreenLoadsAfterConfirming()
    {
        GameObject save = null, over = null, load = null, sure = null;
        SaveGameEkran s = null;
        LoadGameEkran l = null;
        // Makes ten Text objects named n0 to n9 under parent p, one for each slot row.
        Func<GameObject, string, Text[]> texts = (p, n) => Enumerable.Range(0, 10).Select(i => Add<Text>(Make(n + i, p.transform))).ToArray();
        BuildBase(() =>
        {
            save = protok.saveGameEkran = Dijalog("SaveEkran");
            GameObject[] redovi = Enumerable.Range(0, 10).Select(i => Make("Red" + i, save.transform)).ToArray();
            s = Add<SaveGameEkran>(save, e =>
            {
                e.HudCamera = cam; e.kontrolaProtoka = protok;
                // In row i (at y 4 − i), the filled-slot button sits at x −4 and the empty-slot
                // button at x −2.
                e.Slotovi = redovi.Select((r, i) => Dugme("Dugme" + (i + 1), r.transform, -4, 4 - i)).ToArray();
                e.SlotoviPrazni = redovi.Select((r, i) => Dugme("EmptyDugme" + (i + 1), r.transform, -2, 4 - i)).ToArray();
                e.imenaUredjaja = texts(save, "Ime"); e.level = texts(save, "Level"); e.brojKoina = texts(save, "Koini"); e.brojDijamanata = texts(save, "Dijamanti"); e.vreme = texts(save, "Vreme");
            });
            over = protok.overwriteDijalog = Dijalog("OverWrite");
            Dugme("YesDugme", over.transform, 3, 0);
            Add<OverWriteDijalog>(over, o => { o.HudCamera = cam; o.kontrolaProtoka = protok; o.SaveGameSkripta = s; });
            load = Dijalog("LoadEkran");
            sure = protok.areYouSureDijalog = Dijalog("AreYouSure");
            l = Add<LoadGameEkran>(load, e =>
            {
                e.HudCamera = cam; e.kontrolaProtoka = protok;
                e.Slotovi = Enumerable.Range(0, 10).Select(i => Dugme("Dugme" + (i + 1), load.transform, 0, 4 - i)).ToArray();
                e.imenaUredjaja = texts(load, "Ime"); e.level = texts(load, "Level"); e.brojKoina = texts(load, "Koini"); e.brojDijamanata = texts(load, "Dijamanti"); e.vreme = texts(load, "Vreme");
            });
        });
        Konstante.level = 3; Konstante.brojKoina = 120; Konstante.brojDijamanata = 7;
        // Level 3, 120 coins and 7 diamonds become slot 1's row.
        GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().AutoSave();   // as the level-up screen closes: slot 1

        protok.UpaliSaveGameEkran();
        Assert.True(s.Slotovi[0].activeSelf && !s.SlotoviPrazni[0].activeSelf);
        Assert.True(s.SlotoviPrazni[1].activeSelf && !s.Slotovi[1].activeSelf);
        // Only one empty slot is offered: slot 2 shows its empty button, and slot 3's whole row is
        // hidden.
        Assert.False(s.Slotovi[2].transform.parent.gameObject.activeSelf);
        Assert.Equal(new[] { SystemInfo.deviceName, "3", "120", "7" }, new[] { s.imenaUredjaja[0].text, s.level[0].text, s.brojKoina[0].text, s.brojDijamanata[0].text });

        Konstante.brojKoina = 200;
        TapName("EmptyDugme2");
        // Saving to slot 2 writes playerInfo2.dat and keys ending in 2; the time text holds " @ ".
        Assert.True(File.Exists(Path.Combine(dataDir, "playerInfo2.dat")));
        Assert.Equal("200", PlayerPrefs.GetString("brojKoinaZaLoadSave2"));
        Assert.Contains(" @ ", PlayerPrefs.GetString("VremeCuvanja2"));
        // The next empty slot's row appears.
        Assert.True(s.Slotovi[1].activeSelf && s.SlotoviPrazni[2].activeSelf);
        Assert.Equal("200", s.brojKoina[1].text);

        TapName("Dugme2");
        // Tapping a filled slot asks before overwriting and hides the save screen.
        Assert.True(over.activeSelf);
        Assert.False(save.activeSelf);
        Konstante.brojKoina = 300;
        // Yes saves the current 300 coins over slot 2 and returns to the save screen.
        TapName("YesDugme");
        Assert.Equal("300", PlayerPrefs.GetString("brojKoinaZaLoadSave2"));
        Assert.True(save.activeSelf && !over.activeSelf);

        protok.UgasiSveDijaloge();
        load.SetActive(true);
        // The load screen lists only the filled slots.
        Assert.True(l.Slotovi[0].activeSelf && l.Slotovi[1].activeSelf && !l.Slotovi[2].activeSelf);
        Assert.Equal("300", l.brojKoina[1].text);
        TapName("Dugme1");
        Assert.True(sure.activeSelf);
        // Tapping a slot only asks for confirmation and loads nothing yet.
        Assert.Equal(300, Konstante.brojKoina);
        l.UcitajProgress();
        // UcitajProgress loads slot 1 into Konstante and PlayerPrefs.
        Assert.Equal(120, Konstante.brojKoina);
        Assert.Equal(3, Konstante.level);
        Assert.Equal(120, PlayerPrefs.GetInt("brojKoina"));
        Assert.Equal(3, PlayerPrefs.GetInt("level"));   // read by LevelKontroler at the next start
    }

    // ---- Cloud save ----
    [Fact]
    public void CloudSaveSignsInFirstThenLoadRestores()
    {
        GameObject dijalog = null;
        SaveLoadDijalog d = null;
        BuildBase(() =>
        {
            dijalog = Dijalog("SaveLoad");
            Dugme("SaveDugme", dijalog.transform, -2, 0);
            Dugme("LoadDugme", dijalog.transform, 0, 0);
            Dugme("xDugme", dijalog.transform, 2, 0);
            d = Add<SaveLoadDijalog>(dijalog, s => { s.HudCamera = cam; s.kontrolaProtoka = protok; s.loadDugme = dijalog.transform.Find("LoadDugme").gameObject; s.loadDugmeNeAktivno = Make("LoadNe", dijalog.transform); s.loaderCekanje = Make("Loader", dijalog.transform, false); });
        });
        dijalog.SetActive(true);
        // Loading is disabled until the player has signed in.
        Assert.False(d.loadDugme.activeSelf);
        Assert.True(d.loadDugmeNeAktivno.activeSelf);

        Konstante.level = 4; Konstante.brojKoina = 50; Konstante.brojDijamanata = 2;
        TapName("SaveDugme");
        // Save signs in first; afterwards the load button is enabled and the wait loader is
        // hidden.
        Assert.True(Konstante.prijavljenNaGoogle);
        Assert.True(d.loadDugme.activeSelf && !d.loadDugmeNeAktivno.activeSelf);
        Assert.False(d.loaderCekanje.activeSelf);

        Konstante.brojKoina = 9;
        TapName("LoadDugme");
        // Load restores the values saved, not the 9 coins set after the save.
        Assert.Equal(50, Konstante.brojKoina);
        Assert.Equal(4, Konstante.level);
        TapName("xDugme");
        Assert.False(dijalog.activeSelf);
    }

    // ---- Colouring pages ----
    [Fact]
    public void ColouringResetAskedLowMemoryClosedAndBridgeForwards()
    {
        GameObject sure = null, low = null, coins = null, mainCam = null, lista = null;
        PaintScreen paint = null;
        CommunicationColoringPages bridge = null;
        BuildBase(() =>
        {
            sure = Make("AreYouSure", null, false);
            low = Make("LowMemory", null, false);
            DialogsControl dc = Add<DialogsControl>(Make("DialogsControl"), c => { c.dialogs = new[] { sure, low }; c.rectScrol = new ScrollRect[0]; });
            Dugme("YesButton", sure.transform, 0, 0);
            Dugme("OkButton", low.transform, 0, 0);
            coins = Make("CoinsHolder"); mainCam = Make("MainCam");
            GameObject sounds = Make("Sounds");
            Add<SoundControl>(sounds, z => z.Sounds = new[] { sounds.AddComponent<AudioSource>() });
            paint = Add<PaintScreen>(Make("PaintScreen"), p => { p.paintedImage = new Texture2D(2, 2); p.originalImage = new Texture2D(2, 2); });
            Add<AreYouSureDialog>(sure, a => { a.HudCamera = cam; a.dialogCon = dc; a.paintScreen = paint; a.coinsHolderDugme = coins; a.mainCam = mainCam; });
            Add<LowMemoDialog>(low, a => { a.HudCamera = cam; a.dialogCon = dc; });
            lista = Make("Lista", null, false);
            bridge = Add<CommunicationColoringPages>(Make("CommunicationColoringPages"), c => { c.scrControl = Add<ScreensControl>(Make("Screens"), s => s.screens = new[] { lista, Make("Strana") }); c.dialogControl = dc; c.loader = Make("Loader", null, false); });
        });
        // At start the list screen is shown and the page screen is hidden.
        Assert.True(lista.activeSelf);
        Assert.False(GameObject.Find("Strana") != null);

        // A painted pixel lets the reset be observed.
        paint.paintedImage.SetPixel(0, 0, Color.red);
        sure.SetActive(true);
        // Opening the reset dialog hides the coins holder and the main camera; yes restores them
        // and the original image.
        Assert.False(coins.activeSelf || mainCam.activeSelf);
        TapName("YesButton");
        Assert.False(sure.activeSelf);
        Assert.True(coins.activeSelf && mainCam.activeSelf);
        Assert.Equal(paint.originalImage.GetPixel(0, 0), paint.paintedImage.GetPixel(0, 0));

        low.SetActive(true);
        TapName("OkButton");
        Assert.False(low.activeSelf);

        bridge.FaceImageShare("slika.png");
        Assert.Equal("FaceShareSlike:slika.png", Zahtev());
        bridge.SaveImage("slika.png");
        Assert.Equal("OsveziGaleriju:slika.png", Zahtev());
        // The argument is not part of the request.
        bridge.InterstitialAds("x");
        Assert.Equal("Reklame:Bojanka", Zahtev());
        bridge.Toastuj("Saved");
        Assert.Equal("Toastuj:Saved", Zahtev());
    }

    // ---- Small notices ----
    [Fact]
    public void SmallNoticesCloseAsTheirButtonsSay()
    {
        GameObject error = null, music = null, volume = null, notif = null;
        BuildBase(() =>
        {
            error = Dijalog("ErrorSaving"); Dugme("OkDugme", error.transform, -3, 0);
            Add<ErrorSavingGame>(error, d => { d.HudCamera = cam; d.kontrolaProtoka = protok; });
            music = Dijalog("Music"); Dugme("xDugmeMusicDijalog", music.transform, -1, 0);
            Add<WelcomeToMusicDijalogController>(music, d => { d.HudCamera = cam; d.kontrolaProtoka = protok; d.kontrolaZvuka = zvuk; });
            volume = Dijalog("Volume"); Dugme("OkDugme", volume.transform, 1, 0);
            Add<VolumeAndoridDijalog>(volume, d => { d.HudCamera = cam; d.kontrolaProtoka = protok; d.kojiZvuk = zvuk; });
            notif = Make("Notif", null, false); Dugme("xDugme", notif.transform, 3, 0);
            Add<notifPermisijaDijalog>(notif, d => { d.HudCamera = cam; d.kontrolaProtoka = protok; });
        });
        // For each notice, opening it sets dialogActive, and tapping its first child, its only
        // button, closes it and clears the flag.
        foreach (GameObject d in new[] { error, music, volume, notif })
        {
            d.SetActive(true);
            Assert.True(Konstante.dialogActive);
            Tap(d.transform.GetChild(0).gameObject, cam);
            Assert.False(d.activeSelf);
            Assert.False(Konstante.dialogActive);
        }
        // Closing the notification dialog records that it has been shown.
        Assert.Equal("sss", PlayerPrefs.GetString("NotifDijalogPrikazan"));
    }
}
