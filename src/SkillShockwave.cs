/*
 * On cast, damages each enemy within the radius around the caster with base damage of the skill's
 * element. Each enemy still alive afterwards rolls on Chance and is frozen for DamageDuration on
 * success.
 */
using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillShockwave : Skill
{
	private DamageElementType damageElementType;

	private fint damageAmount;

	private fint radius;

	private fint freezeChance;

	private static List<WorldTransform> nearTransforms;

	protected override void OnCasted()
	{
		damageElementType = GetDamageElementType();
		damageAmount = GetFint(SkillParameterType.DamageBase);
		radius = GetFint(SkillParameterType.Radius);
		freezeChance = GetFint(SkillParameterType.Chance);
		DoShockwaveDamage();
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
		AddTargets(targetInfo, true, avatar.Position, GetFint(SkillParameterType.Radius), SkillTargetBuffType.Debuff);
	}

	private void DoShockwaveDamage()
	{
		foreach (Avatar enemy in GetAvatars(true, avatar.Position, radius)) {
			Damage(enemy, CreateDamage(damageAmount, damageElementType));
			if (enemy.IsAlive && avatar.Roll(freezeChance)) {
				enemy.Freeze(GetFint(SkillParameterType.DamageDuration), avatar);
			}
		}
	}
}
