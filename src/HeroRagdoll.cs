using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ragdoll for heroes. As an AvatarViewListener it receives the avatar view's death, elemental,
/// buff, freeze and slow callbacks.
/// </summary>
public class HeroRagdoll : Ragdoll, AvatarViewListener
{
	private Rigidbody[] rigidbodies;

	private Collider[] colliders;

	private List<Transform> bones;

	/// <summary>
	/// Keyed by bone Transform, so each bone maps to at most one parent.
	/// </summary>
	private Dictionary<Transform, Transform> boneParentMap;

	/// <summary>
	/// Ragdoll's Awake, EnableRagdoll and DisableRagdoll are not virtual, so this hook and the two
	/// below are where this subclass extends them.
	/// </summary>
	protected override void OnInitialize()
	{
	}

	public override void AddRandomVelocity(float magnitude)
	{
	}

	protected override void OnEnableRagdoll()
	{
	}

	protected override void OnDisableRagdoll()
	{
	}

	/// <summary>
	/// Unity calls OnDrawGizmos only in the editor, so it has no effect in builds.
	/// </summary>
	public void OnDrawGizmos()
	{
	}

	public void OnAvatarViewDeath()
	{
	}

	public void OnAvatarViewElementalDamageStateChange(bool active, DamageElementType type)
	{
	}

	public void OnAvatarViewBuffDebuffChange(AttributeModifiers modifiers)
	{
	}

	public void OnAvatarViewFreezeStateChange(bool active)
	{
	}

	public void OnAvatarViewSlowStateChange(bool active)
	{
	}
}
