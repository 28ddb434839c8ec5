using DeterministicSimulation;

/// <summary>
/// A shot in flight: it starts at its source, flies to its target at the projectile's speed, then
/// hits or misses it. After a hit it may bounce on to the nearest other enemy, up to MaxBounces
/// times; then its entity is destroyed.
/// </summary>
public class Projectile : SimulationBehavior
{
	AttackInfo attackInfo;
	DamageInfo damage;
	ProjectileEntry projectileEntry;
	fint bounceChance;
	int bounces;

	WorldTransform worldTransform;
	ProjectileListener projectileListener;

	protected override void OnInit(object parameters)
	{
		ProjectileParameters p = (ProjectileParameters) parameters;
		attackInfo = p.attackInfo;
		damage = p.damage;
		projectileEntry = p.projectileEntry;
		bounceChance = p.bounceChance;
		worldTransform = entity.worldTransform;
		worldTransform.position = attackInfo.source.Position;
	}

	public AttackInfo AttackInfo
	{
		get { return attackInfo; }
	}

	public void SetProjectileListener(ProjectileListener projectileListener)
	{
		this.projectileListener = projectileListener;
	}

	protected override void OnUpdate()
	{
		FVector2 delta = attackInfo.target.TargetPosition - worldTransform.position;
		fint distance = delta.magnitude;
		fint step = projectileEntry.Speed / simulation.deltaTime;
		if (distance > step) {
			worldTransform.position += delta * (step / distance);
			return;
		}
		worldTransform.position = attackInfo.target.TargetPosition;

		FVector2 direction = delta.normalized;
		WorldObject target = attackInfo.target.TargetWorldObject;
		if (attackInfo.hitTarget == false || (target != null && target.IsAlive == false)) {
			WeaponUtils.MissTarget(attackInfo, damage, direction, projectileEntry.Speed, projectileListener);
		} else {
			WeaponUtils.HitTarget(attackInfo, damage, direction, projectileEntry.Speed, projectileListener, false);
			if (Bounce(target)) {
				return;
			}
		}
		DestroySelfEntity();
	}

	bool Bounce(WorldObject hitObject)
	{
		Avatar source = attackInfo.source as Avatar;
		if (source == null || bounces >= projectileEntry.MaxBounces || source.Roll(bounceChance) == false) {
			return false;
		}
		Avatar next = source.avatarsManager.GetNearestEnemy(source, worldTransform.position, AvatarTargetQueryFlags.None, hitObject);
		if (next == null) {
			return false;
		}
		bounces++;
		attackInfo.target = new TargetInfo(next);
		if (projectileListener != null) {
			WeaponUtils.RetargetProjectile(projectileListener, false);
		}
		return true;
	}
}
