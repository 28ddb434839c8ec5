/*
 * Base class for simulation components stepped by a manager. Update only forwards to OnUpdate,
 * which subclasses override.
 */
namespace DeterministicSimulation
{
    public class SimulationBehavior : SimulationComponent
    {
        string typeName;

        public SimulationBehavior()
        {
        }

        public void Update()
        {
            OnUpdate();
        }

        protected virtual void OnUpdate()
        {
        }
    }
} 
