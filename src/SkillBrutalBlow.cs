using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillBrutalBlow : Skill
{
	private AttributeModifiers modifiers;

	private fint radius;

	private fint stunChance;

	private fint stunDuration;

	/// <summary>
	/// Static and shared by every instance of this skill.
	/// </summary>
	private static List<WorldTransform> nearTransforms;

	protected override void OnCasted()
	{
	}

	protected override void OnDeactivated()
	{
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
	}

	protected override void OnTargetHit(DamageInfo damage, Avatar enemy)
	{
	}

	private void DoAreaStun(Avatar enemy)
	{
	}
}
