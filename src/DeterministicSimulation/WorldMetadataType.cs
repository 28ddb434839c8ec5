/*
 * Metadata kinds for world data; None is -1, so PointOfInterest is the first value at 0.
 */
namespace DeterministicSimulation
{
	public enum WorldMetadataType
	{
		None = -1,
		PointOfInterest = 0
	}
}
