using System.Collections.Generic;

namespace DeterministicSimulation
{
    public class SimulationTemplate
    {
        internal List<System.Action<Simulation>> managers = new List<System.Action<Simulation>>();

        public SimulationTemplate()
        {
        }

        /// <summary>
        /// Each simulation initialised from this template gets its own manager, in the order added.
        /// </summary>
        public void AddComponentManager<T>(object parameters = null) where T : SimulationComponentManager, new()
        {
            managers.Add(delegate (Simulation simulation) {
                simulation.AddManager<T>(parameters);
            });
        }
    }
}
