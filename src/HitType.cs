/// <summary>
/// The effect a hit has on its target, with Normal as zero.
/// </summary>
public enum HitType
{
    Normal,
    Knockdown,
    Toss,
    Stunned,
    Slowdown,
}
