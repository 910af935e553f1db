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

    public static int brojKoina;
    public static int brojDijamanata;

    /// <summary>
    /// Set when the player has placed every new sticker; KontrolaEnergija pays its reward and clears it.
    /// </summary>
    public static bool namestioDragulje;

    /// <summary>
    /// Album page the stickers room opens at; StickersMain reads it on start and puts it back to 0.
    /// </summary>
    public static int kojiEkranOtvoritiGameStone;




    public static bool imaVideoReklame;

    public enum TipStora { GooglePlay, GooglePlayPro, Windows, Amazon }

    public static TipStora tipStora;

    public static bool upaliDnevnenagradeEkran;

    public static bool posleLevelUp;


    public static bool omoguciLevelUpPosleTutorijala;



    public static bool muzika;

    public static bool ImaNet;

    public static bool odigraoMiniIgricu;

    public static int brojacPartijaMiniGames;

    public static bool levelUpAktivan;

    public static bool imaSaveGame;

    public static bool prijavljenNaGoogle;
}
