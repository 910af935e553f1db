/*
 * Connects the game to Facebook and fills a friends panel with each friend's name, profile
 * picture, level and saved character. Start initialises the SDK; after init or login it stores the
 * player's user id in a shared static field, fetches the player's name and picture, and on a good
 * picture asks the Graph API for the friend list. GetScoresCallback caches each picture as a PNG
 * and each name and id in PlayerPrefs, and asks FirebaseSve for that user's record. Records come
 * back through NapuniListu into Konstante.listaSkorova, which PodesiPoljaZaPrikazPrijatelja turns
 * into panels. Dekodiranje then dresses the shown character from a friend's '#'-separated record.
 */
using Facebook.Unity;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;

public class FacebookSve : MonoBehaviour
{
    private const string AppId = "YOUR_FACEBOOK_APP_ID";

    private string fbname = string.Empty;

    public CoinsKontroler kontrolaNovcica;

    /// <summary>
    /// Static, so other scripts can read the player's Facebook id; it stays empty until init or
    /// login finds a valid access token.
    /// </summary>
    public static string mojFBuserID = string.Empty;

    /// <summary>
    /// Singleton reference assigned in Awake; GetScoresCallback and others reach Firebase the same
    /// way through FirebaseSve.firebaseSve.
    /// </summary>
    public static FacebookSve facebooksve;

    public Transform facebookHolder;

    [HideInInspector]
    public int brojacFBPrijatelja;

    public Transform inviteScrollDugme;

    [HideInInspector]
    public Text mojBrojLevelaFBText;

    public Material eyesMat;
    public Material avatarMatTelo;
    public Material avatarMatGlava;

    string pathToResourcesEyes = "Avatar/Oci/";
    string pathToResourcesFursTelo = "Avatar/Skinovi/Telo/";
    string pathToResourcesFursGlava = "Avatar/Skinovi/Head/";

    public TextMesh brojLajkovaText;
    public TextMesh brojDislajkovaText;


    public DressCharacter logicDressUp;




    //delegate
    static FacebookDelegate<IAppRequestResult> AppRequestResult;

    static FacebookDelegate<IGraphResult> idPrijatelja;

    static FacebookDelegate<IGraphResult> vratiSlikuProfila;
    //delegate


    //fb api
    private static readonly List<string> publishPermissions = new List<string> { "publish_actions" };
    //fb api



    protected void HandleResult(IResult result)
    {
        // Shared callback for the login call; the branches below only log, and the logged-in check
        // after them runs for any non-null result.
        if (result == null)
        {

            string logResponse = "Null Response\n";
            Debug.Log("HandleResult: " + logResponse);

            return;

        }

        // Some platforms return the empty string instead of null.
        if (!string.IsNullOrEmpty(result.Error))
        {

            string logResponse = "Error - Check log for details";
            Debug.Log("HandleResult: " + result.Error);

        }
        else if (result.Cancelled)
        {
            
            string logResponse = "Cancelled - Check log for details";
            Debug.Log("HandleResult: " + logResponse);
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            
            string logResponse = "Success - Check log for details";
            Debug.Log("HandleResult: " + result.RawResult);
            
        }
        else
        {
           
            string logResponse = "Empty Response\n";
            Debug.Log("HandleResult: " + logResponse);

        }
        Debug.Log("HandleResult: " + result.ToString());

        if (FB.IsLoggedIn)
        {
            // The key only records that a login has happened at some point; its stored value is
            // never read here.
            if (!PlayerPrefs.HasKey("logovaoSeNekadNaFacebook"))
            {
                PlayerPrefs.SetString("logovaoSeNekadNaFacebook", "aaa");
            }

            // Same follow-up as OnInitComplete: name requests plus a picture request, whose
            // success then starts the friend fetch.
            mojFBuserID = AccessToken.CurrentAccessToken.UserId;
            GetUserName();
            GetPicture(mojFBuserID);

            
        }

        // Called after every non-null result, so the screen controller refreshes whether the login
        // succeeded, failed or was cancelled.
        GetComponent<KontrolaProtokaKrozEkrane>().ProveriFacebookLogIn();
    }

    #region Login / Logout

    void Awake()
    {
        
        // The first instance keeps the static reference and any later copy destroys its whole
        // GameObject, so a scene reload cannot create a second handler.
        if (facebooksve == null)
        {
            facebooksve = this;
        }
        else
        {
            Destroy(this.gameObject);
        }

        
    }

