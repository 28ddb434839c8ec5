/// <summary>
/// Adds an untyped simulationParameters object to the world-map instance base class.
/// </summary>
public class EntityWorldMapTerrainInstance : EntityWorldMapInstanceBase
{
    public object simulationParameters;
}
