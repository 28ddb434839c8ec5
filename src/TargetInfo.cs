using UnityEngine;
using DeterministicSimulation;

public struct TargetInfo
{
	private WorldObject targetWorldObject;
	
	private FVector2 targetPosition;
	
	/// <summary>
	/// Targets an object; the position is left at zero.
	/// </summary>
	public TargetInfo(WorldObject targetWorldObject)
	{
		this.targetWorldObject = targetWorldObject;
		this.targetPosition = FVector2.zero;
	}
	
	/// <summary>
	/// Targets a fixed position with no object.
	/// </summary>
	public TargetInfo(FVector2 targetPosition)
	{
		this.targetWorldObject = null;
		this.targetPosition = targetPosition;
	}
	
	/// <summary>
	/// Returns to the empty state: no object and position zero.
	/// </summary>
	public void Clear()
	{
		targetWorldObject = null;
		targetPosition = FVector2.zero;
	}
}
