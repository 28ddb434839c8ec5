/*
 * Base ragdoll switch for an avatar view. Awake finds the AvatarView, lets subclasses set up and
 * forces the ragdoll off. EnableRagdoll and DisableRagdoll keep a flag and call the subclass
 * hooks.
 */
using UnityEngine;

public class Ragdoll : MonoBehaviour
{
	public Transform rootTransform;

	protected AvatarView avatar;

	private bool ragdollEnabled;

	public void Awake()
	{
		Initialize();
	}

	protected void Initialize()
	{
		avatar = GetComponent<AvatarView>();
		OnInitialize();
		// Forced because the flag starts false, so a normal call would do nothing. This puts the
		// subclass in its non-ragdoll state at start.
		DisableRagdoll(true);
	}

	protected virtual void OnInitialize()
	{
	}

	[ContextMenu("Enable Ragdoll")]
	public void EnableRagdoll()
	{
		ragdollEnabled = true;
		OnEnableRagdoll();
	}

	protected virtual void OnEnableRagdoll()
	{
	}

	[ContextMenu("Disable Ragdoll")]
	public void DisableRagdoll(bool force = false)
	{
		// Without force, a second disable does nothing, so the hook runs once per enable.
		if (ragdollEnabled || force)
		{
			ragdollEnabled = false;
			OnDisableRagdoll();
		}
	}

	protected virtual void OnDisableRagdoll()
	{
	}

	public virtual void AddRandomVelocity(float magnitude)
	{
	}

	/// <summary>
	/// A hero brought back to life gets up.
	/// </summary>
	public void Update()
	{
		if (ragdollEnabled && avatar.Avatar.IsAlive)
		{
			DisableRagdoll();
		}
	}
}
