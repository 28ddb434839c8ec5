using System;
using System.Collections.Generic;
using DeterministicSimulation;

/// <summary>
/// A skill of an avatar, made by its entry's SkillType. Activated, it casts for CastTime, stays
/// active for a duration between DurationTimeMin and DurationTimeMax by level, then cools down for
/// CooldownTime. A new skill starts cooling down.
/// </summary>
public abstract class Skill
{
	enum SkillState
	{
		Ready,
		Casting,
		Active,
		CoolingDown
	}

	protected Avatar avatar;
	protected SkillEntry entry;
	protected int level;
	protected SkillListener listener;

	SkillState state;
	fint stateEndTime;

	public static Skill Create(SkillEntry entry, int level, Avatar avatar)
	{
		if (entry == null) {
			return null;
		}
		Skill skill = (Skill) Activator.CreateInstance(Type.GetType("Skill" + entry.SkillType));
		skill.entry = entry;
		skill.level = level;
		skill.avatar = avatar;
		skill.SetState(SkillState.CoolingDown, entry.CooldownTime);
		return skill;
	}

	public SkillEntry Entry { get { return entry; } }
	public int Level { get { return level; } }
	public bool CanActivate { get { return state == SkillState.Ready && avatar.IsAlive && avatar.IsDisabled == false; } }
	public bool IsCasting { get { return state == SkillState.Casting; } }
	public bool IsActive { get { return state == SkillState.Active; } }

	protected fint Time { get { return avatar.Simulation.fixedTime; } }
	protected fint DeltaTime { get { return fint.One / avatar.Simulation.deltaTime; } }

	public void SetSkillListener(SkillListener listener)
	{
		this.listener = listener;
	}

	void SetState(SkillState state, fint time)
	{
		this.state = state;
		stateEndTime = Time + time;
	}

	public bool Activate()
	{
		if (CanActivate == false) {
			return false;
		}
		SetState(SkillState.Casting, entry.CastTime);
		OnActivated();
		if (listener != null) {
			listener.OnSkillActivated(this);
		}
		return true;
	}

	/// <summary>
	/// Called by the avatar each tick: ends the cast, runs the active skill and ends it, and ends
	/// the cooldown, each when its time has come.
	/// </summary>
	public void Update()
	{
		if (state == SkillState.Casting && Time >= stateEndTime) {
			SetState(SkillState.Active, ByLevel(entry.DurationTimeMin, entry.DurationTimeMax));
			OnCasted();
			if (listener != null) {
				listener.OnSkillCasted(this);
			}
		}
		if (state == SkillState.Active) {
			OnUpdate();
			if (Time >= stateEndTime) {
				Deactivate();
			}
		} else if (state == SkillState.CoolingDown && Time >= stateEndTime) {
			state = SkillState.Ready;
		}
	}

	void Deactivate()
	{
		bool casted = state == SkillState.Active;
		SetState(SkillState.CoolingDown, entry.CooldownTime);
		if (casted) {
			OnDeactivated();
		}
		if (listener != null) {
			listener.OnSkillDeactivated(this);
		}
	}

	public void GetTargetInfo(SkillTargetInfo targetInfo)
	{
		targetInfo.Clear();
		OnGetTargetInfo(targetInfo);
	}

	bool Running { get { return state == SkillState.Casting || state == SkillState.Active; } }

	public void TargetHit(DamageInfo damage, Avatar enemy)
	{
		if (IsActive) {
			OnTargetHit(damage, enemy);
			if (listener != null) {
				listener.OnTargetHit(damage, enemy);
			}
		}
	}

	public void AvatarHit(DamageInfo damage, Avatar attacker)
	{
		if (IsActive) {
			OnAvatarHit(damage, attacker);
		}
	}

	public void AvatarCollision(Avatar otherAvatar)
	{
		if (IsActive) {
			OnAvatarCollision(otherAvatar);
		}
	}

	public void WeaponAttack(AttackInfo attackInfo, DamageInfo damage)
	{
		if (IsActive) {
			OnWeaponAttack(attackInfo, damage);
			if (listener != null) {
				listener.OnAvatarWeaponAttacked();
			}
		}
	}

