using System.Collections.Generic;

namespace DeterministicSimulation
{
    public class Simulation
    {
        public static bool useView;

        public fint fixedTime;
        /// <summary>
        /// Ticks per second, e.g. 20.
        /// </summary>
        public int deltaTime;

        public Simulation()
        {
        }

        public void Init(SimulationTemplate template, ISimulationListener listener)
        {
        }

        public void Init()
        {
        }

        public void SetRandomSeed(int seed)
        {
        }

        public void Destroy()
        {
        }

        public T GetManager<T>() where T : SimulationComponentManager
        {
            return null;
        }

        public T GetManager<T>(object key) where T : SimulationComponentManager
        {
            return null;
        }

        public void AddManager<T>(object parameters = null) where T : SimulationComponentManager, new()
        {
        }

        public T AddEntityImmediately<T>(object parameters, bool init) where T : SimulationComponent
        {
            return null;
        }

        public WorldCell WorldGetCell(FVector2 position)
        {
            return null;
        }

        public void WorldQueueTransformsInside(List<SimulationEntity> entities, FVector3 position)
        {
        }
    }
}
