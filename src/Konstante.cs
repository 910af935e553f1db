/// <summary>
/// The game's shared state and tuning values.
/// </summary>
public static class Konstante
{
    public static bool dialogActive;
    public static bool Chartboost;
    public static bool prikazanNativeInterstitial;
    public static bool spavaAvatar;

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

    public static TipStora tipStora;

    public static bool upaliDnevnenagradeEkran;

    public static bool posleLevelUp;


    public static bool omoguciLevelUpPosleTutorijala;



    // Wallet: the balances CoinsKontroler loads, spends and saves.
    public static int brojKoina;

    // Set by Komunikacija.ProveriNet from the phone's network state.
    public static bool ImaNet;

    // Which shop section is shown (coins, diamonds; both false: chests); rewards follow it.
    public static bool coinsShop;
    public static bool diamondsShop;

    // Set by Komunikacija.ProveriVideoReklame when the phone has a rewarded video ready.
    public static bool imaVideoReklame;

    // Shows the diamond special offer in the shop.
    public static bool prikaziSpecial;

    // Coin packs bought with diamonds: price of pack id (0 special, 1 handful .. 5 safe) and its
    // coins at id + 1.
    public static int[] cenaKoinaUDijamantima = new int[] { 20, 50, 125, 250, 550, 1250 };
    public static int[] dobitakCoinShop = new int[] { 0, 400, 500, 1250, 2500, 5500, 12500 };

    // Diamond prices of the three chests.
    public static int[] ceneKovcezi = new int[] { 100, 200, 300 };

    // Store prices of the diamond packs, as the store shows them.
    public static string cenaSpecialOfferD = "$0.99";
    public static string paketD1 = "$1.99";
    public static string paketD2 = "$4.99";
    public static string paketD3 = "$9.99";
    public static string paketD4 = "$19.99";
    public static string paketD5 = "$49.99";

    // The room that opened the coin shop from the not-enough-coins dialog.
    public static bool shopIzFrizidera;
    public static bool shopIzDressUp;
    public static bool shopIzDnevne;
    public static bool shopIzKuhinje;
    public static bool shopIzKupatila;
    public static bool shopIzSpavace;

    public static int maksimalniLevel = 30;

    public static bool moguNotifikacije = true;

    // Friends' data read back from the online database, one entry per player.
    public static System.Collections.Generic.List<PodaciSaFirebase> listaSkorova = new System.Collections.Generic.List<PodaciSaFirebase>();

    // The id of the player whose character is shown.
    public static string idPrikazanogPrijatelja = string.Empty;

    public class PodaciSaFirebase
    {
        public string id;
        public string data;
        public string likes;
        public string dislikes;
        public string level;
    }

    // The figures shown for the digits 0 to 9 of the share codes.
    public static char[] numpadFigures = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
}
