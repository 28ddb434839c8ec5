using System.Collections.Generic;

namespace DeterministicSimulation
{
    public class SimulationEntity
    {
        public int id;
        public Simulation simulation;
        public WorldTransform worldTransform;

        internal List<SimulationComponent> components = new List<SimulationComponent>();
        internal List<ISimulationEntityListener> listeners = new List<ISimulationEntityListener>();

        public SimulationEntity()
        {
        }

        public void AddListener(ISimulationEntityListener listener)
        {
            listeners.Add(listener);
        }

        /// <summary>
        /// With init, OnInit gets the parameters and OnInitDependencies follows at once; the
        /// component then goes to every manager of its type.
        /// </summary>
        public T AddComponent<T>(object parameters, bool init = true) where T : SimulationComponent, new()
        {
            T component = new T();
            component.simulation = simulation;
            component.entity = this;
            components.Add(component);

            if (init) {
                component.InternalInit(parameters);
                component.InitDependencies(this);
            }

            simulation.AddComponentToManagers(component);
            return component;
        }

        /// <summary>
        /// During a simulation step the entity is removed when the step ends.
        /// </summary>
        public void Destroy()
        {
            simulation.DestroyEntity(this);
        }

        public T FindComponent<T>() where T : SimulationComponent
        {
            for (int i = 0; i < components.Count; i++) {
                T component = components[i] as T;
                if (component != null) {
                    return component;
                }
            }
            return null;
        }
    }
}
