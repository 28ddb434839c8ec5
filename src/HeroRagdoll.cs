/*
 * Ragdoll for a hero. On initialize it collects the rigidbodies and colliders under the root,
 * remembers each body's parent for gizmos, and registers as a listener of the avatar view. When
 * the view reports death it turns the bones physical, launches the extra physics objects, spawns
 * debris and adds a random kick. The base class switches the ragdoll off again.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroRagdoll : Ragdoll, AvatarViewListener
{
	/// <summary>
	/// Magnitude of the random kick given to every bone on death.
	/// </summary>
	private const float DEATH_VELOCITY = 2;
	/// <summary>
	/// Spread passed to the debris explosion at the root's position.
	/// </summary>
	private const float DEBRIS_SPREAD = 3;

	public string debrisType;

	private Rigidbody[] rigidbodies;

	private Collider[] colliders;

	private List<Transform> bones;

	private Dictionary<Transform, Transform> boneParentMap;

	protected override void OnInitialize()
	{
		rigidbodies = rootTransform.GetComponentsInChildren<Rigidbody>();
		colliders = rootTransform.GetComponentsInChildren<Collider>();
		bones = new List<Transform>();
		boneParentMap = new Dictionary<Transform, Transform>();
		foreach (Rigidbody body in rigidbodies)
		{
			bones.Add(body.transform);
			// Read only by OnDrawGizmos, which draws a line from each body to its parent.
			boneParentMap[body.transform] = body.transform.parent;
		}
		avatar.AddAvatarViewListener(this);
	}

	public override void AddRandomVelocity(float magnitude)
	{
		foreach (Rigidbody body in rigidbodies)
		{
			// Each body gets its own random vector: up to the magnitude either way on x and z, and
			// only upward on y. It is added to the body's current velocity.
			body.velocity += new Vector3(Random.Range(-1f, 1f), Random.Range(0f, 1f), Random.Range(-1f, 1f)) * magnitude;
		}
	}

	protected override void OnEnableRagdoll()
	{
		SetPhysics(true);
		// Negative forward, so the extra physics objects fly away from the direction the hero
		// faces.
		GetComponent<HeroPhysicObjects>().EnablePhysics(-avatar.viewTrans.forward);
		DebrisManager.Instance.DebrisExplosion(debrisType, rootTransform.position, DEBRIS_SPREAD);
	}

	protected override void OnDisableRagdoll()
	{
		SetPhysics(false);
		GetComponent<HeroPhysicObjects>().DisablePhysics();
	}

	/// <summary>
	/// The bones follow the animation while kinematic; as a ragdoll they fall with their colliders on.
	/// </summary>
	private void SetPhysics(bool ragdoll)
	{
		foreach (Rigidbody body in rigidbodies)
		{
			body.isKinematic = !ragdoll;
			body.velocity = Vector3.zero;
		}
		foreach (Collider c in colliders)
		{
			c.enabled = ragdoll;
		}
	}

	public void OnDrawGizmos()
	{
		foreach (Transform bone in bones)
		{
			Gizmos.DrawLine(bone.position, boneParentMap[bone].position);
		}
	}

	public void OnAvatarViewDeath()
	{
		EnableRagdoll();
		// The kick comes after EnableRagdoll, because SetPhysics resets every body's velocity to
		// zero.
		AddRandomVelocity(DEATH_VELOCITY);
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
