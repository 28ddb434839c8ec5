using UnityEngine;

public class SimulationGUIObject : MonoBehaviour
{
	public virtual void Awake()
	{
	}

	protected virtual void OnSimulationCreated()
	{
	}

	protected virtual void OnSimulationDestroyed()
	{
	}
}
