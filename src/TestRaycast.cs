/*
 * Draws editor gizmos only: a yellow sphere of the given radius here and, when selected, a line to
 * target.
 */
using DeterministicSimulation;
using UnityEngine;

public class TestRaycast : MonoBehaviour 
{
	public WorldMap map;
	public TestRaycast target;
	public float radius;
	public bool ignoreDynamicEntities;
	
	public void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(transform.position, radius);
	}

	public void OnDrawGizmosSelected()
	{
		if (target != null)
		{
			Gizmos.DrawLine(transform.position, target.transform.position);
		}
	}
}
