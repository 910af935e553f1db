/// <summary>
/// The game's shared state and tuning values.
/// </summary>
public static class Konstante
{
    /// <summary>
    /// Every field in this class is static, so it belongs to no scene object and keeps its value
    /// when scenes load and unload. A bool without an initializer starts false and an int starts at
    /// 0. A change made by any script is seen by every later reader until the game restarts.
    /// </summary>
    public static bool dialogActive;
    public static bool Chartboost;
    public static bool prikazanNativeInterstitial;
    public static bool spavaAvatar;

    /// <summary>
    /// DayType values are numbered from 0 in the order written, StandardOn 0 through InstallGame2
    /// 20, twenty-one in all. Anything that keeps a day type as its number depends on this order,
    /// so a value inserted in the middle shifts every later number by one.
    /// </summary>
    public enum DayType { StandardOn, Premium, Lokovano, Level1, Chest1, Chest2, Chest3, Day5, Day10, Day15, Day20, Day25, Day30, StickerCollection1, StickerCollection2, StickerCollection3, StickerCollection4, StickerCollection5, ColecctStones, InstallGame1, InstallGame2 }

    /// <summary>
    /// The player's level; decor elements unlock at their unlockAtLvl. Play starts at level 1.
    /// </summary>
    public static int level = 1;

    /// <summary>
    /// True once the full game is bought; premium decor needs it.
    /// </summary>
    public static bool fullGame;

    /// <summary>
    /// Package names of the two other games whose install unlocks the InstallGame1 and InstallGame2 rewards.
    /// </summary>
    public static string[] paketiEksternihIgara = new string[] { "com.example.game1", "com.example.game2" };

    /// <summary>
    /// Diamond balance, starting at 0. The coin packs and the chests below are priced in diamonds.
    /// </summary>
    public static int brojDijamanata;

    /// <summary>
    /// Set when the player has placed every new sticker; KontrolaEnergija pays its reward and clears it.
    /// </summary>
    public static bool namestioDragulje;

    /// <summary>
    /// Album page the stickers room opens at; StickersMain reads it on start and puts it back to 0.
    /// </summary>
    public static int kojiEkranOtvoritiGameStone;

    public enum TipStora { GooglePlay, GooglePlayPro, Windows, Amazon }

    /// <summary>
    /// Until something assigns it, this is GooglePlay, the zero value of TipStora.
    /// </summary>
    public static TipStora tipStora;

    /// <summary>
    /// KontrolaProtokaKrozEkrane.Update checks this every frame and turns it off before it shows
    /// the daily reward screen. Each time it is set, the screen therefore opens once rather than on
    /// every frame, and setting it again opens it again.
    /// </summary>
    public static bool upaliDnevnenagradeEkran;

    public static bool posleLevelUp;

    public static bool omoguciLevelUpPosleTutorijala;

    // Wallet: the balances CoinsKontroler loads, spends and saves.
    public static int brojKoina;

    // Set by Komunikacija.ProveriNet from the phone's network state.
    public static bool ImaNet;

    // Which shop section is shown (coins, diamonds; both false: chests); rewards follow it.
    public static bool coinsShop;
    /// <summary>
    /// UpaliShopZaCoins sets coinsShop and clears diamondsShop in the same call, so after it only
    /// the coin section is flagged.
    /// </summary>
    public static bool diamondsShop;

    // Set by Komunikacija.ProveriVideoReklame when the phone has a rewarded video ready.
    public static bool imaVideoReklame;

    // Shows the diamond special offer in the shop.
    public static bool prikaziSpecial;

