/*
 * Holds an attack target as either a world object or a fixed map point. The object constructor
 * stores a zero point, and the point constructor stores a null object.
 */
using UnityEngine;
using DeterministicSimulation;

public struct TargetInfo
{
	private WorldObject targetWorldObject;
	
	private FVector2 targetPosition;
	
	public TargetInfo(WorldObject targetWorldObject)
	{
		this.targetWorldObject = targetWorldObject;
		this.targetPosition = FVector2.zero;
	}
	
	public TargetInfo(FVector2 targetPosition)
	{
		this.targetWorldObject = null;
		this.targetPosition = targetPosition;
	}
	
	public WorldObject TargetWorldObject
	{
		get { return targetWorldObject; }
	}

	/// <summary>
	/// The object's current position when an object is targeted.
	/// </summary>
	public FVector2 TargetPosition
	{
		// An object target wins, so the position follows the object as it moves.
		get { return targetWorldObject != null ? targetWorldObject.Position : targetPosition; }
	}
	
	public void Clear()
	{
		targetWorldObject = null;
		targetPosition = FVector2.zero;
	}
}