    void Start()
    {

        // The picture cache folder has to exist before GetScoresCallback writes PNGs into it with
        // File.WriteAllBytes.
        if (!Directory.Exists(Application.persistentDataPath + "/SlikeSaFacebooka"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/SlikeSaFacebooka");
        }
        FB.Init(this.OnInitComplete, this.OnHideUnity, null);

        // Records already loaded earlier in the session are shown at once, without waiting for the
        // SDK or the network.
        if (Konstante.listaSkorova.Count > 0)
            PodesiPoljaZaPrikazPrijatelja();
    }

   

    public void CallFBLogin()
    {
        Konstante.moguNotifikacije = false;
        // HandleResult receives the login outcome; the user_friends permission is what makes the
        // /me/friends request in GetScores return friends.
        FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email", "user_friends" }, HandleResult);
    }

    public void CallFBLogout()
    {

        FB.LogOut();

        // The child count is read once and index 0 is destroyed each time, because
        // DestroyImmediate shifts the remaining children down. The invite button is taken out first,
        // so only the friend panels are removed, and put back after.
        inviteScrollDugme.parent = null;
        for (int i = 0, m = facebookHolder.childCount; i < m; i++)
        {
            DestroyImmediate(facebookHolder.GetChild(0).gameObject);
        }
        inviteScrollDugme.parent = facebookHolder;

        GetComponent<KontrolaProtokaKrozEkrane>().ProveriFacebookLogIn();
    }

    #endregion

    #region notifikacija lajka

    public void NotifikacijaLajka(string idPrijateljaLike)
    {
        // Sends a Facebook app request to the single friend id given; the callback only logs the
        // raw response.
        string title = "Lajkovao sam ti karaktera";
        List<string> filters = new List<string>();
        filters.Add(idPrijateljaLike);

        FB.AppRequest(
            
        message: title,
        to: filters,
        data: "DATA",
        title: "TITLE",
        callback: (result) =>
        {
                Debug.Log(result.RawResult);
            });
    }

    #endregion

    #region Invite friends

    public void InviteFriends()
    {
        FB.Mobile.AppInvite(new Uri("https://applink.example/invite"), new Uri("https://images.example/invite-preview.jpg"),
            delegate (IAppInviteResult result) {
                Debug.Log(result.RawResult);

                // Only a result with no error saves the PlayerPrefs flag and asks the screen
                // controller to re-check; an error leaves both unchanged.
                if (String.IsNullOrEmpty(result.Error))
                {
                    //Uspesan poziv
                    PlayerPrefs.SetString("InviteFriendsFacebook", "sss");

                    GetComponent<KontrolaProtokaKrozEkrane>().ProveriFacebookLogIn();

                    Debug.Log("************ Uspesan invite friends ************");
                }
            });
    }

    #endregion

    #region Callbacks

    private void OnInitComplete()
    {
        string logMessage = string.Format(
            "OnInitCompleteCalled IsLoggedIn='{0}' IsInitialized='{1}'",
            FB.IsLoggedIn,
            FB.IsInitialized);

        // With no cached token the SDK is only initialised; otherwise a logged-in session starts
        // the same fetch chain as a fresh login.
        if (AccessToken.CurrentAccessToken != null)
        {
            Debug.Log("OnInitComplete: " + logMessage);
            if (FB.IsLoggedIn)
            {
                mojFBuserID = AccessToken.CurrentAccessToken.UserId;
                GetUserName();
                GetPicture(mojFBuserID);
            }
        }
        else
        {
            Debug.Log("OnInitComplete: " + logMessage);
        }


        // Runs whatever the token state, so the login screen matches the session once init
        // finishes.
        GetComponent<KontrolaProtokaKrozEkrane>().ProveriFacebookLogIn();
    }

    private void OnHideUnity(bool isGameShown)
    {
        string logResponse = string.Format(
            "Success Response: OnHideUnity Called {0}\n",
            isGameShown);
        Debug.Log("OnHideUnity: " + logResponse);
    }

    #endregion

    #region Pozivi na fb

    //username
    void GetUserName()
    {

        // Both requests write fbname, so its final value is whichever reply arrives last; the full
        // name goes under "imenaPrijatelja" plus the user id, the first name under
        // "SamoImeIgraca".
        FB.API("/me?fields=name", HttpMethod.GET,
            GettingNameCallback);

        FB.API("/me?fields=first_name", HttpMethod.GET,
            GettingNameCallbackSamoIme);
    }

    void GettingNameCallback(IGraphResult result)
    {
        if (String.IsNullOrEmpty(result.Error))
        {
            var dict = result.ResultDictionary as IDictionary;
            // Reads the key with no presence check; the cast and indexer throw if the reply lacks
            // "name".
            fbname = dict["name"].ToString();

            PlayerPrefs.SetString("imenaPrijatelja" + mojFBuserID.ToString(), fbname.ToString());

            Debug.Log("Ime korisnika je: " + fbname);
        }
    }

    void GettingNameCallbackSamoIme(IGraphResult result)
    {

        if (String.IsNullOrEmpty(result.Error))
        {
            var dict = result.ResultDictionary as IDictionary;
            fbname = dict["first_name"].ToString();

            PlayerPrefs.SetString("SamoImeIgraca", fbname.ToString());

            Debug.Log("Ime korisnika je: " + fbname);
        }
    }
    //username





    //Picture
    void GetPicture(string id)
    {

        // Default-size picture request; the 120x120 copy cached on disk is requested separately in
        // GetScoresCallback.
        FB.API("/" + id + "/picture", HttpMethod.GET, ProfilePhotoCallback);
    }

    void ProfilePhotoCallback(IGraphResult result)
    {
        // The friend fetch starts only when a picture texture actually arrived, so a failed
        // picture request also means no friend list this round.
        if (String.IsNullOrEmpty(result.Error) && result.Texture != null)
        {
            Sprite profilnaSlika = Sprite.Create(result.Texture, new Rect(0, 0, 50, 50), new Vector2(0, 0), 1);

            GetScores();
        }
    }
    //Picture






    //Scores

    public void GetAppRequests()
    {
        FB.API("/me/apprequests", HttpMethod.GET, GetAppRequestsCallback);
    }

    void GetAppRequestsCallback(IGraphResult result)
    {
        Debug.Log("GetAppRequestsCallback");
        // Only a non-null Error stops here; an empty-string error goes on to parse.
        if (result.Error != null)
        {
            Debug.LogError(result.Error);

            return;
        }
        Debug.Log(result.RawResult);

        var scoresList = new List<object>();
        object scoresh;
        if (result.ResultDictionary.TryGetValue("data", out scoresh))
        {
            scoresList = (List<object>)(scoresh);
        }

        foreach (object score in scoresList)
        {
            var entry = (Dictionary<string, object>)score;

            var aplikacija = entry["application"];
            var app = (Dictionary<string, object>)aplikacija;
            string appId = app["id"].ToString();

            string senderIme = string.Empty;

            bool isAppRequest = false;

            // Entries sent with a data payload, such as the like notification, carry a "data" key;
            // others are skipped.
            if (entry.ContainsKey("data"))
            {
                isAppRequest = true;
            }

            // Only requests belonging to this game's AppId are logged, with the sender's name and
            // the request id that DeleteAppRequest takes.
            if (appId == AppId && isAppRequest)
            {
                var sender = entry["from"];
                var senderKey = (Dictionary<string, object>)sender;

                string name = senderKey["name"].ToString();

                Debug.Log("Ime prijatelja koji ti je lajkovao: " + name);

                string id = entry["id"].ToString();
                Debug.Log("idZahteva: " + id);
            }

        }

    }

    public void DeleteAppRequest(string idZaBrisanje)
    {
        // The request id is used as the Graph path itself, so a DELETE on it removes that one
        // request.
        FB.API(idZaBrisanje, HttpMethod.DELETE, (result) =>
        {
            Debug.Log(result.RawResult);
        });
    }




    public void GetScores()
        {
            FB.API("/me/friends?limit(20)", HttpMethod.GET, GetScoresCallback);
    }

    void GetScoresCallback(IGraphResult result)
    {

        Debug.Log("GetScoresCallback");
        if (result.Error != null)
        {
            Debug.LogError(result.Error);
            return;
        }

        Debug.Log(result.RawResult);

        var scoresList = new List<object>();
        object scoresh;
        if (result.ResultDictionary.TryGetValue("data", out scoresh))
        {
            scoresList = (List<object>)(scoresh);
        }

        // The list is emptied before the Firebase calls, so records returned for this fetch
        // replace those from any earlier one.
        Konstante.listaSkorova.Clear();

        brojacFBPrijatelja = 1;

        FirebaseSve.firebaseSve.PoceoBrojanje();
        // The player's own record is requested first, so the player appears among the panels like
        // a friend.
        FirebaseSve.firebaseSve.VratiSaFirebase(mojFBuserID.ToString());

        // The player's id is stored under its own key, the same pattern used for friends, so the
        // panel builder can treat every record alike.
        PlayerPrefs.SetString("idPrijatelja" + mojFBuserID.ToString(), mojFBuserID.ToString());

        // The player's 120x120 picture is saved as <userId>.png, the name the panel builder looks
        // up.
        FB.API(mojFBuserID.ToString() + "/picture?width=120&height=120", HttpMethod.GET, (IGraphResult pictureResult) =>
        {

            if (pictureResult.Error != null)
            {
                Debug.Log(pictureResult.RawResult);
            }
            else
            {
                byte[] bytes = pictureResult.Texture.EncodeToPNG();
                string path = Application.persistentDataPath + "/SlikeSaFacebooka/" + mojFBuserID.ToString() + ".png";

                File.WriteAllBytes(path, bytes);
            }

        });


        // Each friend gets a separate async picture request; every lambda captures its own name
        // and id, so replies may arrive in any order.
        foreach (object score in scoresList)
        {
            var entry = (Dictionary<string, object>)score;

            string name = entry["name"].ToString();
            string userIdPrijatelja = entry["id"].ToString();

            Debug.Log(name.ToString() + " , " + userIdPrijatelja.ToString());

            FB.API(userIdPrijatelja.ToString() + "/picture?width=120&height=120", HttpMethod.GET, (IGraphResult pictureResult) =>
            {

                if (pictureResult.Error != null)
                {
                    Debug.Log(pictureResult.RawResult);
                }
                else
                {
                    byte[] bytes = pictureResult.Texture.EncodeToPNG();

                    string path = Application.persistentDataPath + "/SlikeSaFacebooka/" + userIdPrijatelja.ToString() + ".png";
                    File.WriteAllBytes(path, bytes);

                    // Name and id are cached only after the picture is written, so a friend whose
                    // picture fails gets no PlayerPrefs entries and no Firebase request.
                    PlayerPrefs.SetString("imenaPrijatelja" + userIdPrijatelja.ToString(), name.ToString());

                    PlayerPrefs.SetString("idPrijatelja" + userIdPrijatelja.ToString(), userIdPrijatelja.ToString());

                    // Example: with three friends and every picture saved, the counter goes 1, 2,
                    // 3, 4.
                    brojacFBPrijatelja++;
                    FirebaseSve.firebaseSve.VratiSaFirebase(userIdPrijatelja.ToString());
                }

            });
        }

    }




    //Scores
    #endregion

    #region Level Izvucen sa FIRE BASE-a

    public void NapuniListu(string id, string data, string likes, string dislikes, string level)
    {
        // Appends one record with no duplicate check; the same id added twice gives two panels.
        Konstante.PodaciSaFirebase novi = new Konstante.PodaciSaFirebase();

        novi.id = id;
        novi.data = data;
        novi.likes = likes;
        novi.dislikes = dislikes;
        novi.level = level;

        Konstante.listaSkorova.Add(novi);
    }


    #endregion


    public void PosaljiNaFirebaseDresspUpPodatke(string arg)
    {
        Debug.Log("PosaljiNaFirebaseDresspUpPodatke: " + arg);

        if (FB.IsLoggedIn)
        {
            mojFBuserID = AccessToken.CurrentAccessToken.UserId;
            FirebaseSve.firebaseSve.PosaljiNaFirebase(mojFBuserID, arg);
        }
    }

    #region Podesavanje prikaza prijatelja

    public void PodesiPoljaZaPrikazPrijatelja()
    {
        //prvo da se isprazni svaki holder u svakom menua polju
        // The invite button is taken out first, so only the friend panels are removed.
        inviteScrollDugme.parent = null;
        for (int i = 0, m = facebookHolder.childCount; i < m; i++)
        {
            DestroyImmediate(facebookHolder.GetChild(0).gameObject);
        }

        

        //prolazak kroz sve prijatelje
        for (int i = 0; i < Konstante.listaSkorova.Count; i++)
        {
            // Panel prefab layout read below: child 0 is a button whose name carries the id, 1/0
            // the name text, 2/0 the picture, 4/1 the level text.
            GameObject obj = Instantiate(Resources.Load("FacebookPolje/FacebookAvatar") as GameObject);
            obj.transform.parent = facebookHolder;
            obj.GetComponent<RectTransform>().localScale = Vector3.one;

            string ime = PlayerPrefs.GetString("imenaPrijatelja" + Konstante.listaSkorova[i].id.ToString(), string.Empty);
            obj.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = ime.ToString();

            string IdFB = PlayerPrefs.GetString("idPrijatelja" + Konstante.listaSkorova[i].id.ToString(), string.Empty);

            // The 13-character prefix "DugmeFacebook" is put before the id so it can be cut off
            // again in the level loop.
            obj.transform.GetChild(0).gameObject.name = "DugmeFacebook" + IdFB.ToString();

            Image slikaIkonica = obj.transform.GetChild(2).GetChild(0).GetComponent<Image>();

            byte[] dataa;

            string path = Application.persistentDataPath + "/SlikeSaFacebooka/" + Konstante.listaSkorova[i].id.ToString() + ".png";
            if (File.Exists(path))
            {
                dataa = File.ReadAllBytes(path);
                // LoadImage resizes the texture to the PNG's own size, so the 120x120 here is only
                // the starting size and the sprite rect assumes 120x120 pictures.
                Texture2D texxx = new Texture2D(120, 120);
                texxx.LoadImage(dataa);

                slikaIkonica.sprite = Sprite.Create(texxx, new Rect(0, 0, 120, 120), new Vector2(0, 0));
                // Without a cached PNG the image stays as the prefab has it.
                slikaIkonica.enabled = true;
            }
        }

        for (int i = 0; i < Konstante.listaSkorova.Count; i++)
        {
            // Panels were added in list order with the invite button out of the holder, so child i
            // is taken as the panel for record i.
            if (Konstante.listaSkorova[i].id != mojFBuserID)
            {
                //cut name
                string setIme = facebookHolder.GetChild(i).GetChild(0).gameObject.name.Substring(13);
                facebookHolder.GetChild(i).GetChild(4).GetChild(1).GetComponent<Text>().text = VratiLevelPrijatelja(setIme).ToString();

            }
            else
            {
                // The player's own panel shows the local Konstante.level instead of the level
                // stored in Firebase.
                facebookHolder.GetChild(i).GetChild(4).GetChild(1).GetComponent<Text>().text = Konstante.level.ToString();
                mojBrojLevelaFBText = facebookHolder.GetChild(i).GetChild(4).GetChild(1).GetComponent<Text>();
            }
        }


        // Detaching and re-attaching moves the invite button to the end of the holder, after every
        // friend panel.
        inviteScrollDugme.parent = null;
        inviteScrollDugme.parent = facebookHolder;
    }

    public void PodesiLevelePrijatelja()
    {
        Debug.Log("Lista Skorova: " + Konstante.listaSkorova.Count);
        Debug.Log("facebookHolder: " + facebookHolder.childCount);

        PodesiPoljaZaPrikazPrijatelja();
    }

    /// <summary>
    /// Linear search over the loaded records; an unknown id gives level "1".
    /// </summary>
    public string VratiLevelPrijatelja(string fbId)
    {
        for (int i = 0; i < Konstante.listaSkorova.Count; i++)
        {
            if (fbId == Konstante.listaSkorova[i].id)
            {
                return Konstante.listaSkorova[i].level;
            }
        }
        

        return "1";
    }

    /// <summary>
    /// Returns "NAME" when the id is not in the list; a listed id with no cached name gives the
    /// PlayerPrefs default, an empty string.
    /// </summary>
    public string VratiImePrijatelja(string fbId)
    {
        for (int i = 0; i < Konstante.listaSkorova.Count; i++)
        {
            if (fbId == Konstante.listaSkorova[i].id)
            {
                return PlayerPrefs.GetString("imenaPrijatelja" + Konstante.listaSkorova[i].id.ToString());
            }
        }


        return "NAME";
    }

    public void VratiSamoImeIgraca()
    {
    }

    /// <summary>
    /// Only the first record with a matching id is used; with no match the character and like
    /// counts stay unchanged.
    /// </summary>
    public void PodesiStanjeModelaZaFbId(string id)
    {
        for (int i = 0; i < Konstante.listaSkorova.Count; i++)
        {
            if (Konstante.listaSkorova[i].id == id)
            {
                Dekodiranje(Konstante.listaSkorova[i].data);

                PodesiLajkovePrijatelja(Konstante.listaSkorova[i].likes, Konstante.listaSkorova[i].dislikes);

                break;
            }
        }
    }




    void Dekodiranje(string arg)
    {
        Debug.Log("Dekodiranje sa Firebase: " + arg);
        //03#000#00#00#00#00#00
        //dekodiranje
        string[] d = new string[1];
        d[0] = "#";

        // Fields by index: 0 eyes, 1 fur, 2 costume, 3 outfit, 4 glasses, 5 hat or hair. For
        // "03#000#00#00#00#00#00" the eyes get 3 and the rest 0; the seventh field is not read.
        string[] s = arg.Split(d, StringSplitOptions.None);

        // Every element is cleared before any is set, and costumes are applied last, after outfit,
        // glasses and hair.
        logicDressUp.DisableAllEllements();
        // int.Parse throws on a field that is not a number, and fewer than six fields throw when
        // indexing s.
        PodesiOci(int.Parse(s[0]));
        PodesiKrzna(int.Parse(s[1]));
        PodesiOutFite(int.Parse(s[3]));
        PodesiNaocare(int.Parse(s[4]));
        PodesiKapeiKose(int.Parse(s[5]));
        PodesiKostime(int.Parse(s[2]));
    }

    void PodesiLajkovePrijatelja(string likes, string dislikes)
    {
        Debug.Log("PodesiLajkovePrijatelja: " + likes + "____" + dislikes);

        brojLajkovaText.text = likes;
        brojDislajkovaText.text = dislikes;
    }

    #region Skinovi


    void PodesiOci(int arg)
    {
        // When the panel shown is the player's own, the local choice saved in PlayerPrefs
        // "characterActive0" wins over the value in Firebase.
        if (mojFBuserID == Konstante.idPrikazanogPrijatelja)
        {
            Debug.Log("Ja sam");

            int index = PlayerPrefs.GetInt("characterActive" + 0.ToString(), 0);


            logicDressUp.PodesiOci(index);
        }
        else
        {
            logicDressUp.PodesiOci(arg);
        }
    }

    void PodesiKrzna(int arg)
    {
        // Same rule as for eyes; local slot 1 holds the fur.
        if (mojFBuserID == Konstante.idPrikazanogPrijatelja)
        {
            int index = PlayerPrefs.GetInt("characterActive" + 1.ToString(), 0);

            logicDressUp.PodesiKrzna(index);
        }
        else
        {
            logicDressUp.PodesiKrzna(arg);
        }
    }

    void PodesiNaocare(int arg)
    {
        // Local slot 4 holds the glasses.
        if (mojFBuserID == Konstante.idPrikazanogPrijatelja)
        {
            int index = PlayerPrefs.GetInt("characterActive" + 4.ToString(), 0);

            logicDressUp.PodesiNaocare(index);
        }
        else
        {
            logicDressUp.PodesiNaocare(arg);
        }
    }


    void PodesiKostime(int arg)
    {
        // Local slot 2 holds the costume, matching field 2 of the Firebase record.
        if (mojFBuserID == Konstante.idPrikazanogPrijatelja)
        {
            int index = PlayerPrefs.GetInt("characterActive" + 2.ToString(), 0);

            logicDressUp.PodesiKostime(index);
        }
        else
        {
            logicDressUp.PodesiKostime(arg);
        }
    }

    void PodesiKapeiKose(int arg)
    {
        // Local slot 5 holds the hat or hair.
        if (mojFBuserID == Konstante.idPrikazanogPrijatelja)
        {
            int index = PlayerPrefs.GetInt("characterActive" + 5.ToString(), 0);

            logicDressUp.PodesiKose(index);
        }
        else
        {
            logicDressUp.PodesiKose(arg);
        }
    }

    void PodesiOutFite(int arg)
    {
        // Local slot 3 holds the outfit.
        if (mojFBuserID == Konstante.idPrikazanogPrijatelja)
        {
            int index = PlayerPrefs.GetInt("characterActive" + 3.ToString(), 0);

            logicDressUp.PodesiOutFite(index);
        }
        else
        {
            logicDressUp.PodesiOutFite(arg);
        }
    }


    #endregion















    #endregion

    #region CheckIfImLoggedInMetoda


    /// <summary>
    /// Returns the SDK's current login state as it is at the moment of the call.
    /// </summary>
    public bool DaLiSamLogovanNaFacebook()
    {
        if (FB.IsLoggedIn)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    #endregion



}