    // Coin packs bought with diamonds: price of pack id (0 special, 1 handful .. 5 safe) and its
    // coins at id + 1.
    public static int[] cenaKoinaUDijamantima = new int[] { 20, 50, 125, 250, 550, 1250 };
    /// <summary>
    /// Pack id k costs cenaKoinaUDijamantima[k] and pays dobitakCoinShop[k + 1], so index 0 here is
    /// never paid. For example, id 2 costs 125 diamonds for 1250 coins, and the special, id 0,
    /// costs 20 for 400. The arrays hold 6 and 7 entries, so k + 1 stays in range for ids 0 to 5,
    /// and a new pack needs an entry in both. Packs 1 to 5 give 10 coins per diamond, the special
    /// 20.
    /// </summary>
    public static int[] dobitakCoinShop = new int[] { 0, 400, 500, 1250, 2500, 5500, 12500 };

    // Diamond prices of the three chests.
    public static int[] ceneKovcezi = new int[] { 100, 200, 300 };

    // Store prices of the diamond packs, as the store shows them.
    public static string cenaSpecialOfferD = "$0.99";
    /// <summary>
    /// These are text with the currency sign, used as labels. After the 0.99 special offer, the
    /// five packs run from 1.99 up to 49.99.
    /// </summary>
    public static string paketD1 = "$1.99";
    public static string paketD2 = "$4.99";
    public static string paketD3 = "$9.99";
    public static string paketD4 = "$19.99";
    public static string paketD5 = "$49.99";

    // The room that opened the coin shop from the not-enough-coins dialog.
    public static bool shopIzFrizidera;
    /// <summary>
    /// One flag per room that can open the coin shop this way; each starts false.
    /// </summary>
    public static bool shopIzDressUp;
    public static bool shopIzDnevne;
    public static bool shopIzKuhinje;
    public static bool shopIzKupatila;
    public static bool shopIzSpavace;

    /// <summary>
    /// Play starts at level 1, so a player reaches this cap after 29 level-ups.
    /// </summary>
    public static int maksimalniLevel = 30;

    // Friends' data read back from the online database, one entry per player.
    public static System.Collections.Generic.List<PodaciSaFirebase> listaSkorova = new System.Collections.Generic.List<PodaciSaFirebase>();

    // The id of the player whose character is shown.
    public static string idPrikazanogPrijatelja = string.Empty;

    /// <summary>
    /// Holds one friend's record as read back. Every field is a string, so numbers such as likes or
    /// level must be parsed before maths or sorting, because as text "10" sorts before "9".
    /// </summary>
    public class PodaciSaFirebase
    {
        /// <summary>
        /// The same kind of value as idPrikazanogPrijatelja: the id of one player.
        /// </summary>
        public string id;
        public string data;
        /// <summary>
        /// int.Parse turns "12" into 12 but throws on null or an empty string, so a missing count
        /// has to be checked, or read with int.TryParse, first.
        /// </summary>
        public string likes;
        public string dislikes;
        /// <summary>
        /// This is text, unlike Konstante.level, which is an int, so it has to be parsed before the
        /// two are compared.
        /// </summary>
        public string level;
    }

    // The figures shown for the digits 0 to 9 of the share codes.
    public static char[] numpadFigures = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

    // Needs and the pet's state (KontrolaEnergija): a need below 10 sets its flag.
    public static bool smorenJe;
    /// <summary>
    /// Each need has its own flag, so several can be true at once. KontrolaNotifikacija uses the
    /// same threshold: a need at 15 that loses a point every 60 seconds is scheduled (15 − 9) × 60
    /// = 360 seconds ahead, when it reaches 9. A need already at 9 or below gets 0.
    /// </summary>
    public static bool gladanJe;
    public static bool pishkiMuSe;
    public static bool umoranJe;
    public static bool prljavJe;
    public static bool prljaviZubi;
    public static bool mazisAvatara;
    public static bool uPranjeZubaJe;

