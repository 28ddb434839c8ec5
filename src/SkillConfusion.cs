using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillConfusion : Skill
{
	private fint radius;

	/// <summary>
	/// Static and shared by every instance of this skill.
	/// </summary>
	private static List<WorldTransform> nearTransforms;

	protected override void OnCasted()
	{
	}

	private void ConfuseCloseAvatars()
	{
	}
}
