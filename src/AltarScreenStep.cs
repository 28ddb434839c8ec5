/// <summary>
/// Steps of the altar screen, from picking a hero to waiting on a sacrifice.
/// </summary>
public enum AltarScreenStep
{
    SelectHeroToUpgrade,
    SelectHeroToSacrifice,
    WaitingSacrifice,
}
