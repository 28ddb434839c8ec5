/*
 * Binds a simulated Avatar to its Unity view and relays what the avatar reports. OnInit casts the
 * world object to Avatar and registers this view as the avatar's listener. It then builds views
 * for the default and melee weapons from prefabs in the Weapons bundle and hands both to the
 * WeaponAnimationView on the same GameObject. Afterwards, animation updates start or stop the
 * weapon animation when attacking begins or ends. Deaths reach the weapon views and then the
 * listeners, and elemental, slow, freeze and buff or debuff changes go to every
 * AvatarViewListener.
 */
using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

/// <summary>
/// The view of an avatar: its model, the views of its weapons, and the state the avatar reports,
/// passed on to its avatar view listeners.
/// </summary>
public class AvatarView : WorldObjectView, AvatarListener
{
	private const string WEAPONS_BUNDLE = "Weapons";
	/// <summary>
	/// Any one of these flags counts as attacking; OnUpdateAnimation tests both the stored flags
	/// and the new flags against them.
	/// </summary>
	private const AvatarAnimationFlags ATTACK_FLAGS = AvatarAnimationFlags.Attacking | AvatarAnimationFlags.AttackingCritical | AvatarAnimationFlags.AttackingWalking;

	/// <summary>
	/// Replaced in OnInit by the view built for the default weapon, or by null when the avatar has
	/// no default weapon.
	/// </summary>
	public WeaponView weaponView;
	/// <summary>
	/// Replaced in OnInit by the melee weapon's view, or by null when there is no melee weapon.
	/// </summary>
	public WeaponView meleeWeaponView;
	/// <summary>
	/// The last animation state received; it is the previous side of the attack comparison in
	/// OnUpdateAnimation.
	/// </summary>
	public AvatarAnimationInfo animationInfo;
	/// <summary>
	/// The latest sound id the avatar reported; the sound type sent with it is not kept.
	/// </summary>
	public SndIdGame soundId;

	private Avatar avatar;
	private WeaponAnimationView weaponAnimationView;
	/// <summary>
	/// Notified in the order added; adding the same listener twice makes it hear every event twice.
	/// </summary>
	private List<AvatarViewListener> listeners = new List<AvatarViewListener>();

	public Avatar Avatar
	{
		get { return avatar; }
	}

	protected override void OnInit()
	{
		base.OnInit();
		// The cast fails for a world object that is not an Avatar.
		avatar = (Avatar) worldObject;
		avatar.SetAvatarListener(this);
		weaponView = CreateWeaponView(avatar.DefaultWeapon);
		meleeWeaponView = CreateWeaponView(avatar.MeleeWeapon);
		weaponAnimationView = GetComponent<WeaponAnimationView>();
		// Runs after both weapon views are built because it receives them; either one may be null.
		weaponAnimationView.Init(this, weaponView, null, meleeWeaponView);
	}

	/// <summary>
	/// Loads the weapon's prefab from the Weapons bundle by its DefaultParameters.Id, instantiates
	/// it, and initialises its WeaponView with this view, the weapon and viewTrans; a null weapon
	/// gives no view.
	/// </summary>
	private WeaponView CreateWeaponView(Weapon weapon)
	{
		if (weapon == null)
		{
			return null;
		}
		GameObject prefab = ResourceManager.GetInstance().LoadAsset<GameObject>(WEAPONS_BUNDLE, weapon.DefaultParameters.Id);
		WeaponView view = Instantiate(prefab).GetComponent<WeaponView>();
		view.Init(this, weapon, viewTrans);
		return view;
	}

	public void AddAvatarViewListener(AvatarViewListener listener)
	{
		listeners.Add(listener);
	}

	public override void OnWorldObjectHit(WorldObject worldObject, DamageInfo finalDamage, FVector2 damageDirection, WorldObject damager)
	{
		// The damage shows while the HUD's feedback panel is on screen.
		if (DamageFeedbackPanel.Instance != null && DamageFeedbackPanel.Instance.gameObject.activeInHierarchy)
		{
			DamageFeedbackPanel.Instance.ShowFeedback(worldObject, damager, view, finalDamage);
		}
	}

	public override void OnWorldObjectKilled(WorldObject worldObject, WorldObject killer)
	{
		// Both slots are checked because a view is null when the avatar lacks that weapon.
		foreach (WeaponView view in new WeaponView[] { weaponView, meleeWeaponView })
		{
			if (view != null)
			{
				view.OnAvatarDeath();
			}
		}
		// Listeners hear of the death only after the weapon views have.
		foreach (AvatarViewListener listener in listeners)
		{
			listener.OnAvatarViewDeath();
		}
	}

	/// <summary>
	/// The attack animation plays while the attacking flags are set; its start and end reach the
	/// weapon views as the animation's events.
	/// </summary>
	public void OnUpdateAnimation(AvatarAnimationInfo animationInfo)
	{
		// Example: flags going from none to Attacking start the weapon animation. Attacking to
		// AttackingWalking changes nothing, because both count as attacking. AttackingWalking to
		// none stops it.
		bool wasAttacking = (this.animationInfo.flags & ATTACK_FLAGS) != 0;
		bool attacking = (animationInfo.flags & ATTACK_FLAGS) != 0;
		// Stored before acting, so the next update compares against this one.
		this.animationInfo = animationInfo;
		if (attacking && !wasAttacking)
		{
			weaponAnimationView.StartWeaponAnimation();
		}
		else if (wasAttacking && !attacking)
		{
			weaponAnimationView.StopWeaponAnimation();
		}
	}

	public void OnUpdateSound(SndIdGame currentSoundId, AvatarSoundType currentSoundType)
	{
		soundId = currentSoundId;
	}

	public void OnDamageDeflected(DamageInfo damage, WorldObject damager)
	{
	}

	public void OnElementalDamageStateChange(bool active, DamageElementType type)
	{
		foreach (AvatarViewListener listener in listeners)
		{
			listener.OnAvatarViewElementalDamageStateChange(active, type);
		}
	}

	public void OnElementalDamageResisted(DamageElementType type)
	{
	}

	public void OnStunned(fint time)
	{
	}

	public void OnSlowStateChange(bool active, fint time)
	{
		foreach (AvatarViewListener listener in listeners)
		{
			listener.OnAvatarViewSlowStateChange(active);
		}
	}

	public void OnBuffDebuffChange(AttributeModifier[] buffs, AttributeModifier[] debuffs)
	{
		// Buffs come before debuffs in the merged list, and a null array throws. Each listener
		// gets its own AttributeModifiers, built from a fresh array.
		List<AttributeModifier> modifiers = new List<AttributeModifier>(buffs);
		modifiers.AddRange(debuffs);
		foreach (AvatarViewListener listener in listeners)
		{
			listener.OnAvatarViewBuffDebuffChange(new AttributeModifiers(modifiers.ToArray()));
		}
	}

	public void OnFrozenStateChange(bool state, fint time)
	{
		foreach (AvatarViewListener listener in listeners)
		{
			listener.OnAvatarViewFreezeStateChange(state);
		}
	}

	public void OnDamageAbsorbed()
	{
	}
}
