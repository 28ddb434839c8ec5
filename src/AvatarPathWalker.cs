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
	static fint MIN_SIDEWALK_DISTANCE = 1;

	public bool Sidewalking { get { return sidewalking; } }

    protected override void OnInitDependencies()
	{
		base.OnInitDependencies();
		avatar = entity.FindComponent<Avatar>();
	}

    /// <summary>
    /// ignoreStamina lets a walk go ahead regardless of stamina; the direction defaults to forward.
    /// </summary>
    public void WalkTo(FVector2 targetPosition, SimulationEntity targetEntity, 
		bool ignoreStamina = false, WalkDirection walkDirection = WalkDirection.Forward)
	{
		sidewalking = false;
		if (avatar.CanWalk == false || (ignoreStamina == false && avatar.Stamina <= 0)) {
			Stop();
			return;
		}
		WalkTo(targetPosition, targetEntity, Speed, 0, false, walkDirection);
	}

	/// <summary>
	/// The walk speed from the attributes, slowed down while the avatar is.
	/// </summary>
	fint Speed
	{
		get { return avatar.Attributes.WalkSpeed * avatar.Attributes.SpeedMultiplier; }
	}

	

	/// <summary>
	/// Circles the target at the given speed for the given time.
	/// </summary>
	public void SideWalkAround(WorldObject target, fint speed, fint time)
	{
		Stop();
		sidewalking = true;
		sidewalkingTarget = target;
		sidewalkingSpeed = speed;
		sidewalkingTime = time;
	}

    protected override void OnStopWalking()
	{
		base.OnStopWalking();
	}
	
    protected override void OnUpdate()
	{
		if (walking) {
			speed = Speed;
		}
		base.OnUpdate();
		UpdateSidewalking();
	}

	/// <summary>
	/// Steps sideways around the target, facing it, and out to MIN_SIDEWALK_DISTANCE when nearer;
	/// ends when its time is up, the avatar cannot walk or the way is blocked.
	/// </summary>
	public void UpdateSidewalking()
	{
		if (sidewalking == false) {
			return;
		}
		sidewalkingTime -= fint.One / simulation.deltaTime;
		FVector2 targetPosition = sidewalkingTarget.Position;
		FVector2 away = worldTransform.position - targetPosition;
		if (sidewalkingTime <= 0 || avatar.CanWalk == false || away == FVector2.zero) {
			sidewalking = false;
			return;
		}
		fint step = sidewalkingSpeed / simulation.deltaTime;
		FVector2 direction = away.normalized;
		FVector2 side = new FVector2(-direction.y, direction.x);
		if (away.magnitude < MIN_SIDEWALK_DISTANCE) {
			side = side + direction;
		}
		if (worldTransform.MoveTo(worldTransform.position + side.normalized * step, step) == false) {
			sidewalking = false;
		}
		worldTransform.LookAt(targetPosition.x, targetPosition.y);
	}
}
