/*
 * Map entity that carries an endPositionOrder number and has Unity Scene-view gizmo callbacks.
 */
using DeterministicSimulation;
using UnityEngine;

public class WorldMapEndPosition : WorldMapEntity
{
	public int endPositionOrder;
	public void OnDrawGizmos()
	{
	}
	public void OnDrawGizmosSelected()
	{
	}
}
