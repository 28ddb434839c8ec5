/*
 * Aura skill. From casting on, it checks every half second for enemies within the radius of the
 * caster and starts elemental damage on each one not yet hit during this activation. The list of
 * hit avatars is cleared on deactivation, so the next activation can hit them again.
 */
using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillAreaElementalDamage : Skill
{
	private static fint TIME_BETWEEN_CHECKS = 0.5f;

	private fint damageAmount;

	private fint damageDuration;

	private DamageElementType damageElementType;

	private fint checkTime;

	private fint radius;

	private List<Avatar> poisonedAvatars;

	private static List<WorldTransform> nearTransforms;

	protected override void OnCasted()
	{
		damageAmount = GetFint(SkillParameterType.DamageBase);
		damageDuration = GetFint(SkillParameterType.DamageDuration);
		damageElementType = GetDamageElementType();
		radius = GetFint(SkillParameterType.Radius);
		poisonedAvatars = new List<Avatar>();
		// The first check runs on the next update. After that, adding to the scheduled time keeps
		// a steady rhythm: a cast at 10 checks at 10, 10.5, 11, with at most one check per update.
		checkTime = Time;
	}

	protected override void OnDeactivated()
	{
		poisonedAvatars.Clear();
	}

	protected override void OnUpdate()
	{
		if (Time >= checkTime) {
			checkTime += TIME_BETWEEN_CHECKS;
			DoElementalDamage();
		}
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
		AddTargets(targetInfo, true, avatar.Position, GetFint(SkillParameterType.Radius), SkillTargetBuffType.Debuff);
	}

	private void DoElementalDamage()
	{
		foreach (Avatar enemy in GetAvatars(true, avatar.Position, radius)) {
			// Each enemy is affected once per activation, even if it leaves the radius and comes
			// back.
			if (poisonedAvatars.Contains(enemy) == false) {
				poisonedAvatars.Add(enemy);
				enemy.StartElementalDamage(damageAmount, damageElementType, damageDuration, avatar);
			}
		}
	}
}
