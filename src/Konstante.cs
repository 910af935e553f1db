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

    public static int brojKoina;

    public static int brojDijamanata;

    public static bool muzika;

    public static bool imaVideoReklame;

    public static bool ImaNet;

    public static bool odigraoMiniIgricu;

    public static int brojacPartijaMiniGames;

    public enum TipStora { GooglePlay, GooglePlayPro, Windows, Amazon }

    public static TipStora tipStora;

    public static bool levelUpAktivan;

    public static bool imaSaveGame;

    public static bool prijavljenNaGoogle;

    public static int level;
}
