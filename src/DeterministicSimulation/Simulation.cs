/*
 * Runs a fixed-step simulation. Init(template, listener) runs the template entries, Init()
 * resolves every manager's dependencies, Update is then called once per tick, and Destroy tears
 * everything down. Managers update in the order they were added. Each component is handed to every
 * manager whose HandlesComponent accepts it. Entity destruction requested during an update is
 * queued and carried out after all managers have run, so removal callbacks never run in the middle
 * of another manager's update.
 */
using System.Collections.Generic;

namespace DeterministicSimulation
{
    public class Simulation
    {
        public static bool useView;

        /// <summary>
        /// Recomputed from ticks on every Update. It is not accumulated.
        /// </summary>
        public fint fixedTime;
        /// <summary>
        /// Ticks per second, e.g. 20.
        /// </summary>
        public int deltaTime = 20;

        List<SimulationComponentManager> managers = new List<SimulationComponentManager>();
        List<SimulationEntity> entities = new List<SimulationEntity>();
        List<SimulationEntity> entitiesToDestroy = new List<SimulationEntity>();
        ISimulationListener listener;
        /// <summary>
        /// Ids are pre-incremented, so the first entity gets id 1.
        /// </summary>
        int lastEntityId;
        int ticks;
        /// <summary>
        /// Once this is set, AddManager resolves a new manager's dependencies immediately instead
        /// of waiting for Init().
        /// </summary>
        bool initialized;
        /// <summary>
        /// This is true only while managers are updating. DestroyEntity checks it to decide whether
        /// to defer.
        /// </summary>
        bool updating;

        public Simulation()
        {
        }

        /// <summary>
        /// Creates the template's managers in order and gives each its parameters.
        /// </summary>
        public void Init(SimulationTemplate template, ISimulationListener listener)
        {
            this.listener = listener;

            for (int i = 0; i < template.managers.Count; i++) {
                // Each entry is invoked with this simulation, in list order.
                template.managers[i](this);
            }
        }

        /// <summary>
        /// Runs after set-up, once every manager exists: the managers resolve their dependencies.
        /// Managers added later resolve theirs when added.
        /// </summary>
        public void Init()
        {
            for (int i = 0; i < managers.Count; i++) {
                managers[i].InternalInitDependencies();
            }
            initialized = true;

            // The listener is told only after every dependency has been resolved.
            if (listener != null) {
                listener.SimulationInitialized();
            }
        }

        /// <summary>
        /// One tick: fixedTime advances by 1 / deltaTime seconds, counted from the ticks so that
        /// no rounding adds up, and the managers update in the order they were added. Entities
        /// destroyed meanwhile are removed at the end.
        /// </summary>
        public void Update()
        {
            // With deltaTime 20 on the third tick, 3 / 20 gives raw 9830, which is about 0.15
            // seconds.
            fixedTime = (fint)(++ticks) / deltaTime;

            updating = true;
            for (int i = 0; i < managers.Count; i++) {
                managers[i].InternalUpdate();
            }
            updating = false;

            // An entity queued twice is harmless: the second DestroyEntityNow finds it already
            // removed and returns.
            for (int i = 0; i < entitiesToDestroy.Count; i++) {
                DestroyEntityNow(entitiesToDestroy[i]);
            }
            entitiesToDestroy.Clear();
        }

        public void SetRandomSeed(int seed)
        {
            DeterministicRandomParameters parameters = new DeterministicRandomParameters();
            parameters.seed = seed;
            // This re-runs the DeterministicRandom manager's init with the new seed. Without that
            // manager, GetManager returns null and this throws.
            GetManager<DeterministicRandom>().InternalInit(parameters);
        }

        public void Destroy()
        {
            // Each call removes entities[0] from the list, so the loop always ends.
            while (entities.Count > 0) {
                DestroyEntityNow(entities[0]);
            }

            for (int i = 0; i < managers.Count; i++) {
                managers[i].InternalDestroy();
            }
            // After this, every GetManager call returns null.
            managers.Clear();
        }

        public T GetManager<T>() where T : SimulationComponentManager
        {
            for (int i = 0; i < managers.Count; i++) {
                // The first manager added wins. A subclass of T also matches.
                T manager = managers[i] as T;
                if (manager != null) {
                    return manager;
                }
            }
            return null;
        }

