/// <summary>
/// How damage was dealt: ranged, melee or explosion.
/// </summary>
public enum DamageType
{
    Ranged,
    Melee,
    Explosion,
}
