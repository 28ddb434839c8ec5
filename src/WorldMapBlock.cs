/*
 * Map entity with allowWalking and allowBullets flags and Unity gizmo callbacks for the Scene
 * view.
 */
using DeterministicSimulation;
using UnityEngine;

public class WorldMapBlock : WorldMapEntity
{
	public bool allowWalking;
	public bool allowBullets;
	public void OnDrawGizmos()
	{
	}
	public void OnDrawGizmosSelected()
	{
	}
}
