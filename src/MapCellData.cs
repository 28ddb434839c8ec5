/*
 * Plain data for one map cell: cover positions and cover types, plus global cell X and Y.
 */
using DeterministicSimulation;

public class MapCellData
{
    public FVector2[] coverPositions;
    public CoverType[] coverTypes;
    public int globalCellX;
    public int globalCellY;
}
