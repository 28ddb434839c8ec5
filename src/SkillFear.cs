using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillFear : Skill
{
	private fint radius;

	private fint fearDuration;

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

	private void ScareCloseAvatars()
	{
	}
}
