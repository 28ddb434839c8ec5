/// <summary>
/// Gear slot kinds, with None as zero.
/// </summary>
public enum GearType
{
    None = 0,
    Amulet,
    Armor,
    Weapon,
    HeadGear,
    Ring,
}
