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

    /// <summary>
    /// Set when the player has placed every new sticker; KontrolaEnergija pays its reward and clears it.
    /// </summary>
    public static bool namestioDragulje;

    /// <summary>
    /// Album page the stickers room opens at; StickersMain reads it on start and puts it back to 0.
    /// </summary>
    public static int kojiEkranOtvoritiGameStone;

    /// <summary>
    /// Store package names of the two games offered by the install-game dialog.
    /// </summary>
    public static string[] paketiEksternihIgara = new string[] { "com.example.installgame1", "com.example.installgame2" };
}
