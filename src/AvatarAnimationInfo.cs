/*
 * Per-tick animation state: flags, a walk-and-shoot target, manual movement and combo step.
 */
using DeterministicSimulation;

public struct AvatarAnimationInfo
{
	public AvatarAnimationFlags flags;
	public FVector2 walkingShootingToPosition;

	public bool manualMoving;
	public fint manualMovingSpeed;

	public int comboStep;
	
	public void Clear() { }
}
