/*
 * Marker map entity with no data of its own, only Unity Scene-view gizmo callbacks.
 */
using DeterministicSimulation;
using UnityEngine;

public class WorldMapScriptPosition : WorldMapEntity
{
	public void OnDrawGizmos()
	{
	}
	public void OnDrawGizmosSelected()
	{
	}
}
