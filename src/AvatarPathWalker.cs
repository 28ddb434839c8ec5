using DeterministicSimulation;

/// <summary>
/// A path walker for avatars that adds sidestepping around a target.
/// </summary>
public class AvatarPathWalker : WorldPathWalkerAStarNew
{
	Avatar avatar;

	bool sidewalking = false;
	WorldObject sidewalkingTarget;
	fint sidewalkingTime;
	fint sidewalkingSpeed;

	/// <summary>
	/// Static, so every walker shares one minimum sidestep distance.
	/// </summary>
	static fint MIN_SIDEWALK_DISTANCE;

    protected override void OnInitDependencies() { }

    /// <summary>
    /// ignoreStamina lets a walk go ahead regardless of stamina; the direction defaults to forward.
    /// </summary>
    public void WalkTo(FVector2 targetPosition, SimulationEntity targetEntity, 
		bool ignoreStamina = false, WalkDirection walkDirection = WalkDirection.Forward) { }

	

	/// <summary>
	/// Circles the target at the given speed for the given time.
	/// </summary>
	public void SideWalkAround(WorldObject target, fint speed, fint time) { }

    protected override void OnStopWalking() { }
	
    protected override void OnUpdate() { }

	public void UpdateSidewalking() { }
}
