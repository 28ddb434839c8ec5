/*
 * Generic manager that keeps the simulation components of one type in a list and lets subclasses
 * update them. While an update runs, adds and removals go to pending lists. They are applied after
 * OnUpdateComponents returns, adds first and removals second, so subclasses can loop over
 * components by index without the list changing under them.
 */
using System.Collections.Generic;

namespace DeterministicSimulation
{
    public class SimulationComponentManagerTemplate<TComponent> : SimulationComponentManager
        where TComponent : SimulationComponent
    {
        protected bool insideUpdate;
        protected List<TComponent> components = new List<TComponent>();
        List<TComponent> componentsToAdd = new List<TComponent>();
        List<TComponent> componentsToRemove = new List<TComponent>();

        internal sealed override bool HandlesComponent(SimulationComponent component)
        {
            // Sealed, so each manager built on this template claims exactly the components
            // assignable to TComponent.
            return component is TComponent;
        }

        protected sealed override void OnComponentAdded(SimulationComponent component)
        {
            TComponent t = component as TComponent;
            // A component of the wrong type is logged and ignored.
            if (t == null) {
                Log("Error while trying to add component with type: " + component.GetType());
                return;
            }

             // Deferred during an update and added at once otherwise. Nothing checks for
             // duplicates, so adding the same component twice lists it twice.
             if (insideUpdate) {
                componentsToAdd.Add(t);
             } else {
                components.Add(t);
             }
        }

        protected sealed override void OnComponentRemoved(SimulationComponent component)
        {
            TComponent t = component as TComponent;
            if (t == null) {
                Log("Error while trying to remove component with type: " + component.GetType());
                return;
            }

            if (insideUpdate) {
                componentsToRemove.Add(t);
            } else {
                // List.Remove drops only the first matching entry.
                components.Remove(t);
            }
        }
              
        /*
         * OnUpdate
         */
        protected sealed override void OnUpdate()
        {
            // The flag covers both the subclass loop and the applying of pending changes.
            insideUpdate = true;
            {
                OnUpdateComponents();

                // Add/remove components
                if (componentsToAdd.Count > 0) {
                    // Adds are applied before removals, so a component both added and removed
                    // during one update ends up absent.
                    components.AddRange(componentsToAdd);
                    componentsToAdd.Clear();
                }

                if (componentsToRemove.Count > 0) {
                    foreach(var c in componentsToRemove) {
                        components.Remove(c);
                    }
                    componentsToRemove.Clear();
                }
            }
            insideUpdate = false;
        }

        /// <summary>
        /// Does nothing by default; subclasses loop over components here.
        /// </summary>
        protected virtual void OnUpdateComponents()
        {                
        }
    }
}
