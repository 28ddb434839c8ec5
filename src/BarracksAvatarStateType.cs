/// <summary>
/// States a hero can have in the barracks; NoReason is -1, so SacrificeOnly is 0.
/// </summary>
public enum BarracksAvatarStateType
{
    NoReason = -1,
    SacrificeOnly,
    AtHallOfHeroes,
    LowLevelHero,
    AlreadyAtAltar,
    AlreadyAtTrainingGrounds,
    Glow,
    InvalidClass,
    InvalidQuality,
    InvalidClassQuality,
    QualityTooHigh,
    MaxedHero,
    CappedHero,
}
