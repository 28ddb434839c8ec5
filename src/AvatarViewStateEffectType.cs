/// <summary>
/// Visual state effects an avatar view can show, with None as the zero value.
/// </summary>
public enum AvatarViewStateEffectType
{
    None,
    Ignited,
    Poisoned,
    DamageBuff,
    Fear,
    Taunt,
    Thorned,
    Putrify,
    FlameArmor,
    Freeze,
    Slow,
    ComboBuff,
    CriticalBuff,
    Leech,
    CriticalChanceBuff,
    BoneArmor,
}
