/*
 * Steps every SimulationBehavior once per manager update, in list order. ShuffleComponents
 * reorders that list with the deterministic random source, so the new order follows from the seed.
 */
using System.Linq;

namespace DeterministicSimulation
{
    public class SimulationBehaviorManager : SimulationComponentManagerTemplate<SimulationBehavior>
    {
        DeterministicRandom random;

        public SimulationBehaviorManager()
        {
        }

        protected override void OnInitDependencies()
        {
            // The random manager is looked up here, so ShuffleComponents needs this step to have
            // run first.
            random = Simulation.GetManager<DeterministicRandom>();
        }
  
        /*
         * OnUpdateComponents
         */
        protected override void OnUpdateComponents()
        {
            // Behaviours that add or remove components during this loop are deferred by the base
            // class, so the list and its count stay fixed while it runs.
            for (int i = 0; i < components.Count; i++) {
                components[i].Update();
            }
        }

        public void ShuffleComponents()
        {
            random.Shuffle<SimulationBehavior>(components);
        }
    }
}
