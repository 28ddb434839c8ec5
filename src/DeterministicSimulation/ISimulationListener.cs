/*
 * Callback contract for an entity being added, an entity being destroyed, and the simulation being
 * initialized.
 */
namespace DeterministicSimulation
{
	public interface ISimulationListener
	{
		void EntityAdded( SimulationEntity entity );
		void EntityDestroyed( SimulationEntity entity );

		void SimulationInitialized();
	}
}
