/// <summary>
/// Names five values; Klik comes first, so it is the default value, zero.
/// </summary>
public enum VrstaPokazivaca
{
    Klik,
    SvajpNaGore,
    ManikirPolish,
    ManikirRingDrag,
    ManikirStickerDrag,
}
