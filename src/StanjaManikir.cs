/// <summary>
/// Polish or stickers, seen from afar or zoomed on finger 0 to 4, plus rings.
/// </summary>
public enum StanjaManikir
{
    LakOdaljeno,
    LakZumirano0,
    LakZumirano1,
    LakZumirano2,
    LakZumirano3,
    LakZumirano4,
    Prstenje,
    StikeriOdaljeno,
    StikeriZumirano0,
    StikeriZumirano1,
    StikeriZumirano2,
    StikeriZumirano3,
    StikeriZumirano4,
}
