/*
 * Buff skill. While active, it moves the caster towards its target whenever the target is out of
 * weapon range. On hits, it spreads elemental damage around the struck enemy at most once a
 * second. The buff is added on cast and removed on deactivation.
 */
using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillBlink : Skill
{
	private static fint MIN_TIME_BETWEEN_ATTACKS = 1;

	private DamageElementType damageElementType;

	private AttributeModifiers modifiers;

	private fint damageDuration;

	private fint damageAmount;

	private fint lastHitTime;

	private fint radius;

	private static List<WorldTransform> nearTransforms;

	protected override void OnDeactivated()
	{
		avatar.RemoveBuff(modifiers);
	}

	protected override void OnCasted()
	{
		damageElementType = GetDamageElementType();
		modifiers = GetAttributeModifiers(SkillParameterType.AttributesBuff);
		damageDuration = GetFint(SkillParameterType.DamageDuration);
		damageAmount = GetFint(SkillParameterType.DamageBase);
		radius = GetFint(SkillParameterType.Radius);
		avatar.AddBuff(modifiers);
	}

	protected override void OnTargetHit(DamageInfo damage, Avatar enemy)
	{
		// lastHitTime starts at 0, so hits before time 1 are ignored. After that, each trigger
		// needs a full second since the last one.
		if (Time < lastHitTime + MIN_TIME_BETWEEN_ATTACKS) {
			return;
		}
		lastHitTime = Time;
		// Every enemy within the radius of the struck enemy gets the elemental damage.
		foreach (Avatar other in GetAvatars(true, enemy.Position, radius)) {
			other.StartElementalDamage(damageAmount, damageElementType, damageDuration, avatar);
		}
	}

	protected override void OnUpdate()
	{
		WorldObject target = GetTarget();
		if (target != null && avatar.CanWalk && avatar.ActiveWeapon.IsInRange(target) == false) {
			FVector2 direction = (avatar.Position - target.Position).normalized;
			// The destination is half the weapon range short of the target, on the caster's side:
			// a range of 4 stops 2 units away. The current distance to the target is passed as the
			// second argument.
			avatar.Entity.worldTransform.MoveTo(target.Position + direction * (avatar.ActiveWeapon.Range / 2), (target.Position - avatar.Position).magnitude);
		}
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
		WorldObject target = GetTarget();
		if (target != null) {
			AddTargets(targetInfo, true, target.Position, GetFint(SkillParameterType.Radius), SkillTargetBuffType.Debuff);
		}
	}
}