    // Set when a mini game or colouring starts and ends, so the return counts play time instead of absence.
    public static bool poceoMiniIgricu;
    public static bool odigraoMiniIgricu;
    public static bool igraoBojankice;
    /// <summary>
    /// These are time stamps in seconds, as floats; the span from one of them to the return is the
    /// play time. For example, 100.5 and 400.5 give 300 seconds.
    /// </summary>
    public static float vremePaljenjaMiniIgrice;
    /// <summary>
    /// Pairs with igraoBojankice in the same way that vremePaljenjaMiniIgrice pairs with the mini
    /// game flags.
    /// </summary>
    public static float vremePaljenjaBojankice;

    /// <summary>
    /// Seconds for one point of sleep while the pet sleeps; KontrolaEnergija shares the value it uses
    /// through konacnoVremePovecanjaSpavanja.
    /// </summary>
    public static int vremePovecanjaSpavanja1 = 20;
    /// <summary>
    /// Both start at 20, so until KontrolaEnergija writes another value, one point of sleep takes
    /// 20 seconds and 10 points take 200.
    /// </summary>
    public static int konacnoVremePovecanjaSpavanja = 20;

    /// <summary>
    /// Local notifications may be scheduled (off while a login dialog sends the game to the background)
    /// and the player allows them.
    /// </summary>
    public static bool moguNotifikacije = true;
    /// <summary>
    /// ZakaziSveNotifikacije empties its list before it checks these two. With either false,
    /// nothing stays scheduled, not even earlier entries.
    /// </summary>
    public static bool notifDozvojene = true;

    public static bool zabranaKlika;

