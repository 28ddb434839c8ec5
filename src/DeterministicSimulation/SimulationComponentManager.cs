/*
 * Base class for simulation managers. Simulation drives each manager only through the internal
 * Internal* wrappers, which forward to protected virtual hooks that do nothing by default. OnInit
 * runs when the manager is added, and OnInitDependencies runs at Simulation.Init() or on adding
 * after it. OnUpdate runs once per tick. OnComponentAdded and OnComponentRemoved run for
 * components this manager accepts, and OnDestroy runs at Simulation.Destroy. Log and LogError do
 * nothing.
 */
namespace DeterministicSimulation
{
    public class SimulationComponentManager
    {
        /// <summary>
        /// Simulation.AddManager sets this before OnInit is called.
        /// </summary>
        protected internal Simulation simulation;

        public Simulation Simulation { get { return simulation; } }

        /// <summary>
        /// Tells apart managers of one type for Simulation.GetManager(key).
        /// </summary>
        public object key;

        public SimulationComponentManager()
        {
        }

        internal void InternalInit(object parameters)
        {
            OnInit(parameters);
        }

        internal void InternalInitDependencies()
        {
            OnInitDependencies();
        }

        internal void InternalUpdate()
        {
            OnUpdate();
        }

        internal void InternalDestroy()
        {
            OnDestroy();
        }

        internal void InternalAddComponent(SimulationComponent component)
        {
            OnComponentAdded(component);
        }

        internal void InternalRemoveComponent(SimulationComponent component)
        {
            OnComponentRemoved(component);
        }

        internal virtual bool HandlesComponent(SimulationComponent component)
        {
            // Returning false by default means a manager receives no components unless a subclass
            // overrides this.
            return false;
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
