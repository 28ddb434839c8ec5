/// <summary>
/// Kinds of building, with None as the zero value.
/// </summary>
public enum BuildingType
{
    None,
    Treasury,
    Altar,
    HeroesGuild,
    Mines,
    Armory,
    SageTower,
    Barracks,
    HallOfHeroes,
    Tavern,
    TrainingGrounds,
}
