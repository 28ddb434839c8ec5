using DeterministicSimulation;
using UnityEngine;

/// <summary>
/// Editor gizmo for testing raycasts against map. It casts toward target using radius.
/// </summary>
public class TestRaycast : MonoBehaviour 
{
	public WorldMap map;
	public TestRaycast target;
	public float radius;
	public bool ignoreDynamicEntities;
	
	public void OnDrawGizmos()
	{
	}

	public void OnDrawGizmosSelected()
	{
	}
}
