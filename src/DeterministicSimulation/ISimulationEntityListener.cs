/*
 * Callback contract through which an implementer is told that a simulation entity was destroyed.
 */
namespace DeterministicSimulation
{
	public interface ISimulationEntityListener
	{
		void EntityDestroyed( SimulationEntity entity );
	}
}
