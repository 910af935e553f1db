using UnityEngine;

/// <summary>
/// The monkeys scene's controller: its Start sets the game going. The game's shared flags stay
/// static, read by both monkeys and the border triggers.
/// </summary>
public class kontrolaMajmuni : MonoBehaviour
{
    public static bool KretanjeMajmuna;
    public static bool krajIgre;
    public static bool pauza;
    public static bool gamePlay;
    public static bool zastaniStartStop;
    public static bool animacijaZaKrajIgre;
    public static bool prviUdario;
    public static bool StartStopNivo;

    void Start()
    {
        gamePlay = true;
        KretanjeMajmuna = true;
    }
}
