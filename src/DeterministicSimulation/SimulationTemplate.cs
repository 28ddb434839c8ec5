namespace DeterministicSimulation
{
    public class SimulationTemplate
    {
        public SimulationTemplate()
        {
        }

        public void AddComponentManager<T>(object parameters = null) where T : SimulationComponentManager, new()
        {
        }
    }
}
