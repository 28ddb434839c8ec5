/*
 * View of one projectile, taken from a pool. OnInit finds the projectile component, registers as
 * its listener and notes whether the attack missed at birth. It then looks up the source avatar's
 * view and weapon view, and the target's view, transform and collider. Hits play one hit sound per
 * retrieval and pass on to OnProjectileViewHit, and retargets look the target up again. OnRetrieve
 * resets the sound flag, OnReturn drops the references, and ReturnProjectileToPool sends the view
 * back.
 */
using DeterministicSimulation;
using UnityEngine;

public class ProjectileView : WorldEntityViewSimple, PoolableObject<ProjectileView>, ProjectileListener
{
	protected Projectile bullet;

	protected WeaponView weaponView;

	protected Collider targetCollider;

	protected Transform targetTransform;

	protected AvatarView sourceAvatar;

	protected AvatarView targetAvatar;

	protected DamageInfo damage;

	protected bool projectileMissedAtBirth;

	private bool hitEffectShown;

	private ExtendablePool<ProjectileView> projPool;

	[HideInInspector]
	public ProjectileViewSounds sounds;

	public override void Awake()
	{
		base.Awake();
		sounds = GetComponent<ProjectileViewSounds>();
	}

	public void OnRetrieve(ExtendablePool<ProjectileView> pool)
	{
		projPool = pool;
		// Reset on each retrieval so that a reused view can play its hit sound again.
		hitEffectShown = false;
	}

	public void OnReturn()
	{
		bullet = null;
		sourceAvatar = null;
		targetAvatar = null;
		weaponView = null;
	}

	public void ReturnProjectileToPool()
	{
		projPool.Return(this);
	}

	protected override void OnEntityDestroyed()
	{
	}

	protected override void OnInit()
	{
		base.OnInit();
		bullet = simulationEntity.FindComponent<Projectile>();
		bullet.SetProjectileListener(this);
		projectileMissedAtBirth = bullet.AttackInfo.hitTarget == false;
		InitSourcePosition();
		InitTargetPosition();
	}

	public void OnProjectileHit(bool hit, fint speed, DamageInfo damage, fint distanceTravelled, WorldObject hitObject)
	{
		this.damage = damage;
		// Only the first hit between retrieval and return plays a sound. Later hits still update
		// damage and reach OnProjectileViewHit.
		if (hit && hitEffectShown == false)
		{
			hitEffectShown = true;
			PlayHitSound(damage.critical);
		}
		OnProjectileViewHit(hit, speed, distanceTravelled, hitObject);
	}

	public virtual void OnProjectileViewHit(bool hit, fint speed, fint distanceTravelled, WorldObject hitObject)
	{
	}

	protected void PlayBlockSound(bool critical)
	{
	}

	protected void PlayHitSound(bool critical)
	{
		// Critical hits use the critical sound. With no sounds component or no clip set, nothing
		// is played.
		SoundPropDynamic sound = (sounds == null) ? null : critical ? sounds.hitCriticalSound : sounds.hitNormalSound;
		if (sound != null)
		{
			SoundController.GetInstance().PlayPoolableSound(sound, audio, false, true, PoolableSoundType.MEDIUM, false);
		}
	}

	private void FindTargetCollider()
	{
		// Takes the first collider under the target avatar's view, or null when there is no target
		// avatar.
		targetCollider = (targetAvatar != null) ? targetAvatar.GetComponentInChildren<Collider>() : null;
	}

	private void InitSourcePosition()
	{
		// The `as` cast gives null when the source's view is missing or is not an avatar view;
		// then no weapon view is taken either.
		sourceAvatar = simulationView.GetEntityView(bullet.AttackInfo.source.EntityId) as AvatarView;
		weaponView = (sourceAvatar != null) ? sourceAvatar.weaponView : null;
	}

	private void InitTargetPosition()
	{
		WorldObject target = bullet.AttackInfo.target.TargetWorldObject;
		// Without a target world object, the target view, transform and collider all become null.
		targetAvatar = (target != null) ? simulationView.GetEntityView(target.EntityId) as AvatarView : null;
		targetTransform = (targetAvatar != null) ? targetAvatar.viewTrans : null;
		FindTargetCollider();
	}

	public override void PreLoadAssets()
	{
		if (sounds != null)
		{
			sounds.PreLoadAssets();
		}
	}

	public void OnProjectileRetarget(bool miss)
	{
		// The target is read again from the attack info, so the view, transform and collider
		// follow the new target before subclasses react.
		InitTargetPosition();
		OnProjectileViewRetargeted();
	}

	protected virtual void OnProjectileViewRetargeted()
	{
	}
}
