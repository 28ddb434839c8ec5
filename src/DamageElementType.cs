/// <summary>
/// Element of a damage, with Normal first as the zero value.
/// </summary>
public enum DamageElementType
{
    Normal,
    Poison,
    Fire,
    Ice,
    Lightning,
    Fear,
    Bleed
}
