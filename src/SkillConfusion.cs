/*
 * On cast, confuses each enemy within the radius around the caster for DamageDuration, which is
 * read again for each enemy.
 */
using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillConfusion : Skill
{
	private fint radius;

	private static List<WorldTransform> nearTransforms;

	protected override void OnCasted()
	{
		radius = GetFint(SkillParameterType.Radius);
		ConfuseCloseAvatars();
	}

	private void ConfuseCloseAvatars()
	{
		foreach (Avatar enemy in GetAvatars(true, avatar.Position, radius)) {
			enemy.Confuse(GetFint(SkillParameterType.DamageDuration));
		}
	}
}