	/// <summary>
	/// The death of the avatar ends a skill that is casting or active.
	/// </summary>
	public void AvatarDeath()
	{
		if (Running) {
			OnAvatarDeath();
			Deactivate();
		}
	}

	/// <summary>
	/// A value between min and max by the level, out of SkillEntry.MAX_LEVEL.
	/// </summary>
	protected fint ByLevel(fint min, fint max)
	{
		return min + (max - min) * fint.Min(level, SkillEntry.MAX_LEVEL) / SkillEntry.MAX_LEVEL;
	}

	protected fint GetFint(SkillParameterType type)
	{
		SkillParameterValue value = entry.GetParameter(type);
		return ByLevel((fint) value.min, (fint) value.max);
	}

	/// <summary>
	/// The max set lists the same attributes as the min set, in the same order.
	/// </summary>
	protected AttributeModifiers GetAttributeModifiers(SkillParameterType type)
	{
		SkillParameterValue value = entry.GetParameter(type);
		AttributeModifier[] min = ((AttributeModifiers) value.min).Modifiers;
		AttributeModifier[] max = ((AttributeModifiers) value.max).Modifiers;
		AttributeModifier[] modifiers = new AttributeModifier[min.Length];
		for (int i = 0; i < min.Length; i++) {
			modifiers[i] = new AttributeModifier(min[i].code, ByLevel(min[i].value, max[i].value), min[i].mode, min[i].hidden);
		}
		return new AttributeModifiers(modifiers);
	}

	protected DamageElementType GetDamageElementType()
	{
		return (DamageElementType) entry.GetParameter(SkillParameterType.DamageElementType).min;
	}

	/// <summary>
	/// Skill damage comes as an explosion: it cannot be dodged, blocked or deflected, armor counts.
	/// </summary>
	protected DamageInfo CreateDamage(fint amount, DamageElementType damageElementType)
	{
		DamageInfo damage = new DamageInfo();
		damage.amount = amount;
		damage.damageType = DamageType.Explosion;
		damage.damageElementType = damageElementType;
		return damage;
	}

	/// <summary>
	/// The living enemies, or allies with the avatar itself, within the radius of the position.
	/// </summary>
	protected List<Avatar> GetAvatars(bool enemies, FVector2 position, fint radius)
	{
		List<Avatar> avatars = new List<Avatar>();
		avatar.avatarsManager.GetAvatarsInRadius(avatar, enemies, position, radius, avatars);
		return avatars;
	}

	protected void Damage(Avatar target, DamageInfo damage)
	{
		target.Damage(damage, (target.Position - avatar.Position).normalized, avatar);
	}

	/// <summary>
	/// The avatar's target, else its nearest enemy.
	/// </summary>
	protected WorldObject GetTarget()
	{
		WorldObject target = avatar.behaviorTree.blackboard.target;
		if (target != null && target.IsAlive) {
			return target;
		}
		return avatar.avatarsManager.GetNearestEnemy(avatar, avatar.Position, AvatarTargetQueryFlags.None, null);
	}

	protected void AddTargets(SkillTargetInfo targetInfo, bool enemies, FVector2 position, fint radius, SkillTargetBuffType buffType)
	{
		foreach (Avatar target in GetAvatars(enemies, position, radius)) {
			SkillTarget skillTarget = new SkillTarget();
			skillTarget.target = target;
			skillTarget.source = avatar;
			skillTarget.targetRadius = radius;
			skillTarget.buffType = buffType;
			targetInfo.Add(skillTarget);
		}
	}

	protected virtual void OnActivated()
	{
	}

	protected virtual void OnCasted()
	{
	}

	protected virtual void OnDeactivated()
	{
	}

	protected virtual void OnUpdate()
	{
	}

	protected virtual void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
	}

	protected virtual void OnTargetHit(DamageInfo damage, Avatar enemy)
	{
	}

	protected virtual void OnAvatarHit(DamageInfo damage, Avatar attacker)
	{
	}

	protected virtual void OnAvatarCollision(Avatar otherAvatar)
	{
	}

	protected virtual void OnWeaponAttack(AttackInfo attackInfo, DamageInfo damage)
	{
	}

	protected virtual void OnAvatarDeath()
	{
	}
}
