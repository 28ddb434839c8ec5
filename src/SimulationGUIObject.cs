/*
 * MonoBehaviour base whose Awake hooks OnSimulationCreated and OnSimulationDestroyed to
 * SimulationView.Instance's events.
 */
using UnityEngine;

public class SimulationGUIObject : MonoBehaviour
{
	public virtual void Awake()
	{
		// A subclass that overrides Awake must call base.Awake, or neither hook ever fires.
		SimulationView.Instance.SimulationCreated += simulationView => OnSimulationCreated();
		SimulationView.Instance.SimulationDestroyed += simulationView => OnSimulationDestroyed();
	}

	protected virtual void OnSimulationCreated()
	{
	}

	protected virtual void OnSimulationDestroyed()
	{
	}
}
