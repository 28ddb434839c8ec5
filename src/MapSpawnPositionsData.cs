/*
 * Plain holder for an IntVector2 cell array and a WorldMapEntity array.
 */
using DeterministicSimulation;

public class MapSpawnPositionsData
{
    public IntVector2[] cells;
    public WorldMapEntity[] instances;
}
