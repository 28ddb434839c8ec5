namespace DeterministicSimulation
{
    public class SimulationComponentManager
    {
        public Simulation simulation;

        public Simulation Simulation { get { return simulation; } }

        public SimulationComponentManager()
        {
        }

        protected virtual void OnInit(object parameters)
        {
        }

        protected virtual void OnInitDependencies()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnUpdate()
        {
        }

        protected virtual void OnComponentAdded(SimulationComponent component)
        {
        }

        protected virtual void OnComponentRemoved(SimulationComponent component)
        {
        }

        public void Log(string message)
        {
        }

        public void LogError(string message)
        {
        }
    }
}
