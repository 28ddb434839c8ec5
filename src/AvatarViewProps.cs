/*
 * Data pair for an avatar view: an FVector2 end position and a spawningTiles count.
 */
using DeterministicSimulation;

public class AvatarViewProps
{
    public FVector2 endPosition;
    public int spawningTiles;
}
