using UnityEngine;
using Firebase.Database;
using Firebase.Extensions;

/// <summary>
/// The game's side of the online database: each player's outfit, likes and level under
/// "Korisnici/" + id, and voucher codes under "Vauceri/" + code (with "koini" or "dijamanti").
/// </summary>
public class FirebaseSve : MonoBehaviour
{
    public static FirebaseSve firebaseSve;

    // Players answered since PoceoBrojanje.
    int brojOdgovora;

    void Awake()
    {
        firebaseSve = this;
    }

    /// <summary>
    /// Starts counting the answers for a new friend list.
    /// </summary>
    public void PoceoBrojanje()
    {
        brojOdgovora = 0;
    }

    /// <summary>
    /// Reads one player's data into the friend list (a player with none gets the start values);
    /// once every player FacebookSve asked for has answered, it builds the friend panels.
    /// </summary>
    public void VratiSaFirebase(string id)
    {
        FirebaseDatabase.DefaultInstance.GetReference("Korisnici").Child(id).GetValueAsync().ContinueWithOnMainThread(task =>
        {
            brojOdgovora++;
            if (task.IsFaulted)
            {
                Debug.Log("VratiSaFirebase " + id + ": " + task.Exception.InnerException.Message);
            }
            else
            {
                DataSnapshot podaci = task.Result;
                FacebookSve.facebooksve.NapuniListu(id, Procitaj(podaci, "data", "0#0#0#0#0#0"), Procitaj(podaci, "likes", "0"),
                    Procitaj(podaci, "dislikes", "0"), Procitaj(podaci, "level", "1"));
            }
            if (brojOdgovora == FacebookSve.facebooksve.brojacFBPrijatelja)
            {
                FacebookSve.facebooksve.PodesiLevelePrijatelja();
            }
        });
    }

    string Procitaj(DataSnapshot podaci, string kljuc, string pocetna)
    {
        DataSnapshot vrednost = podaci.Child(kljuc);
        return vrednost.Exists ? vrednost.Value.ToString() : pocetna;
    }

    /// <summary>
    /// Uploads the player's outfit and level, for friends to see.
    /// </summary>
    public void PosaljiNaFirebase(string id, string data)
    {
        DatabaseReference korisnik = FirebaseDatabase.DefaultInstance.GetReference("Korisnici").Child(id);
        korisnik.Child("data").SetValueAsync(data);
        korisnik.Child("level").SetValueAsync(Konstante.level);
    }

    /// <summary>
    /// Looks a voucher code up and tells the voucher dialog: its reward, an unknown code, or an error.
    /// </summary>
    public void VratiSaFirebaseKodove(string kod)
    {
        FirebaseDatabase.DefaultInstance.GetReference("Vauceri").Child(kod).GetValueAsync().ContinueWithOnMainThread(task =>
        {
            vaucerDijalog vaucer = FindObjectOfType<vaucerDijalog>();
            if (task.IsFaulted)
            {
                vaucer.PodesiStanjeDijaloga("greska");
            }
            else if (task.Result.HasChild("koini"))
            {
                vaucer.PodesiDobitak(true, int.Parse(task.Result.Child("koini").Value.ToString()));
            }
            else if (task.Result.HasChild("dijamanti"))
            {
                vaucer.PodesiDobitak(false, int.Parse(task.Result.Child("dijamanti").Value.ToString()));
            }
            else
            {
                vaucer.PodesiStanjeDijaloga("kodNijeUbazi");
            }
        });
    }
}
