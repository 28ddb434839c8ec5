/*
 * On cast, hits every enemy within the radius around the caster with base damage of the normal
 * element and the knockdown hit type.
 */
using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillStomp : Skill
{
	private fint damageAmount;

	private fint radius;

	private static List<WorldTransform> nearTransforms;

	protected override void OnCasted()
	{
		damageAmount = GetFint(SkillParameterType.DamageBase);
		radius = GetFint(SkillParameterType.Radius);
		DoStompDamage();
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
		AddTargets(targetInfo, true, avatar.Position, GetFint(SkillParameterType.Radius), SkillTargetBuffType.Debuff);
	}

	private void DoStompDamage()
	{
		DamageInfo damage = CreateDamage(damageAmount, DamageElementType.Normal);
		// The hit type is set once, and the same damage object goes to every enemy.
		damage.hitType = HitType.Knockdown;
		foreach (Avatar enemy in GetAvatars(true, avatar.Position, radius)) {
			Damage(enemy, damage);
		}
	}
}
