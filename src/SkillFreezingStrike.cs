/*
 * Strike on a point fixed at activation: the target's position, or the caster's when there is no
 * target. On cast each enemy within the radius of that point takes damage of the skill's element.
 * One still alive after the hit may be frozen for DamageDuration on a roll of Chance.
 */
using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillFreezingStrike : Skill
{
	private fint damageAmount;

	private DamageElementType damageElementType;

	private fint checkTime;

	private fint radius;

	private fint chance;

	private WorldObject target;

	private FVector2 targetPosition;

	private fint damageDuration;

	private static List<WorldTransform> nearTransforms;

	protected override void OnActivated()
	{
		damageAmount = GetFint(SkillParameterType.DamageBase);
		damageElementType = GetDamageElementType();
		radius = GetFint(SkillParameterType.Radius);
		chance = GetFint(SkillParameterType.Chance);
		damageDuration = GetFint(SkillParameterType.DamageDuration);
		target = GetTarget();
		targetPosition = (target != null) ? target.Position : avatar.Position;
	}

	protected override void OnDeactivated()
	{
		target = null;
	}

	protected override void OnCasted()
	{
		DoFreezeDamage();
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
		// The target info follows the current target, while the strike uses the point fixed on
		// activation.
		WorldObject nextTarget = GetTarget();
		if (nextTarget != null) {
			AddTargets(targetInfo, true, nextTarget.Position, GetFint(SkillParameterType.Radius), SkillTargetBuffType.Debuff);
		}
	}

	private void DoFreezeDamage()
	{
		foreach (Avatar enemy in GetAvatars(true, targetPosition, radius)) {
			Damage(enemy, CreateDamage(damageAmount, damageElementType));
			// Checked after the damage, so an enemy killed by the strike is not frozen, and each
			// survivor rolls separately.
			if (enemy.IsAlive && avatar.Roll(chance)) {
				enemy.Freeze(damageDuration, avatar);
			}
		}
	}
}
