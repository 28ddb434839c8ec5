/*
 * On cast, scares every enemy within the radius around the caster for DamageDuration, with the
 * caster as the source of the fear. The target info marks the same circle as a debuff.
 */
using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillFear : Skill
{
	private fint radius;

	private fint fearDuration;

	private static List<WorldTransform> nearTransforms;

	protected override void OnCasted()
	{
		radius = GetFint(SkillParameterType.Radius);
		fearDuration = GetFint(SkillParameterType.DamageDuration);
		ScareCloseAvatars();
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
		AddTargets(targetInfo, true, avatar.Position, GetFint(SkillParameterType.Radius), SkillTargetBuffType.Debuff);
	}

	private void ScareCloseAvatars()
	{
		foreach (Avatar enemy in GetAvatars(true, avatar.Position, radius)) {
			enemy.Scare(avatar, fearDuration);
		}
	}
}