        public T GetManager<T>(object key) where T : SimulationComponentManager
        {
            for (int i = 0; i < managers.Count; i++) {
                T manager = managers[i] as T;
                // The static Equals treats two null keys as equal and calls the key's own Equals
                // otherwise.
                if (manager != null && Equals(manager.key, key)) {
                    return manager;
                }
            }
            return null;
        }

        public void AddManager<T>(object parameters = null) where T : SimulationComponentManager, new()
        {
            T manager = new T();
            // The back-reference is set before InternalInit, so OnInit can already reach the
            // simulation.
            manager.simulation = this;
            managers.Add(manager);

            manager.InternalInit(parameters);
            // Before Init(), dependency resolution is left to Init(), which handles every manager
            // added so far.
            if (initialized) {
                manager.InternalInitDependencies();
            }
        }

        /// <summary>
        /// Creates an entity with a WorldTransform and a component of type T that gets the
        /// parameters.
        /// </summary>
        public T AddEntityImmediately<T>(object parameters, bool init) where T : SimulationComponent, new()
        {
            SimulationEntity entity = new SimulationEntity();
            entity.id = ++lastEntityId;
            entity.simulation = this;
            entities.Add(entity);

            // The WorldTransform is added before the T component and stored on the entity. The
            // same init flag goes to both.
            entity.worldTransform = entity.AddComponent<WorldTransform>(null, init);
            T component = entity.AddComponent<T>(parameters, init);

            // The listener hears of the entity only after both components exist.
            if (listener != null) {
                listener.EntityAdded(entity);
            }
            return component;
        }

        internal void AddComponentToManagers(SimulationComponent component)
        {
            for (int i = 0; i < managers.Count; i++) {
                // A component can be accepted by several managers. Each one is notified, in
                // manager order.
                if (managers[i].HandlesComponent(component)) {
                    managers[i].InternalAddComponent(component);
                }
            }
        }

        internal void DestroyEntity(SimulationEntity entity)
        {
            if (updating) {
                entitiesToDestroy.Add(entity);
            } else {
                DestroyEntityNow(entity);
            }
        }

        /// <summary>
        /// A failed Remove means the entity was already destroyed or never added, so repeated
        /// destruction does nothing.
        /// </summary>
        void DestroyEntityNow(SimulationEntity entity)
        {
            if (entities.Remove(entity) == false) {
                return;
            }

            for (int i = 0; i < entity.components.Count; i++) {
                SimulationComponent component = entity.components[i];
                // Every handling manager drops the component before the component's own
                // InternalDestroy runs.
                for (int j = 0; j < managers.Count; j++) {
                    if (managers[j].HandlesComponent(component)) {
                        managers[j].InternalRemoveComponent(component);
                    }
                }
                component.InternalDestroy();
            }

            // The entity's own listeners are told before the simulation listener.
            for (int i = 0; i < entity.listeners.Count; i++) {
                entity.listeners[i].EntityDestroyed(entity);
            }
            if (listener != null) {
                listener.EntityDestroyed(entity);
            }
        }

        public WorldCell WorldGetCell(FVector2 position)
        {
            // This throws if no World manager has been added.
            return GetManager<World>().GetCell(position);
        }

        /// <summary>
        /// Adds the entities of the transforms in the cell at (position.x, position.z).
        /// </summary>
        public void WorldQueueTransformsInside(List<SimulationEntity> entities, FVector3 position)
        {
            // The 3D x and z map to the grid's two axes, and y is ignored.
            WorldCell cell = WorldGetCell(new FVector2(position.x, position.z));
            // A position outside the world adds nothing.
            if (cell == null) {
                return;
            }
            // Entities are appended without clearing the list or removing duplicates. An entity
            // with several entries in the cell appears several times.
            for (int i = 0; i < cell.childs.Count; i++) {
                entities.Add(cell.childs[i].Entity);
            }
            for (int i = 0; i < cell.metadatas.Count; i++) {
                entities.Add(cell.metadatas[i].Entity);
            }
        }
    }
}
