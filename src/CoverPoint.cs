/*
 * A cover point whose position, id and CoverType come from the constructor, while busyState starts
 * at its default value.
 */
using DeterministicSimulation;

public class CoverPoint
{
    public FVector2 position;
    public int id;
    public CoverType type;
    public CoverPointBusyState busyState;

    public CoverPoint(FVector2 position, int id, CoverType type)
    {
        this.position = position;
        this.id = id;
        this.type = type;
    }
}
