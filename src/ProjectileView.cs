using DeterministicSimulation;
using UnityEngine;

/// <summary>
/// Pooled view of one simulation projectile. It is both the element type of its pool and the
/// listener for that projectile's hit and retarget callbacks.
/// </summary>
public class ProjectileView : WorldEntityView, PoolableObject<ProjectileView>, ProjectileListener
{
	protected Projectile bullet;

	protected WeaponView weaponView;

	protected Collider targetCollider;

	protected Transform targetTransform;

	protected AvatarView sourceAvatar;

	protected AvatarView targetAvatar;

	/// <summary>
	/// Inside OnProjectileHit the parameter named damage hides this field, so the field can only be
	/// reached there through this.damage.
	/// </summary>
	protected DamageInfo damage;

	protected bool projectileMissedAtBirth;

	private bool hitEffectShown;

	private ExtendablePool<ProjectileView> projPool;

	/// <summary>
	/// HideInInspector only hides the field in the inspector. Unity still serializes it because it
	/// is public.
	/// </summary>
	[HideInInspector]
	public ProjectileViewSounds sounds;

	/// <summary>
	/// Overrides WorldEntityView.Awake. The base version runs only if it is called from this
	/// override.
	/// </summary>
	public override void Awake()
	{
	}

	public void OnRetrieve(ExtendablePool<ProjectileView> pool)
	{
	}

	public void OnReturn()
	{
	}

	public void ReturnProjectileToPool()
	{
	}

	protected override void OnEntityDestroyed()
	{
	}

	protected override void OnInit()
	{
	}

	/// <summary>
	/// Its damage parameter hides the damage field of the same name.
	/// </summary>
	public void OnProjectileHit(bool hit, fint speed, DamageInfo damage, fint distanceTravelled, WorldObject hitObject)
	{
	}

	/// <summary>
	/// Virtual hook for subclasses. Unlike OnProjectileHit, its parameters carry no DamageInfo.
	/// </summary>
	public virtual void OnProjectileViewHit(bool hit, fint speed, fint distanceTravelled, WorldObject hitObject)
	{
	}

	protected void PlayBlockSound(bool critical)
	{
	}

	protected void PlayHitSound(bool critical)
	{
	}

	private void FindTargetCollider()
	{
	}

	private void InitSourcePosition()
	{
	}

	private void InitTargetPosition()
	{
	}

	public override void PreLoadAssets()
	{
	}

	/// <summary>
	/// This is the public listener callback. OnProjectileViewRetargeted below is the protected
	/// virtual hook that subclasses override.
	/// </summary>
	public void OnProjectileRetarget(bool miss)
	{
	}

	protected virtual void OnProjectileViewRetargeted()
	{
	}
}
