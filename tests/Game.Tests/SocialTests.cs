/*
 * Tests the social features against the FB.StandIn and FirebaseDatabase.StandIn services.
 * BuildSocial registers the friend panel prefab and builds the flow, the dialog list, the database
 * object and a dressable model around one FacebookSve; Dialog<T> adds a wired dialog to that flow
 * afterwards. Tests then log in and out, read friend panels from the holder by child index and
 * compare database paths through Procitaj. They also check requests, PlayerPrefs keys and the coin
 * and diamond totals. The last test builds the shop scene and the code-sharing panels instead.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Facebook.Unity;
using Firebase.Database;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SocialTests : EconomyTestBase
{
    KontrolaProtokaKrozEkrane flow;
    KontrolaDijaloga dijalozi;
    FacebookSve fb;
    Transform holder;
    DressCharacter model;

    // The friend panel prefab: button, name, picture, frame, level.
    static GameObject Avatar()
    {
        GameObject p = Make("FacebookAvatar");
        p.AddComponent<RectTransform>();
        Make("Dugme", p.transform);
        Add<Text>(Make("Ime", Make("ImeHolder", p.transform).transform));
        Add<Image>(Make("Slika", Make("SlikaHolder", p.transform).transform));
        Make("Okvir", p.transform);
        Transform level = Make("LevelHolder", p.transform).transform;
        Make("LevelIkona", level);
        Add<Text>(Make("Level", level));
        return p;
    }

    // The main scene's flow and social panel on one object, the database, and a character with six categories of three.
    void BuildSocial()
    {
        Resources.RegisterPrefab("FacebookPolje/FacebookAvatar", Avatar);
        Build(() =>
        {
            Base();
            Make("Firebase").AddComponent<FirebaseSve>();
            dijalozi = Make("Dijalozi").AddComponent<KontrolaDijaloga>();
            // Sve3D starts inactive and the dialog list starts empty; Dialog<T> appends to it.
            dijalozi.sve3D = Make("Sve3D", null, false);
            dijalozi.dijaloziSvi = new GameObject[0];
            GameObject go = Make("Facebook");
            flow = Wire(go.AddComponent<KontrolaProtokaKrozEkrane>(), dijalozi);
            model = Make("Model").AddComponent<DressCharacter>();
            // Six categories with three elements each; tipOtklj holds three default DayType
            // values. A data string such as 1#0#2#1#0#1 picks one element index per category.
            model.kategorije = Enumerable.Range(0, 6).Select(k => new DressCharacter.KategorijaElemenata
            {
                elementi = Enumerable.Range(0, 3).Select(e => Make("Element" + k + e, model.transform)).ToArray(),
                tipOtklj = new Konstante.DayType[3],
            }).ToArray();
            holder = Make("FacebookHolder").transform;
            fb = go.AddComponent<FacebookSve>();
            fb.facebookHolder = holder;
            // The invite button starts as the holder's only child; logout must leave it there and
            // login must keep it last.
            fb.inviteScrollDugme = Make("InviteDugme", holder).transform;
            Wire(fb, model);
        });
        // One frame lets startup run before a test logs in.
        Engine.Frame();
    }

    // A dialog in the flow's dialog list, with its buttons.
    T Dialog<T>(string name, params string[] dugmici) where T : Component
    {
        T d = null;
        Build(() =>
        {
            d = Wire(Make(name).AddComponent<T>(), cam, zvuk, wallet, flow);
            // A new array is built from the old one plus this dialog, so dialogs added earlier
            // stay in the list.
            dijalozi.dijaloziSvi = dijalozi.dijaloziSvi.Concat(new[] { d.gameObject }).ToArray();
            foreach (string b in dugmici) Btn(b, d);
        });
        // One frame runs the dialog's startup before the test inspects it.
        Engine.Frame();
        return d;
    }

    /// <summary>
    /// Blocks on the read through Result and returns the stored value; tests compare it with null
    /// for a path that holds nothing, and a stored int comes back as a long.
    /// </summary>
    static object Procitaj(string putanja) { return FirebaseDatabase.DefaultInstance.GetReference(putanja).GetValueAsync().Result.Value; }

    [Fact]
    public void SocialDiamondBadgeShowsUntilTheFirstLoginAndLoginAndLogoutRefreshTheFlow()
    {
        FB.StandIn.Account = new FB.StandIn.Person("100", "Ana Test");
        BuildSocial();
        facebookDijamanti badge = Dialog<facebookDijamanti>("Badge");
        // Before any login the badge shows its diamonds and the flow shows the logged-out object.
        Assert.True(badge.dijamanti.activeSelf);
        Assert.True(flow.facebookNijeUlogovan.activeSelf && !flow.facebookUlogovan.activeSelf);

        // Login stores the user id and saves the full name under imenaPrijatelja plus the id. It
        // keeps only the first word, Ana, as SamoImeIgraca and builds two holder children: the own
        // panel and the invite button.
        fb.CallFBLogin();
        Assert.Equal("100", FacebookSve.mojFBuserID);
        Assert.Equal("Ana Test", PlayerPrefs.GetString("imenaPrijatelja100"));
        Assert.Equal("Ana", PlayerPrefs.GetString("SamoImeIgraca"));
        Assert.True(flow.facebookUlogovan.activeSelf && !flow.facebookNijeUlogovan.activeSelf);
        Assert.Equal(2, holder.childCount);
        // After a disable and enable cycle following a login, the badge hides its diamonds.
        badge.gameObject.SetActive(false);
        badge.gameObject.SetActive(true);
        Assert.False(badge.dijamanti.activeSelf);

        // Logout removes the panels but keeps the invite button in the holder; a new login again
        // puts it last.
        fb.CallFBLogout();
        Assert.True(holder.childCount == 1 && fb.inviteScrollDugme.parent == holder);
        Assert.True(flow.facebookNijeUlogovan.activeSelf && !flow.facebookUlogovan.activeSelf);
        fb.CallFBLogin();
        Assert.Equal("InviteDugme", holder.GetChild(holder.childCount - 1).name);

        // A second social object while the first lives: it removes itself and the first stays the shared one.
        GameObject drugi = null;
        Build(() => drugi = Make("Facebook2").AddComponent<FacebookSve>().gameObject);
        Engine.Frame();
        // Unity's equality treats the destroyed object as null.
        Assert.True(drugi == null);
        Assert.Same(fb, FacebookSve.facebooksve);
    }

    [Fact]
    public void SocialFriendsLevelsComeBackFromTheDatabaseAndAPanelIsBuiltPerFriend()
    {
        FB.StandIn.Account = new FB.StandIn.Person("100", "Ana Test");
        FB.StandIn.Friends.Add(new FB.StandIn.Person("200", "Bo Drug"));
        FB.StandIn.Friends.Add(new FB.StandIn.Person("300", "Cy Treci"));
        // Only friend 200 has a record; friend 300 has none and shows level 1, while the own panel
        // shows Konstante.level, 4.
        FirebaseDatabase.DefaultInstance.GetReference("Korisnici/200").SetValueAsync(new Dictionary<string, object> { { "level", 7 }, { "data", "1#0#2#1#0#1" }, { "likes", 3 }, { "dislikes", 1 } });
        Konstante.level = 4;
        BuildSocial();
        fb.CallFBLogin();

        // The holder has three panels in the order own, 200, 300, and then the invite button as
        // child 3; each button is named DugmeFacebook plus the id.
        Assert.Equal(4, holder.childCount);
        Assert.Equal("InviteDugme", holder.GetChild(3).name);
        string[] ids = { "100", "200", "300" }, names = { "Ana Test", "Bo Drug", "Cy Treci" }, levels = { "4", "7", "1" };
        for (int i = 0; i < 3; i++)
        {
            Transform panel = holder.GetChild(i);
            Assert.Equal("DugmeFacebook" + ids[i], panel.GetChild(0).name);
            Assert.Equal(names[i], panel.GetChild(1).GetChild(0).GetComponent<Text>().text);
            Assert.Equal(levels[i], panel.GetChild(4).GetChild(1).GetComponent<Text>().text);
            Assert.True(panel.GetChild(2).GetChild(0).GetComponent<Image>().enabled);
        }
        // The own panel's level Text is kept on fb as mojBrojLevelaFBText.
        Assert.Same(holder.GetChild(0).GetChild(4).GetChild(1).GetComponent<Text>(), fb.mojBrojLevelaFBText);
        // A friend's picture is written as the id plus .png under SlikeSaFacebooka in
        // persistentDataPath.
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "SlikeSaFacebooka", "300.png")));
    }

    [Fact]
    public void SocialFriendsOutfitDressesTheCharacterAndTheOwnOutfitIsUploadedWhenLoggedIn()
    {
        FB.StandIn.Account = new FB.StandIn.Person("100", "Ana Test");
        FB.StandIn.Friends.Add(new FB.StandIn.Person("200", "Bo Drug"));
        FirebaseDatabase.DefaultInstance.GetReference("Korisnici/200").SetValueAsync(new Dictionary<string, object> { { "data", "1#0#2#1#0#1" }, { "likes", 3 }, { "dislikes", 1 } });
        BuildSocial();
        // Uploading before login writes nothing, so Korisnici/100 reads null.
        fb.PosaljiNaFirebaseDresspUpPodatke("2#2#2#2#2#2");
        Assert.Null(Procitaj("Korisnici/100"));
        fb.CallFBLogin();

        Konstante.idPrikazanogPrijatelja = "200";
        // Friend 200's data 1#0#2#1#0#1 leaves exactly one element active per category, e.g.
        // category 2 shows element 2; likes 3 and dislikes 1 go to their texts.
        fb.PodesiStanjeModelaZaFbId("200");
        int[] expected = { 1, 0, 2, 1, 0, 1 };
        for (int k = 0; k < 6; k++)
            for (int e = 0; e < 3; e++)
                Assert.Equal(e == expected[k], model.kategorije[k].elementi[e].activeSelf);
        Assert.Equal("3", fb.brojLajkovaText.text);
        Assert.Equal("1", fb.brojDislajkovaText.text);

        // One's own character is dressed from the choices saved on this phone.
        PlayerPrefs.SetInt("characterActive0", 2);
        Konstante.idPrikazanogPrijatelja = "100";
        fb.PodesiStanjeModelaZaFbId("100");
        Assert.True(model.kategorije[0].elementi[2].activeSelf && !model.kategorije[0].elementi[0].activeSelf);

        Konstante.level = 9;
        // Once logged in, the upload writes the data string and the current level, 9, under the
        // own id.
        fb.PosaljiNaFirebaseDresspUpPodatke("2#1#0#0#1#0");
        Assert.Equal("2#1#0#0#1#0", Procitaj("Korisnici/100/data"));
        Assert.Equal(9L, Procitaj("Korisnici/100/level"));
    }

    [Fact]
    public void SocialLikeNotificationAppRequestsAndInvitesGoToTheSocialService()
    {
        FB.StandIn.Account = new FB.StandIn.Person("100", "Ana Test");
        BuildSocial();
        fb.CallFBLogin();
        // A like notification sends one request addressed to the liked id.
        fb.NotifikacijaLajka("200");
        Assert.Equal(new[] { "200" }, FB.StandIn.SentRequests.Single().To);

        // Only the request whose AppId is YOUR_FACEBOOK_APP_ID is logged as a like; r2, with
        // another AppId, produces no such line.
        FB.StandIn.IncomingRequests.Add(new FB.StandIn.IncomingRequest { Id = "r1", AppId = "YOUR_FACEBOOK_APP_ID", FromId = "200", FromName = "Bo Drug", Message = "m", Data = "DATA" });
        FB.StandIn.IncomingRequests.Add(new FB.StandIn.IncomingRequest { Id = "r2", AppId = "druga", FromId = "300", FromName = "Cy Treci", Message = "m", Data = "DATA" });
        fb.GetAppRequests();
        Assert.Contains(Debug.messages, m => m.Contains("lajkovao: Bo Drug"));
        Assert.DoesNotContain(Debug.messages, m => m.Contains("lajkovao: Cy Treci"));
        // Deleting r1 leaves r2 as the only incoming request.
        fb.DeleteAppRequest("r1");
        Assert.Equal("r2", FB.StandIn.IncomingRequests.Single().Id);

        // Inviting sends one invite and records the InviteFriendsFacebook key.
        fb.InviteFriends();
        Assert.Single(FB.StandIn.SentInvites);
        Assert.True(PlayerPrefs.HasKey("InviteFriendsFacebook"));
    }

    [Fact]
    public void SocialVoucherCreditsItsRewardOrShowsWhyNot()
    {
        // Each voucher record names one reward kind: koini for coins, dijamanti for diamonds.
        FirebaseDatabase.DefaultInstance.GetReference("Vauceri/POKLON").SetValueAsync(new Dictionary<string, object> { { "koini", 500 } });
        FirebaseDatabase.DefaultInstance.GetReference("Vauceri/SJAJ").SetValueAsync(new Dictionary<string, object> { { "dijamanti", 20 } });
        BuildSocial();
        vaucerDijalog d = Dialog<vaucerDijalog>("Vaucer", "OkDugme", "CollectDugme");

        // An empty code shows neither the loader nor an error.
        TapName("OkDugme");
        Assert.False(d.loaderFirebase.activeSelf || d.greskaPogresanKod.activeSelf || d.greskaFirebase.activeSelf);
        d.inputField.text = "NEMA";
        TapName("OkDugme");
        Assert.True(d.greskaPogresanKod.activeSelf && !d.loaderFirebase.activeSelf);
        // With the database offline, a known code gives the database error; with ImaNet false, the
        // dialog asks for the no-net toast.
        FirebaseDatabase.StandIn.Offline = true;
        d.inputField.text = "POKLON";
        TapName("OkDugme");
        Assert.True(d.greskaFirebase.activeSelf && !d.greskaPogresanKod.activeSelf);
        FirebaseDatabase.StandIn.Offline = false;
        Konstante.ImaNet = false;
        TapName("OkDugme");
        Assert.True(Asked("RazneFunkcije:NemaNetToast"));
        Konstante.ImaNet = true;
        // Success adds 500 to the 10000 coins the balance held, giving 10500, and switches to the
        // reward field with the coin icon and the amount text.
        TapName("OkDugme");
        Assert.Equal(10500, Konstante.brojKoina);
        Assert.True(d.dobitnoPolje.activeSelf && d.ikonicaNovcic.activeSelf && !d.poljeZaUnos.activeSelf);
        Assert.Equal("500", d.vrednostTxt.text);

        // Collect closes the dialog; reopened, SJAJ adds 20 diamonds to reach 120 and shows the
        // diamond icon instead.
        TapName("CollectDugme");
        Assert.False(d.gameObject.activeSelf);
        d.gameObject.SetActive(true);
        d.inputField.text = "SJAJ";
        TapName("OkDugme");
        Assert.Equal(120, Konstante.brojDijamanata);
        Assert.True(d.ikonicaDijamant.activeSelf && !d.ikonicaNovcic.activeSelf);
    }

    [Fact]
    public void SocialFriendCodesSwitchPanelsShowAndShareMyCodeAndCheckAnEnteredOne()
    {
        // Builds the shop scene and then a code-share root with three inactive panels (locked, my
        // code and enter code), each wired with its buttons.
        BuildShopScene();
        CodeShareIng codes = null;
        Build(() =>
        {
            codes = Make("CodeShare").AddComponent<CodeShareIng>();
            var locked = Make("Locked", codes.transform, false).AddComponent<CodeShareIngZakljucan>();
            var mine = Make("MyCode", codes.transform, false).AddComponent<CodeShareIngCMyCode>();
            var enter = Make("EnterCode", codes.transform, false).AddComponent<CodeShareIngEnterCode>();
            enter.InvalidCode = Make("InvalidCode", enter.transform, false);
            // Ten Text labels, which the enter panel fills so that numpad[9] reads 9.
            enter.numpad = Enumerable.Range(0, 10).Select(i => Add<Text>(Make("Figura" + i, enter.transform))).ToArray();
            codes.CodeShareingMainLocked = locked.gameObject;
            codes.CodeShareingCMyCode = mine.gameObject;
            codes.CodeShareIngEntercode = enter.gameObject;
            codes.ShopZaCoins = shop.transform;
            locked.CodeShareIngMain = codes.transform;
            foreach (Component c in new Component[] { codes, locked, mine, enter }) Wire(c, cam, zvuk);
            foreach (string b in new[] { "DugmeCodeShareIngCMyCode", "DugmeCodeShareIngEnterCode", "xDugmeCodeSharingShopZakljucan" }) Btn(b, locked);
            foreach (string b in new[] { "DugmeCodeShareSend", "xDugmeCodeSharingCMyCode" }) Btn(b, mine);
            foreach (string b in new[] { "DugmeCodeShareEnterCodeEnabled", "DugmeCodeShareRequestCode", "NumpadbackSpace", "NumpadClear", "xDugmeCodeShareIngEnterCode" }) Btn(b, enter);
            // Buttons are named Numpad1 to Numpad10; as traced below, NumpadN enters the digit
            // N-1.
            for (int i = 1; i <= 10; i++) Btn("Numpad" + i, enter);
        });
        Engine.Frame();
        Assert.True(codes.CodeShareingMainLocked.activeSelf);

        TapName("DugmeCodeShareIngCMyCode");
        CodeShareIngCMyCode mine2 = codes.CodeShareingCMyCode.GetComponent<CodeShareIngCMyCode>();
        // Opening my code asks GetMyCode and shows the disabled send button until a code arrives.
        Assert.True(mine2.gameObject.activeSelf && Asked("GetMyCode") && mine2.disabledButton.activeSelf);
        mine2.SendMessage("CodeFromFirebase", "");   // no usable code: asked again, nothing kept
        Assert.True(mine2.disabledButton.activeSelf && !PlayerPrefs.HasKey("ActiveShareCodeString"));
        // After 1.1 s of play the code is shown and the expiry countdown reads 0:59 and some
        // seconds.
        mine2.SendMessage("CodeFromFirebase", "123456");
        Engine.Run(1.1f);
        Assert.Equal("123456", mine2.sifraText.text);
        Assert.StartsWith("0:59:", mine2.expiresInText.text);
        // Send asks to share the shown code, and the close button returns to the locked panel.
        TapName("DugmeCodeShareSend");
        Assert.True(Asked("ShareCode:123456"));
        TapName("xDugmeCodeSharingCMyCode");
        Assert.True(codes.CodeShareingMainLocked.activeSelf && !mine2.gameObject.activeSelf);

        TapName("DugmeCodeShareIngEnterCode");
        CodeShareIngEnterCode enter2 = codes.CodeShareIngEntercode.GetComponent<CodeShareIngEnterCode>();
        Assert.Equal("9", enter2.numpad[9].text);
        // Numpad2 to Numpad7 enter 1 to 6, filling all six fields and enabling the enter button.
        foreach (int n in new[] { 2, 3, 4, 5, 6, 7 }) TapName("Numpad" + n);
        Assert.True(enter2.EnterCodeBtnEnabled.activeSelf);
        // Code 123456, the same digits this player was given above, shows InvalidCode and clears
        // the fields; within 1.1 s the message hides again.
        TapName("DugmeCodeShareEnterCodeEnabled");
        Assert.True(enter2.InvalidCode.activeSelf && enter2.kodText[0].text == "");
        Engine.Run(1.1f);
        Assert.False(enter2.InvalidCode.activeSelf);

        // Numpad 7, 6, 5, 4, 3, 3 give 654322; backspace clears the sixth field and disables the
        // button, and Numpad3 puts 2 back, so 654322 is sent to CheckCode.
        foreach (int n in new[] { 7, 6, 5, 4, 3, 3 }) TapName("Numpad" + n);
        TapName("NumpadbackSpace");
        Assert.True(enter2.kodText[5].text == "" && enter2.EnterCodeBtnDisabled.activeSelf);
        TapName("Numpad3");
        TapName("DugmeCodeShareEnterCodeEnabled");
        Assert.True(Asked("CheckCode:654322"));
        // Clear empties the entered code.
        TapName("NumpadClear");
        Assert.Equal("", enter2.kodText[0].text);

        // Closing both panels hides the code-share root and shows the shop's chests part.
        TapName("xDugmeCodeShareIngEnterCode");
        TapName("xDugmeCodeSharingShopZakljucan");
        Assert.False(codes.gameObject.activeSelf);
        Assert.True(shop.chestsDeo.activeSelf);
    }
}
