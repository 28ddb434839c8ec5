namespace DeterministicSimulation
{
    public class SimulationEntity
    {
        public int id;
        public Simulation simulation;
        public WorldTransform worldTransform;

        public SimulationEntity()
        {
        }

        public void Destroy()
        {
        }

        public T FindComponent<T>() where T : SimulationComponent
        {
            return null;
        }
    }
}
