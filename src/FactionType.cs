/// <summary>
/// Factions numbered one to three, with None as zero.
/// </summary>
public enum FactionType
{
    None = 0,
    Faction1 = 1,
    Faction2 = 2,
    Faction3 = 3
}
