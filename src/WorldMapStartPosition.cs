/*
 * Map entity tagged with an AvatarStartPositionType, with Unity Scene-view gizmo callbacks.
 */
using DeterministicSimulation;
using UnityEngine;

public class WorldMapStartPosition : WorldMapEntity
{
	public AvatarStartPositionType startPositionType;
	public void OnDrawGizmos()
	{
	}
	public void OnDrawGizmosSelected()
	{
	}
}
