using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillStomp : Skill
{
	private fint damageAmount;

	private fint radius;

	/// <summary>
	/// Static and shared by every instance of this skill.
	/// </summary>
	private static List<WorldTransform> nearTransforms;

	protected override void OnCasted()
	{
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
	}

	private void DoStompDamage()
	{
	}
}
