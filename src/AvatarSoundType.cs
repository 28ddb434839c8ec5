/// <summary>
/// Kinds of sound an avatar plays, with NONE first as zero.
/// </summary>
public enum AvatarSoundType
{
    NONE,
    STEP,
    PAIN,
    VICTORY,
    DEATH,
    GROUND_HIT,
    VICTORY_ALT
}
