using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class SkillFallingArrows : Skill
{
	private fint damageAmount;

	private fint radius;

	private WorldObject target;

	private FVector2 targetPosition;

	private fint timeCounter;

	/// <summary>
	/// Static and shared by every instance of this skill.
	/// </summary>
	private static List<WorldTransform> nearTransforms;

	protected override void OnActivated()
	{
	}

	protected override void OnDeactivated()
	{
	}

	protected override void OnUpdate()
	{
	}

	protected override void OnGetTargetInfo(SkillTargetInfo targetInfo)
	{
	}

	private void DoDamage()
	{
	}
}
