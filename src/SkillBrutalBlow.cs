/*
 * Buff skill whose hits may stun the area. On cast it stores the radius, stun chance and duration
 * and adds the buff. Each target hit rolls separately for every enemy within the radius of the
 * struck one. Deactivation removes the buff.
 */
using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillBrutalBlow : Skill
{
	private AttributeModifiers modifiers;

	private fint radius;

	private fint stunChance;

	private fint stunDuration;

	private static List<WorldTransform> nearTransforms;

	protected override void OnCasted()
	{
		modifiers = GetAttributeModifiers(SkillParameterType.AttributesBuff);
		radius = GetFint(SkillParameterType.Radius);
		stunChance = GetFint(SkillParameterType.Chance);
		stunDuration = GetFint(SkillParameterType.DamageDuration);
		avatar.AddBuff(modifiers);
	}

	protected override void OnDeactivated()
	{
		avatar.RemoveBuff(modifiers);
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
		AddTargets(targetInfo, false, avatar.Position, 0, SkillTargetBuffType.Buff);
	}

	protected override void OnTargetHit(DamageInfo damage, Avatar enemy)
	{
		DoAreaStun(enemy);
	}

	private void DoAreaStun(Avatar enemy)
	{
		foreach (Avatar other in GetAvatars(true, enemy.Position, radius)) {
			// One roll per enemy, so some nearby enemies may be stunned and others not.
			if (avatar.Roll(stunChance)) {
				other.Stun(stunDuration);
			}
		}
	}
}
