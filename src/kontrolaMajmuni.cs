/// <summary>
/// The monkeys game's shared flags, read by both monkeys and the border triggers.
/// </summary>
public static class kontrolaMajmuni
{
    public static bool KretanjeMajmuna;
    public static bool krajIgre;
    public static bool pauza;
    public static bool gamePlay;
    public static bool zastaniStartStop;
    public static bool animacijaZaKrajIgre;
    public static bool prviUdario;
    public static bool StartStopNivo;
}
