/*
 * Raycast result holding the hit point, plus the cell and the transform that were hit.
 */
namespace DeterministicSimulation
{
	public struct WorldRaycastHitInfo
	{
		public FVector2 hitPoint;
		public WorldCell hitCell;
		public WorldTransform hitTransform;
	}
}
