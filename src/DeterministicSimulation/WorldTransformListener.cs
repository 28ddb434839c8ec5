/*
 * Callback contract that receives the other WorldTransform involved in a collision hit.
 */
namespace DeterministicSimulation
{
	public interface WorldTransformListener
	{
		void OnCollisionHit( WorldTransform other );
	}
}
