using System;

namespace DeterministicSimulation
{
    public class SimulationComponent
    {
        protected internal SimulationEntity entity;
        protected internal Simulation simulation;

        public Simulation Simulation { get { return simulation; } }

        public SimulationEntity Entity { get { return entity; } }

        public int EntityId { get { return entity.id; } }

        public SimulationComponent()
        {
        }

        public void InitDependencies(SimulationEntity entity)
        {
            this.entity = entity;

            OnInitDependencies();
        }

        internal void InternalInit(Object parameters)
        {
            OnInit(parameters);
        }

        internal void InternalDestroy()
        {
            OnDestroy();
        }


        protected virtual void OnInitDependencies()
        {

        }

        protected virtual void OnInit(Object parameters)
        {
        }

        protected virtual void OnDestroy()
        {
        }

        public void DestroySelfEntity()
        {
            if (entity != null) {
                entity.Destroy();
            }
        }

        public void Log(string message)
        {
#if SIMULATION_DEBUG
            if (entity != null && entity.simulation != null) {
                if (entity.simulation.DebugLog != null) {
                    entity.simulation.DebugLog(message);
                }
            }
#endif
        }

        public void LogWarning(string message)
        {
#if SIMULATION_DEBUG
            if (entity != null && entity.simulation != null) {
                if (entity.simulation.DebugLogWarning != null) {
                    entity.simulation.DebugLogWarning(message);
                }
            }
#endif
        }

        public void LogError(string message)
        {
#if SIMULATION_DEBUG
            if (entity != null && entity.simulation != null) {
                if (entity.simulation.DebugLogError != null) {
                    entity.simulation.DebugLogError(message);
                }
            }
#endif
        }
    }
}
