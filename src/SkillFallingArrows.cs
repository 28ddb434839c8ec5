/*
 * Area damage over time. The activation fixes a point: the target's position, or the caster's when
 * there is no target. Every full second of active time, all enemies within the radius of that
 * point take the base damage.
 */
using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillFallingArrows : Skill
{
	private fint damageAmount;

	private fint radius;

	private WorldObject target;

	private FVector2 targetPosition;

	private fint timeCounter;

	private static List<WorldTransform> nearTransforms;

	protected override void OnActivated()
	{
		damageAmount = GetFint(SkillParameterType.DamageBase);
		radius = GetFint(SkillParameterType.Radius);
		target = GetTarget();
		targetPosition = (target != null) ? target.Position : avatar.Position;
		timeCounter = 0;
	}

	protected override void OnDeactivated()
	{
		target = null;
	}

	protected override void OnUpdate()
	{
		timeCounter += DeltaTime;
		// Subtracting 1 instead of resetting keeps the remainder, so 1.4 leaves 0.4 toward the
		// next tick. There is at most one tick per update.
		if (timeCounter >= 1) {
			timeCounter -= 1;
			DoDamage();
		}
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
		// The target info follows the current target, while the damage stays at the point fixed on
		// activation.
		WorldObject nextTarget = GetTarget();
		if (nextTarget != null) {
			AddTargets(targetInfo, true, nextTarget.Position, GetFint(SkillParameterType.Radius), SkillTargetBuffType.Debuff);
		}
	}

	private void DoDamage()
	{
		foreach (Avatar enemy in GetAvatars(true, targetPosition, radius)) {
			Damage(enemy, CreateDamage(damageAmount, DamageElementType.Normal));
		}
	}
}