    /// <summary>
    /// The pet model's local position, scale and world rotation per room and size level 1 to 6
    /// (PodesavanjeModela): each room has its own spot, and the pet grows by a fifth a level.
    /// </summary>
    public static UnityEngine.Vector3 pozModela1 = new UnityEngine.Vector3(0f, 0f, 0f);
    /// <summary>
    /// All six positions in a set are equal, so where the pet stands does not depend on its size
    /// level; only the scale vectors change from level to level.
    /// </summary>
    public static UnityEngine.Vector3 pozModela2 = new UnityEngine.Vector3(0f, 0f, 0f);
    public static UnityEngine.Vector3 pozModela3 = new UnityEngine.Vector3(0f, 0f, 0f);
    public static UnityEngine.Vector3 pozModela4 = new UnityEngine.Vector3(0f, 0f, 0f);
    public static UnityEngine.Vector3 pozModela5 = new UnityEngine.Vector3(0f, 0f, 0f);
    public static UnityEngine.Vector3 pozModela6 = new UnityEngine.Vector3(0f, 0f, 0f);
    /// <summary>
    /// The scale for size level n is 1 + 0.2 × (n − 1): level 1 is 1, level 4 is 1.6 and level 6 is
    /// 2, twice the first. Each set below repeats these six scales.
    /// </summary>
    public static UnityEngine.Vector3 velModela1 = new UnityEngine.Vector3(1f, 1f, 1f);
    public static UnityEngine.Vector3 velModela2 = new UnityEngine.Vector3(1.2f, 1.2f, 1.2f);
    public static UnityEngine.Vector3 velModela3 = new UnityEngine.Vector3(1.4f, 1.4f, 1.4f);
    public static UnityEngine.Vector3 velModela4 = new UnityEngine.Vector3(1.6f, 1.6f, 1.6f);
    public static UnityEngine.Vector3 velModela5 = new UnityEngine.Vector3(1.8f, 1.8f, 1.8f);
    public static UnityEngine.Vector3 velModela6 = new UnityEngine.Vector3(2f, 2f, 2f);
    /// <summary>
    /// A half turn (180 degrees) about the vertical axis, the same at every level of every set.
    /// </summary>
    public static UnityEngine.Vector3 rotModela1 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModela2 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModela3 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModela4 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModela5 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModela6 = new UnityEngine.Vector3(0f, 180f, 0f);
    /// <summary>
    /// The Kuh set sits half a unit lower (y −0.5) than the first set.
    /// </summary>
    public static UnityEngine.Vector3 pozModelaKuh1 = new UnityEngine.Vector3(0f, -0.5f, 0f);
    public static UnityEngine.Vector3 pozModelaKuh2 = new UnityEngine.Vector3(0f, -0.5f, 0f);
    public static UnityEngine.Vector3 pozModelaKuh3 = new UnityEngine.Vector3(0f, -0.5f, 0f);
    public static UnityEngine.Vector3 pozModelaKuh4 = new UnityEngine.Vector3(0f, -0.5f, 0f);
    public static UnityEngine.Vector3 pozModelaKuh5 = new UnityEngine.Vector3(0f, -0.5f, 0f);
    public static UnityEngine.Vector3 pozModelaKuh6 = new UnityEngine.Vector3(0f, -0.5f, 0f);
    /// <summary>
    /// The Kuh scales follow the same 1-to-2 ramp, so a pet at size level 3 is 1.4 here as in the
    /// first set.
    /// </summary>
    public static UnityEngine.Vector3 velModelaKuh1 = new UnityEngine.Vector3(1f, 1f, 1f);
    public static UnityEngine.Vector3 velModelaKuh2 = new UnityEngine.Vector3(1.2f, 1.2f, 1.2f);
    public static UnityEngine.Vector3 velModelaKuh3 = new UnityEngine.Vector3(1.4f, 1.4f, 1.4f);
    public static UnityEngine.Vector3 velModelaKuh4 = new UnityEngine.Vector3(1.6f, 1.6f, 1.6f);
    public static UnityEngine.Vector3 velModelaKuh5 = new UnityEngine.Vector3(1.8f, 1.8f, 1.8f);
    public static UnityEngine.Vector3 velModelaKuh6 = new UnityEngine.Vector3(2f, 2f, 2f);
    public static UnityEngine.Vector3 rotModelaKuh1 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaKuh2 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaKuh3 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaKuh4 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaKuh5 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaKuh6 = new UnityEngine.Vector3(0f, 180f, 0f);
    /// <summary>
    /// The Kup set is moved half a unit along x (+0.5); its scales and turns match the first set
    /// level for level.
    /// </summary>
    public static UnityEngine.Vector3 pozModelaKup1 = new UnityEngine.Vector3(0.5f, 0f, 0f);
    public static UnityEngine.Vector3 pozModelaKup2 = new UnityEngine.Vector3(0.5f, 0f, 0f);
    public static UnityEngine.Vector3 pozModelaKup3 = new UnityEngine.Vector3(0.5f, 0f, 0f);
    public static UnityEngine.Vector3 pozModelaKup4 = new UnityEngine.Vector3(0.5f, 0f, 0f);
    public static UnityEngine.Vector3 pozModelaKup5 = new UnityEngine.Vector3(0.5f, 0f, 0f);
    public static UnityEngine.Vector3 pozModelaKup6 = new UnityEngine.Vector3(0.5f, 0f, 0f);
    public static UnityEngine.Vector3 velModelaKup1 = new UnityEngine.Vector3(1f, 1f, 1f);
    public static UnityEngine.Vector3 velModelaKup2 = new UnityEngine.Vector3(1.2f, 1.2f, 1.2f);
    public static UnityEngine.Vector3 velModelaKup3 = new UnityEngine.Vector3(1.4f, 1.4f, 1.4f);
    public static UnityEngine.Vector3 velModelaKup4 = new UnityEngine.Vector3(1.6f, 1.6f, 1.6f);
    public static UnityEngine.Vector3 velModelaKup5 = new UnityEngine.Vector3(1.8f, 1.8f, 1.8f);
    public static UnityEngine.Vector3 velModelaKup6 = new UnityEngine.Vector3(2f, 2f, 2f);
    public static UnityEngine.Vector3 rotModelaKup1 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaKup2 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaKup3 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaKup4 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaKup5 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaKup6 = new UnityEngine.Vector3(0f, 180f, 0f);
    /// <summary>
    /// The Spav set is moved half a unit the other way along x (−0.5).
    /// </summary>
    public static UnityEngine.Vector3 pozModelaSpav1 = new UnityEngine.Vector3(-0.5f, 0f, 0f);
    public static UnityEngine.Vector3 pozModelaSpav2 = new UnityEngine.Vector3(-0.5f, 0f, 0f);
    public static UnityEngine.Vector3 pozModelaSpav3 = new UnityEngine.Vector3(-0.5f, 0f, 0f);
    public static UnityEngine.Vector3 pozModelaSpav4 = new UnityEngine.Vector3(-0.5f, 0f, 0f);
    public static UnityEngine.Vector3 pozModelaSpav5 = new UnityEngine.Vector3(-0.5f, 0f, 0f);
    public static UnityEngine.Vector3 pozModelaSpav6 = new UnityEngine.Vector3(-0.5f, 0f, 0f);
    public static UnityEngine.Vector3 velModelaSpav1 = new UnityEngine.Vector3(1f, 1f, 1f);
    public static UnityEngine.Vector3 velModelaSpav2 = new UnityEngine.Vector3(1.2f, 1.2f, 1.2f);
    public static UnityEngine.Vector3 velModelaSpav3 = new UnityEngine.Vector3(1.4f, 1.4f, 1.4f);
    public static UnityEngine.Vector3 velModelaSpav4 = new UnityEngine.Vector3(1.6f, 1.6f, 1.6f);
    public static UnityEngine.Vector3 velModelaSpav5 = new UnityEngine.Vector3(1.8f, 1.8f, 1.8f);
    public static UnityEngine.Vector3 velModelaSpav6 = new UnityEngine.Vector3(2f, 2f, 2f);
    public static UnityEngine.Vector3 rotModelaSpav1 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaSpav2 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaSpav3 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaSpav4 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaSpav5 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaSpav6 = new UnityEngine.Vector3(0f, 180f, 0f);
    /// <summary>
    /// The Pisanje set is raised 0.3 on y.
    /// </summary>
    public static UnityEngine.Vector3 pozModelaPisanje1 = new UnityEngine.Vector3(0f, 0.3f, 0f);
    public static UnityEngine.Vector3 pozModelaPisanje2 = new UnityEngine.Vector3(0f, 0.3f, 0f);
    public static UnityEngine.Vector3 pozModelaPisanje3 = new UnityEngine.Vector3(0f, 0.3f, 0f);
    public static UnityEngine.Vector3 pozModelaPisanje4 = new UnityEngine.Vector3(0f, 0.3f, 0f);
    public static UnityEngine.Vector3 pozModelaPisanje5 = new UnityEngine.Vector3(0f, 0.3f, 0f);
    public static UnityEngine.Vector3 pozModelaPisanje6 = new UnityEngine.Vector3(0f, 0.3f, 0f);
    public static UnityEngine.Vector3 velModelaPisanje1 = new UnityEngine.Vector3(1f, 1f, 1f);
    public static UnityEngine.Vector3 velModelaPisanje2 = new UnityEngine.Vector3(1.2f, 1.2f, 1.2f);
    public static UnityEngine.Vector3 velModelaPisanje3 = new UnityEngine.Vector3(1.4f, 1.4f, 1.4f);
    public static UnityEngine.Vector3 velModelaPisanje4 = new UnityEngine.Vector3(1.6f, 1.6f, 1.6f);
    public static UnityEngine.Vector3 velModelaPisanje5 = new UnityEngine.Vector3(1.8f, 1.8f, 1.8f);
    public static UnityEngine.Vector3 velModelaPisanje6 = new UnityEngine.Vector3(2f, 2f, 2f);
    public static UnityEngine.Vector3 rotModelaPisanje1 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaPisanje2 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaPisanje3 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaPisanje4 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaPisanje5 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaPisanje6 = new UnityEngine.Vector3(0f, 180f, 0f);
    /// <summary>
    /// The Sranje set is raised 0.2 on y.
    /// </summary>
    public static UnityEngine.Vector3 pozModelaSranje1 = new UnityEngine.Vector3(0f, 0.2f, 0f);
    public static UnityEngine.Vector3 pozModelaSranje2 = new UnityEngine.Vector3(0f, 0.2f, 0f);
    public static UnityEngine.Vector3 pozModelaSranje3 = new UnityEngine.Vector3(0f, 0.2f, 0f);
    public static UnityEngine.Vector3 pozModelaSranje4 = new UnityEngine.Vector3(0f, 0.2f, 0f);
    public static UnityEngine.Vector3 pozModelaSranje5 = new UnityEngine.Vector3(0f, 0.2f, 0f);
    public static UnityEngine.Vector3 pozModelaSranje6 = new UnityEngine.Vector3(0f, 0.2f, 0f);
    public static UnityEngine.Vector3 velModelaSranje1 = new UnityEngine.Vector3(1f, 1f, 1f);
    public static UnityEngine.Vector3 velModelaSranje2 = new UnityEngine.Vector3(1.2f, 1.2f, 1.2f);
    public static UnityEngine.Vector3 velModelaSranje3 = new UnityEngine.Vector3(1.4f, 1.4f, 1.4f);
    public static UnityEngine.Vector3 velModelaSranje4 = new UnityEngine.Vector3(1.6f, 1.6f, 1.6f);
    public static UnityEngine.Vector3 velModelaSranje5 = new UnityEngine.Vector3(1.8f, 1.8f, 1.8f);
    public static UnityEngine.Vector3 velModelaSranje6 = new UnityEngine.Vector3(2f, 2f, 2f);
    public static UnityEngine.Vector3 rotModelaSranje1 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaSranje2 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaSranje3 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaSranje4 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaSranje5 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaSranje6 = new UnityEngine.Vector3(0f, 180f, 0f);
    /// <summary>
    /// The PosleNuzde set is moved 0.5 along z.
    /// </summary>
    public static UnityEngine.Vector3 pozModelaPosleNuzde1 = new UnityEngine.Vector3(0f, 0f, 0.5f);
    public static UnityEngine.Vector3 pozModelaPosleNuzde2 = new UnityEngine.Vector3(0f, 0f, 0.5f);
    public static UnityEngine.Vector3 pozModelaPosleNuzde3 = new UnityEngine.Vector3(0f, 0f, 0.5f);
    public static UnityEngine.Vector3 pozModelaPosleNuzde4 = new UnityEngine.Vector3(0f, 0f, 0.5f);
    public static UnityEngine.Vector3 pozModelaPosleNuzde5 = new UnityEngine.Vector3(0f, 0f, 0.5f);
    public static UnityEngine.Vector3 pozModelaPosleNuzde6 = new UnityEngine.Vector3(0f, 0f, 0.5f);
    public static UnityEngine.Vector3 velModelaPosleNuzde1 = new UnityEngine.Vector3(1f, 1f, 1f);
    public static UnityEngine.Vector3 velModelaPosleNuzde2 = new UnityEngine.Vector3(1.2f, 1.2f, 1.2f);
    public static UnityEngine.Vector3 velModelaPosleNuzde3 = new UnityEngine.Vector3(1.4f, 1.4f, 1.4f);
    public static UnityEngine.Vector3 velModelaPosleNuzde4 = new UnityEngine.Vector3(1.6f, 1.6f, 1.6f);
    public static UnityEngine.Vector3 velModelaPosleNuzde5 = new UnityEngine.Vector3(1.8f, 1.8f, 1.8f);
    public static UnityEngine.Vector3 velModelaPosleNuzde6 = new UnityEngine.Vector3(2f, 2f, 2f);
    public static UnityEngine.Vector3 rotModelaPosleNuzde1 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaPosleNuzde2 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaPosleNuzde3 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaPosleNuzde4 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaPosleNuzde5 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaPosleNuzde6 = new UnityEngine.Vector3(0f, 180f, 0f);
    /// <summary>
    /// The Tusiranje set is moved 0.5 the other way along z (−0.5).
    /// </summary>
    public static UnityEngine.Vector3 pozModelaTusiranje1 = new UnityEngine.Vector3(0f, 0f, -0.5f);
    public static UnityEngine.Vector3 pozModelaTusiranje2 = new UnityEngine.Vector3(0f, 0f, -0.5f);
    public static UnityEngine.Vector3 pozModelaTusiranje3 = new UnityEngine.Vector3(0f, 0f, -0.5f);
    public static UnityEngine.Vector3 pozModelaTusiranje4 = new UnityEngine.Vector3(0f, 0f, -0.5f);
    public static UnityEngine.Vector3 pozModelaTusiranje5 = new UnityEngine.Vector3(0f, 0f, -0.5f);
    public static UnityEngine.Vector3 pozModelaTusiranje6 = new UnityEngine.Vector3(0f, 0f, -0.5f);
    public static UnityEngine.Vector3 velModelaTusiranje1 = new UnityEngine.Vector3(1f, 1f, 1f);
    public static UnityEngine.Vector3 velModelaTusiranje2 = new UnityEngine.Vector3(1.2f, 1.2f, 1.2f);
    public static UnityEngine.Vector3 velModelaTusiranje3 = new UnityEngine.Vector3(1.4f, 1.4f, 1.4f);
    public static UnityEngine.Vector3 velModelaTusiranje4 = new UnityEngine.Vector3(1.6f, 1.6f, 1.6f);
    public static UnityEngine.Vector3 velModelaTusiranje5 = new UnityEngine.Vector3(1.8f, 1.8f, 1.8f);
    public static UnityEngine.Vector3 velModelaTusiranje6 = new UnityEngine.Vector3(2f, 2f, 2f);
    public static UnityEngine.Vector3 rotModelaTusiranje1 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaTusiranje2 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaTusiranje3 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaTusiranje4 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaTusiranje5 = new UnityEngine.Vector3(0f, 180f, 0f);
    public static UnityEngine.Vector3 rotModelaTusiranje6 = new UnityEngine.Vector3(0f, 180f, 0f);
    /// <summary>
    /// DressUp has one position, one scale and no rotation field, so it shows a single size
    /// whatever the level.
    /// </summary>
    public static UnityEngine.Vector3 pozModelaDressUp = new UnityEngine.Vector3(0f, 0f, 0f);
    public static UnityEngine.Vector3 velModelaDressUp = new UnityEngine.Vector3(1f, 1f, 1f);
    /// <summary>
    /// PranjeZuba also has one size for all levels: 1.5, between size levels 3 (1.4) and 4 (1.6),
    /// and it sits one unit lower.
    /// </summary>
    public static UnityEngine.Vector3 pozModelaPranjeZuba = new UnityEngine.Vector3(0f, -1f, 0f);
    public static UnityEngine.Vector3 velModelaPranjeZuba = new UnityEngine.Vector3(1.5f, 1.5f, 1.5f);
    /// <summary>
    /// The same half turn as every level-based set.
    /// </summary>
    public static UnityEngine.Vector3 rotModelaPranjeZuba = new UnityEngine.Vector3(0f, 180f, 0f);

    /// <summary>
    /// Weight of the belly blend shape on the body mesh (PodesavanjeModela.PodesiNivoTrudnoce).
    /// </summary>
    public static float BellyBlendShapeWeight = 0f;

    public static bool BioUManikir;
    public static bool upaliShopIzManikira;

    public static bool muzika;

    public static int brojacPartijaMiniGames;

    public static bool levelUpAktivan;

    public static bool imaSaveGame;

    public static bool prijavljenNaGoogle;
}
