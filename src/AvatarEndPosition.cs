/*
 * Holds an ordered end position with its rotation; a matching parameters class carries the same
 * three values.
 */
using DeterministicSimulation;

public class AvatarEndPositionParameters
{
	public int order;
	public FVector2 position;
	public fint rotation;
}

public class AvatarEndPosition : SimulationComponent
{
	public int order;
	public FVector2 position;
	public fint rotation;

    protected override void OnInit(object parameters) { }
}
